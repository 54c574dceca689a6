/*
 * Checks the entered username and password against the database when the login button is clicked.
 * A matching user is stored on a Global instance that is passed to a new MainWindow, and the
 * hosting login window is then closed. A failed check only reveals a retry label, and the exit
 * button shuts the application down.
 */
using System.Windows;
using System.Windows.Controls;




namespace POS_SYSTEM
{
    /// <summary>
    /// Interaction logic for LoginPage.xaml
    /// </summary>
    public partial class LoginPage : Page
    {
        Global globalClass = new Global();
        Database databaseObject = new Database();
        LoginWindow Lwindow;

        public LoginPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            Lwindow = loginWindow;
        }

        private void Exitbtn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            User userDetials = databaseObject.verifyUser(Username.Text, Password.Password);

            // A null result means no matching account, so the page stays open for another attempt.
            if (userDetials != null)
            {
                
                globalClass.User = userDetials;
                MainWindow window = new MainWindow(globalClass);
                window.Show();
                Lwindow.closeWindow();
            }
            else
            {
              
                tryAgainAdminLable.Visibility = Visibility.Visible;
            }
            
        }
    }
}

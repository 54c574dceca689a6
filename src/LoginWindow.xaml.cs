using System.Windows;

namespace POS_SYSTEM
{
    /// <summary>
    /// The start window: it shows LoginPage, which closes it once MainWindow is open.
    /// </summary>
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();
            loginFrame.Navigate(new LoginPage(this));
        }

        public void closeWindow()
        {
            Close();
        }
    }
}

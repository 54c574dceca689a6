using System.Windows;

namespace POS_SYSTEM
{
    /// <summary>
    /// Hosts the pages in one frame, with a menu button for each. The DashboardPage is kept, so a
    /// cart in progress survives a visit to another page; the other pages are made anew on each
    /// click to show fresh data.
    /// </summary>
    public partial class MainWindow : Window
    {
        private Global globalClass;
        private Database databaseObject = new Database();
        private DashboardPage dashboardPage;

        public MainWindow(Global global)
        {
            InitializeComponent();
            globalClass = global;

            // Every page writes prices with the stored currency, and the receipt shows the name.
            string[] posSettings = databaseObject.getPOS_Settings();
            globalClass.PosName = posSettings[0];
            globalClass.PosCurrency = posSettings[1];
            posName.Text = globalClass.PosName;
            profileName.Text = globalClass.User.Username;

            // The staff pages are for admins and supervisors only.
            if (globalClass.User.Type == "staff")
            {
                createStaffButton.Visibility = Visibility.Collapsed;
                editStaffButton.Visibility = Visibility.Collapsed;
            }

            // The dashboard also creates the current year's sales row that ReportsPage reads.
            dashboardPage = new DashboardPage(globalClass);
            mainFrame.Navigate(dashboardPage);
        }

        private void dashboardButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(dashboardPage);
        }

        private void stockButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new StockPage(globalClass));
        }

        private void addStockButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new AddStockPage());
        }

        private void historyButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new HistoryPage(globalClass));
        }

        private void refundButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new RefundPage());
        }

        private void reportsButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new ReportsPage(globalClass));
        }

        private void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new SettingsPage(this, globalClass));
        }

        private void createStaffButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new CreateStaffPage(globalClass));
        }

        private void editStaffButton_Click(object sender, RoutedEventArgs e)
        {
            mainFrame.Navigate(new EditStaffPage(globalClass));
        }
    }
}

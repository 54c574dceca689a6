/*
 * Shows past orders as a column of SingleOrder rows under one shared header row. The full list
 * loads when the page opens, and the list is rebuilt on each key release in the invoice search box
 * and on each date picked. Every rebuild clears historyPanel, adds the same SingleOrderRow1 header
 * back, then appends one row per order the Database query returns, and a null result means no
 * matches. The Global passed in is handed on to every row.
 */
namespace POS_SYSTEM
{
    using POS_SYSTEM.userControl;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class HistoryPage : Page
    {
        private Global globalClass;
        Database databaseObject = new Database();
        /// <summary>
        /// One header instance is reused for every rebuild. A WPF element can sit in only one panel
        /// at a time, so each handler clears historyPanel before adding it back.
        /// </summary>
        SingleOrderRow1 singleOrderRow1 = new SingleOrderRow1();
        public HistoryPage(Global global)
        {
            InitializeComponent();
            globalClass = global;
            historyPanel.Children.Add(singleOrderRow1);       
            var results = databaseObject.getPreviousOrders();
            // A null result, not an empty list, triggers the no-history message, and the header
            // row stays on the page either way.
            if (results != null)
            {  
                foreach (var order in results)
                {
                    SingleOrder singleOrder = new SingleOrder(globalClass,order.InvoiceNumber, order.InvoiceDate, order.TotalBill, order.Pay, order.Change, order.Cashier);
                    historyPanel.Children.Add(singleOrder);
                }
            } else
            {
                MessageBox.Show("You dont have any previous history yet", "Information",
                         MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void searchByInvoice_KeyUp(object sender, KeyEventArgs e)
        {
            historyPanel.Children.Clear();
            // Runs on every key release, so the list follows each character typed or deleted,
            // using the whole current text as the prefix.
            var results = databaseObject.orderStartsWith(searchByInvoice.Text);
            if (results != null)
            {
                //existing one loop that we dont want so we add this again
                historyPanel.Children.Add(singleOrderRow1);
                notFoundLabel.Visibility = Visibility.Collapsed;
                foreach (var order in results)
                {
                    SingleOrder singleOrder = new SingleOrder(globalClass, order.InvoiceNumber, order.InvoiceDate, order.TotalBill, order.Pay, order.Change, order.Cashier);
                    historyPanel.Children.Add(singleOrder);
                }
            } else
            {
                //existing one loop that we dont want so we add this again
                historyPanel.Children.Add(singleOrderRow1);
                notFoundLabel.Visibility = Visibility.Visible;
            }
        }
        private void datePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // selDate is hidden on the first pick, and this page never shows it again.
            selDate.Visibility = Visibility.Hidden;
            historyPanel.Children.Clear();
            // The picker's displayed text, not a DateTime, is sent to getOrderByDate, so matching
            // depends on the format the picker shows.
            var results = databaseObject.getOrderByDate(datePicker.Text);
            if (results != null)
            {
                //existing one loop that we dont want so we add this again
                historyPanel.Children.Add(singleOrderRow1);
                notFoundLabel.Visibility = Visibility.Collapsed;
                foreach (var order in results)
                {
                    SingleOrder singleOrder = new SingleOrder(globalClass, order.InvoiceNumber, order.InvoiceDate, order.TotalBill, order.Pay, order.Change, order.Cashier);
                    historyPanel.Children.Add(singleOrder);
                }
            }
            else
            {
                //existing one loop that we dont want so we add this again
                historyPanel.Children.Add(singleOrderRow1);
                notFoundLabel.Visibility = Visibility.Visible;
            }
        }

    }
}

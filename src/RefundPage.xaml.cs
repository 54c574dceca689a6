/*
 * Takes a barcode and a quantity and records a refund through Database. Pressing Return in the
 * barcode box looks up the item and shows its name. The submit button checks that both fields are
 * filled and that the barcode passes verifyItem, then calls refundItem and clears the form.
 */
namespace POS_SYSTEM
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class RefundPage : Page
    {
        
        Database databaseObject = new Database();
        public RefundPage()
        {
            InitializeComponent();
            barcode.Focus();
        }
        private void barcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return starts a lookup, so the name is not refreshed while the barcode is being
            // typed.
            if (e.Key.ToString() == "Return")
            {
                var item = databaseObject.selectItem(barcode.Text);
                if (item != null)
                {
                    name.Visibility = Visibility.Visible;
                    name.Text = item.Name;
                } else
                {
                    MessageBox.Show("Your barcode is invalid please enter valid barcode", "Information",
                         MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
               
            } 
        }
        private void submitRefundButton_Click(object sender, RoutedEventArgs e)
        {
            // Both fields are checked only for empty text. The Return lookup need not have run
            // first, because the barcode is checked again through verifyItem.
            if (barcode.Text == "" || quantity.Text == "")
            {
                MessageBox.Show("Please fill the required fields first", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Exclamation);
            } else
            {
                var validBarcode = databaseObject.verifyItem(barcode.Text);
                if (!validBarcode)
                {
                    MessageBox.Show("Your barcode is invalid please enter valid barcode", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Exclamation);
                } else
                {
                    // The quantity goes to refundItem as the raw text that was typed.
                    databaseObject.refundItem(barcode.Text, quantity.Text);
                    MessageBox.Show("Item has been refund successfully", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    barcode.Text = "";
                    quantity.Text = "";
                    name.Text = "";
                    name.Visibility = Visibility.Collapsed;
                }
            }
                   
        }
        
        private void resetButton_Click(object sender, RoutedEventArgs e)
        {
            barcode.Text = "";
            quantity.Text = "";
        }
    }
}

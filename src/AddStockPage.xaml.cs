/*
 * Lets staff enter a barcode and either add a new stock item or edit an existing one through the
 * Database object. Pressing Return in the barcode box looks the barcode up. A hit fills the form,
 * locks the barcode and sets isAvailable, which makes the save handler call updateItem instead of
 * addItem. The price and quantity boxes filter each keystroke through IsValidPrice and
 * IsValidQuantity. Reset and a successful update both return the page to add mode.
 */
using POS_SYSTEM.models;
using System.Windows.Controls;

namespace POS_SYSTEM
{
    public partial class AddStockPage : Page
    {
        private Database databaseObject = new Database();
        /// <summary>
        /// True only after a barcode lookup has found a stored item. It decides whether saving
        /// calls updateItem or addItem.
        /// </summary>
        private bool isAvailable = false;

        public AddStockPage()
        {
            this.InitializeComponent();

            itemBarcode.Focus();

        }


        /// <summary>
        /// Clears the form, unlocks the barcode box and clears isAvailable, so the next SAVE adds a
        /// new item unless another lookup succeeds.
        /// </summary>
        private void resetButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            itemBarcode.Text = "";
            itemName.Text = "";
            itemPrice.Text = "";
            itemQuantity.Text = "";
            itemDescription.Text = "";
            itemBarcode.IsReadOnly = false;
            itemBarcode.Focus();
            isAvailable = false;
        }

        /// <summary>
        /// Both branches require barcode, name, price and quantity, while description may be empty.
        /// After addItem the barcode box stays editable and isAvailable stays false, so the page
        /// remains in add mode. After updateItem the handler also unlocks the barcode and clears
        /// isAvailable.
        /// </summary>
        private void addStockButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!isAvailable)
            {
                if (itemBarcode.Text == "" || itemName.Text == "" || itemPrice.Text == "" || itemQuantity.Text == "")
                {
                    System.Windows.MessageBox.Show("Please fill all the required fields first", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
                else
                {
                    databaseObject.addItem(itemBarcode.Text, itemName.Text, itemDescription.Text, itemPrice.Text, itemQuantity.Text);
                    System.Windows.MessageBox.Show("Stock has been successfully updated", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    itemBarcode.Text = "";
                    itemName.Text = "";
                    itemPrice.Text = "";
                    itemQuantity.Text = "";
                    itemDescription.Text = "";
                    itemBarcode.Focus();
                }
            }
            else
            {

                if (itemBarcode.Text == "" || itemName.Text == "" || itemPrice.Text == "" || itemQuantity.Text == "")
                {
                    System.Windows.MessageBox.Show("Please fill all the required fields first", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
                else
                {
                    databaseObject.updateItem(itemBarcode.Text, itemName.Text, itemDescription.Text, itemPrice.Text, itemQuantity.Text);
                    System.Windows.MessageBox.Show("Stock has been successfully updated", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    itemBarcode.Text = "";
                    itemName.Text = "";
                    itemPrice.Text = "";
                    itemQuantity.Text = "";
                    itemDescription.Text = "";
                    itemBarcode.IsReadOnly = false;
                    itemBarcode.Focus();
                    isAvailable = false;
                }

            }

        }

        /// <summary>
        /// Accepts text that parses as a float from 0 to 999999 inclusive.
        /// </summary>
        public static bool IsValidPrice(string str)
        {
            float value;
            return float.TryParse(str, out value) && value >= 0 && value <= 999999;
        }

        public static bool IsValidQuantity(string str)
        {

            int value;
            return int.TryParse(str, out value) && value >= 0 && value <= 999999;
        }

        /// <summary>
        /// Tests the current text with the typed characters appended, and marks the event handled
        /// to block the keystroke when the result would fail. For example "99999" plus "9" passes
        /// as 999999, but one more "9" is rejected, and a leading "-" is refused because "-" alone
        /// does not parse.
        /// </summary>
        private void itemPrice_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !IsValidPrice(((System.Windows.Controls.TextBox)sender).Text + e.Text);
        }

        private void itemQuantity_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = !IsValidQuantity(((System.Windows.Controls.TextBox)sender).Text + e.Text);
        }

        /// <summary>
        /// A barcode with no stored item leaves every field and isAvailable as they were, so a
        /// later save goes down the addItem path.
        /// </summary>
        private void itemBarcode_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.ToString() == "Return")
            {
                Item item = databaseObject.selectItem(itemBarcode.Text);

                if (item != null)
                {
                  
                    itemName.Text = item.Name;
                    itemPrice.Text = item.Price.ToString();
                    itemQuantity.Text = item.Quantity.ToString();
                    itemDescription.Text = item.Description;
                    // Locking the barcode keeps the update aimed at the item that was loaded.
                    itemBarcode.IsReadOnly = true;
                    isAvailable = true;
                }
            }
        }

    }
}

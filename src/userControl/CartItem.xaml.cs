using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace POS_SYSTEM.userControl
{
    public partial class CartItem : UserControl
    {
        private Database databaseObject = new Database();
        private Global globalClass;
        private DashboardPage dashboardPage;
        private RecieptItem recieptItem;
        private String bCode;
        private float itemPrice;

        /// <summary>
        /// Builds one cart row and takes one unit out of stock at once, so creating the row is
        /// already a database write. The row starts at quantity one, with the total equal to the
        /// unit price.
        /// </summary>
        public CartItem(Global global, DashboardPage dashboard, RecieptItem rItem, String barcode, String name, float unitPrice, int quantity)
        {
            this.InitializeComponent();
            this.globalClass = global;
            this.dashboardPage = dashboard;
            this.recieptItem = rItem;
            this.itemPrice = unitPrice;
            this.bCode = barcode;
            this.barcode.Text = barcode;
            this.name.Text = name;
            this.uPrice.Text = (globalClass.PosCurrency + " " + unitPrice);
            this.totalPrice.Text = (globalClass.PosCurrency + " " + unitPrice);
            //when item added to cart stock will be decrease by 1.
            this.databaseObject.decreaseQuantity(barcode, 1);
        }


        private void increaseItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The quantity lives only in the text box, so its text must stay a plain integer.
            int intquantity = int.Parse(this.cartItemQyantity.Text);

            //to check if the available stock is ok
            int availableQty = this.databaseObject.getQuantity(this.bCode);
            // Zero stock means every available unit is already in this row, so the message reports
            // the current cart quantity.
            if (availableQty == 0)
            {
                MessageBox.Show("The available quantity of this item is only " + intquantity + "", "Information", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                intquantity += 1;
                this.cartItemQyantity.Text = intquantity.ToString();
                this.totalPrice.Text = (this.globalClass.PosCurrency + " " + (this.itemPrice * intquantity));

                //to update the receipt item quantity and total price after increasing
                this.recieptItem.quantity.Text = intquantity.ToString();
                this.recieptItem.total.Text = (this.globalClass.PosCurrency + " " + (this.itemPrice * intquantity));

                //when item added to cart stock will be decrease by 1.
                this.databaseObject.decreaseQuantity(this.bCode, 1);
                // The subtotal exists only as display text such as "£ 12.5". Splitting on the
                // currency leaves " 12.5" at index 1, which float.Parse accepts. The field must
                // already hold a value.
                String[] value = dashboardPage.subTotalField.Text.Split(globalClass.PosCurrency);
                float currentSubTotal = float.Parse(value[1]) + itemPrice;
                dashboardPage.subTotalField.Text = (globalClass.PosCurrency + " " + currentSubTotal);
            }
        }

       

        private void decreaseItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int intquantity = int.Parse(this.cartItemQyantity.Text);
            // Quantity never drops below one here. Removing the last unit is left to the delete
            // image.
            if (intquantity == 1)
            {
                return;
            }
            intquantity -= 1;
            this.cartItemQyantity.Text = intquantity.ToString();

            this.totalPrice.Text = (this.globalClass.PosCurrency + " " + (this.itemPrice * intquantity));

            //to update the receipt item quantity and total price after decreasing
            this.recieptItem.quantity.Text = intquantity.ToString();
            this.recieptItem.total.Text = (this.globalClass.PosCurrency + " " + (this.itemPrice * intquantity));

            //when item decrease from cart stock will be increase by 1.
            this.databaseObject.increaseQuantity(this.bCode, 1);
            // Same text round trip as when increasing: parse the number after the currency, then
            // take one unit price off.
            String[] value = dashboardPage.subTotalField.Text.Split(globalClass.PosCurrency);
            float currentSubTotal = float.Parse(value[1]) - itemPrice;
            dashboardPage.subTotalField.Text = (globalClass.PosCurrency + " " + currentSubTotal);
        }

 

        private void delImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A balance in the field means the sale is paid, so rows can no longer be deleted.
            if (this.dashboardPage.balanceField.Text != "")
            {
                MessageBox.Show("You dont allowed to delete this item after sale. Please use our refund feature now", "Information", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                // Every unit in the row goes back to stock, not just one.
                int intquantity = int.Parse(this.cartItemQyantity.Text);
                //when delete item from cart stock will be increase by its quantity.
                this.databaseObject.increaseQuantity(this.bCode, intquantity);
                this.dashboardPage.removeCartItem(this);
                this.dashboardPage.removeRecieptItem(this.recieptItem);
                // The row total is parsed from its text the same way so it can be taken off the
                // subtotal.
                String[] removeItemValue = totalPrice.Text.Split(globalClass.PosCurrency);
                String[] subTotalValue = dashboardPage.subTotalField.Text.Split(globalClass.PosCurrency);
                //because of subtotal value passing with "£ 0.00" string need to split and convert it for the mathematical operation.
                float currentSubTotal = float.Parse(subTotalValue[1]) - float.Parse(removeItemValue[1]);
                //to set subtotal text field to empty once only the header row is left in the cart
                if (this.dashboardPage.cartPanel.Children.Count == 1)
                {
                    dashboardPage.subTotalField.Text = ("");
                }
                else
                {
                    dashboardPage.subTotalField.Text = (globalClass.PosCurrency + " " + currentSubTotal);
                }
            }
        }
    }
}

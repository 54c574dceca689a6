/*
 * Runs the checkout screen, where scanning a barcode adds a reciept line and a cart line and
 * updates a running subtotal kept as text in subTotalField. The cart panel always holds a header
 * row as its first child, so emptiness checks and item counts are measured against one. Pay
 * validates the order, computes change, records the sale with addPreviousOrder and the month's
 * total with updateSales, then fills the reciept header fields. Print sends the flow document to a
 * printer, and Reset empties both panels for the next order. A filled balanceField marks the
 * current order as paid until Reset clears it.
 */
using POS_SYSTEM.models;
using POS_SYSTEM.userControl;
using System;
using System.Windows.Controls;
using System.Windows.Documents;

namespace POS_SYSTEM
{
    public partial class DashboardPage : Page
    {
        private Global globalClass;
        private Database databaseObject = new Database();
        /// <summary>
        /// Header row kept as child 0 of cartPanel. It is reused after each Clear, which detaches
        /// it so the same instance can be added again.
        /// </summary>
        private CartItemRow1 cartItemRow1 = new CartItemRow1();

        public DashboardPage(Global global)
        {
            this.InitializeComponent();

            globalClass = global;


            // A null result from GetSales makes the page call addYear once on load, before any
            // sale is recorded.
            models.Sales sales = databaseObject.GetSales();

            if(sales == null)
            {
                databaseObject.addYear();
            }
            
            searchByBarcode.Focus();
            cartPanel.Children.Clear();
            cartPanel.Children.Add(cartItemRow1);
        }

        /// <summary>
        /// On Return, an unknown barcode does nothing and leaves the typed text in place. A stored
        /// item with quantity below 1 is refused with a warning.
        /// </summary>
        private void searchByBarcode_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key.ToString() == "Return")
            {
                Item item = databaseObject.selectItem(searchByBarcode.Text);

                if(item != null)
                {
                    if(item.Quantity < 1)
                    {
                        System.Windows.MessageBox.Show("This item is currently out of stock", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                    }
                    else
                    {
                        // Each scan adds one unit at the item's price. Scanning the same barcode
                        // again adds another separate line rather than raising a quantity.
                        RecieptItem recieptItem = new RecieptItem(globalClass, item.Name, item.Price, 1, item.Price);
                        recieptPanel.Children.Add(recieptItem);

                        // The CartItem receives this page, its matching reciept line and the
                        // item's stored quantity.
                        CartItem cartItem = new CartItem(globalClass ,this, recieptItem, item.Barcode, item.Name, item.Price, item.Quantity);
                        cartPanel.Children.Add(cartItem);
                        
                        // The first item starts the subtotal text, e.g. currency "Rs" and price
                        // 12.5 give "Rs 12.5". Later items parse that number back and add to it,
                        // so a further 3 makes "Rs 15.5".
                        if(subTotalField.Text == "")
                        {
                            subTotalField.Text = globalClass.PosCurrency + " " + item.Price.ToString();
                        }
                        else
                        {
                            // Splitting on the currency leaves the number at index 1, e.g.
                            // "Rs 12.5" gives "" and " 12.5".
                            string[] subTotal = subTotalField.Text.Split(globalClass.PosCurrency);
                            float subTotalFloat = float.Parse(subTotal[1]);
                            subTotalField.Text = globalClass.PosCurrency + " " + (subTotalFloat + item.Price).ToString();
                        }
                        searchByBarcode.Text = "";
                        searchByBarcode.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Public so code holding this page, such as each CartItem built with it, can take its row
        /// off the cart.
        /// </summary>
        public void removeCartItem(CartItem item)
        {
            cartPanel.Children.Remove(item);
        }

        public void removeRecieptItem(RecieptItem item)
        {
            recieptPanel.Children.Remove(item);
        }

        /// <summary>
        /// Checks run in order: the order is not already paid (balanceField empty), there is at
        /// least one item beyond the header row, a payment method is chosen, and for cash (index 0)
        /// a received amount is entered.
        /// </summary>
        private void payBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if(balanceField.Text != "")
            {
                System.Windows.MessageBox.Show("This order is already payed please press reset and make new order", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            else if (cartPanel.Children.Count < 2)
            {
                System.Windows.MessageBox.Show("The cart is currently empty please add some items first", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            else if(paymentMethod.Text == "")
            {
                System.Windows.MessageBox.Show("Please select the payment method first from the top", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            else if(recieveField.Text == "" && paymentMethod.SelectedIndex == 0)
            {
                System.Windows.MessageBox.Show("Please enter the recieved amount first", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            else
            {
                string[] subTotal = subTotalField.Text.Split(globalClass.PosCurrency);

                invoiceNumber.Text = "Invoice:";
                cashior.Text = "Cashier:";
                pMethod.Text = "Recieved:";
                itemsCount.Text = "Items:";

                // Card payment (index 1) copies the subtotal into the received field, so the
                // balance comes out as 0.
                if (paymentMethod.SelectedIndex == 1)
                {
                    recieveField.Text = subTotal[1].Trim();
                    pMethod.Text += " " + "Card";

                }
                else
                {
                    pMethod.Text += " " + "Cash";
                }

                // Cash below the subtotal stops here with a warning, before anything is written.
                // For example, a subtotal of 15.5 with 10 received is refused.
                if (float.Parse(subTotal[1]) > float.Parse(recieveField.Text) && paymentMethod.SelectedIndex == 0)
                {
                    System.Windows.MessageBox.Show("You entered invalid recieved price please enter correct amount", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
                else
                {
                    // E.g. subtotal "Rs 15.5" and received 20 give a balance of 4.5, shown as "Rs
                    // 4.5". Setting balanceField is what makes a second press of Pay report the
                    // order as already paid.
                    float balance = float.Parse(recieveField.Text) - float.Parse(subTotal[1]);
                    balanceField.Text = globalClass.PosCurrency + " " + balance.ToString();

                    // Counts cart lines, not units, so the header plus three lines gives 3.
                    int cartItemsCount = cartPanel.Children.Count - 1;
                    

                    int saleId = databaseObject.addPreviousOrder(float.Parse(subTotal[1]), float.Parse(recieveField.Text), balance, globalClass.User.Username);
                    // "MM" yields the two-digit month, so March gives "03" and the sale total goes
                    // to "mar". Exactly one branch matches.
                    if (DateTime.Today.ToString("MM") == "01")
                    {
                        databaseObject.updateSales("jan", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "02")
                    {
                        databaseObject.updateSales("feb", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "03")
                    {
                        databaseObject.updateSales("mar", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "04")
                    {
                        databaseObject.updateSales("apr", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "05")
                    {
                        databaseObject.updateSales("may", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "06")
                    {
                        databaseObject.updateSales("jun", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "07")
                    {
                        databaseObject.updateSales("jul", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "08")
                    {
                        databaseObject.updateSales("aug", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "09")
                    {
                        databaseObject.updateSales("sep", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "10")
                    {
                        databaseObject.updateSales("oct", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "11")
                    {
                        databaseObject.updateSales("nov", float.Parse(subTotal[1]));
                    }
                    else if (DateTime.Today.ToString("MM") == "12")
                    {
                        databaseObject.updateSales("dec", float.Parse(subTotal[1]));
                    }



                    invoiceNumber.Text += " " + saleId.ToString();
                    companyName.Text = globalClass.PosName;
                    recieptDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                    cashior.Text += " " + globalClass.User.Username;
                    itemsCount.Text += " " + cartItemsCount.ToString();
                    granTotal.Text = subTotalField.Text;
                    payment.Text = globalClass.PosCurrency + " " + recieveField.Text;
                    change.Text = balanceField.Text;
                }
            }
        }

        /// <summary>
        /// Clears the cart, the reciept lines, and the subtotal, received and balance fields, then
        /// re-adds the header row. The payment method choice and the reciept header texts stay as
        /// they were until the next Pay rewrites the header labels.
        /// </summary>
        private void resetBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            cartPanel.Children.Clear();
            subTotalField.Text = "";
            recieveField.Text = "";
            balanceField.Text = "";
            cartPanel.Children.Add(cartItemRow1);

            recieptPanel.Children.Clear();

            searchByBarcode.Text = "";
            searchByBarcode.Focus();
        }

        private void printBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A count of 1 means only the header row is present.
            if(cartPanel.Children.Count == 1)
            {
                System.Windows.MessageBox.Show("The cart is currently empty please add items first", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            else
            {
                System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
                // PrintDocument prints straight away without showing the dialog. The string is the
                // job description shown in the print queue.
                pd.PrintDocument(((IDocumentPaginatorSource)flowDocumnet).DocumentPaginator, "Hello WPF Printing.");
            }
        }

        /// <summary>
        /// Card (index 1) empties and locks the received field because Pay fills it from the
        /// subtotal. Cash (index 0) unlocks it, and any other index leaves it unchanged.
        /// </summary>
        private void paymentMethod_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if(paymentMethod.SelectedIndex == 1)
            {
                recieveField.Text = "";
                recieveField.IsReadOnly = true;
                
            }
            else if(paymentMethod.SelectedIndex == 0)
            {
                recieveField.IsReadOnly = false;
            }
        }
    }
}

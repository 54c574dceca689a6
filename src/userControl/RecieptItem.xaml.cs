/*
 * Builds one receipt line from the given detail, unit price, quantity and line total, prefixing
 * both money amounts with Global's currency symbol and a space.
 */
using System;
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class RecieptItem : UserControl
    {
        private Global globalClass;

        public RecieptItem(Global global, String detail, float price, int quantity, float total)
        {
            this.InitializeComponent();
            this.globalClass = global;
            this.itemDetail.Text = detail;
            this.price.Text = (this.globalClass.PosCurrency + " " + price.ToString());
            this.quantity.Text = (quantity.ToString());
            // The total is shown as passed in, not recomputed from price times quantity.
            this.total.Text = (this.globalClass.PosCurrency + " " + total.ToString());
        }
    }
}

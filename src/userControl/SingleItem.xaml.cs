/*
 * Fills one stock item display row with barcode, name, quantity and a price prefixed by the shared
 * currency symbol and a space; nothing is written back anywhere.
 */
using System;
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class SingleItem : UserControl
    {
        private Global globalClass;

        public SingleItem(Global global, int id, String barcode, String name, float price, int quantity)
        {
            this.InitializeComponent();
            this.globalClass = global;

            this.barcode.Text = barcode;
            this.name.Text = name;
            this.price.Text = (globalClass.PosCurrency + " " + price.ToString());
            this.quantity.Text = quantity.ToString();
        }
    }
}

/*
 * Shows one past order as a display row: invoice number, date text, bill, amount paid and change,
 * each money value prefixed with the currency symbol and a space, plus the cashier name.
 */
using System;
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class SingleOrder : UserControl
    {
        private Global globalClass;

        public SingleOrder(Global global, int invoiceNumber, String date, float bill, float pay, float change, String cashier)
        {
            this.InitializeComponent();
            this.globalClass = global;
            this.invoiceNumber.Text = invoiceNumber.ToString();
            this.date.Text = date;
            this.tBill.Text = (globalClass.PosCurrency + " " + bill.ToString());
            this.pay.Text = (globalClass.PosCurrency + " " + pay.ToString());
            // Change is displayed as passed in, not recomputed.
            this.change.Text = (globalClass.PosCurrency + " " + change.ToString());
            this.cashier.Text = cashier;
        }
    }
}

/*
 * Holds one sale's invoice record as plain get/set properties: invoice number, date kept as text,
 * bill, amount paid, change and cashier name, with no checks.
 */
namespace POS_SYSTEM.models
{
    class Order
    {
        private int invoiceNumber;
        private string invoiceDate;
        private float totalBill;
        private float pay;
        private float change;
        private string cashier;

        public int InvoiceNumber { get => invoiceNumber; set => invoiceNumber = value; }
        public string InvoiceDate { get => invoiceDate; set => invoiceDate = value; }
        public float TotalBill { get => totalBill; set => totalBill = value; }
        public float Pay { get => pay; set => pay = value; }
        /// <summary>
        /// Change is stored as given; nothing here derives it from Pay and TotalBill.
        /// </summary>
        public float Change { get => change; set => change = value; }
        public string Cashier { get => cashier; set => cashier = value; }
    }
}

/*
 * Carries one year's sales as twelve monthly float amounts plus a total, each exposed as a plain
 * get/set property over a private field.
 */
namespace POS_SYSTEM.models
{
    class Sales
    {
        /// <summary>
        /// The year is kept as a string, not a number.
        /// </summary>
        private string year;
        private float jan;
        private float feb;
        private float mar;
        private float apr;
        private float may;
        private float jun;
        private float jul;
        private float aug;
        private float sep;
        private float oct;
        private float nov;
        private float dec;
        private float total;

        public string Year { get => year; set => year = value; }
        public float Jan { get => jan; set => jan = value; }
        public float Feb { get => feb; set => feb = value; }
        public float Mar { get => mar; set => mar = value; }
        public float Apr { get => apr; set => apr = value; }
        public float May { get => may; set => may = value; }
        public float Jun { get => jun; set => jun = value; }
        public float Jul { get => jul; set => jul = value; }
        public float Aug { get => aug; set => aug = value; }
        public float Sep { get => sep; set => sep = value; }
        public float Oct { get => oct; set => oct = value; }
        public float Nov { get => nov; set => nov = value; }
        public float Dec { get => dec; set => dec = value; }
        /// <summary>
        /// Total is a separate stored value; nothing in this class sums the monthly fields into it,
        /// so whoever fills the object decides what it holds.
        /// </summary>
        public float Total { get => total; set => total = value; }
    }
}

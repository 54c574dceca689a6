/*
 * Holds the POS name, currency symbol and current user that pages receive through their
 * constructors and read or update.
 */
namespace POS_SYSTEM
{
    public class Global
    {
        private string posName;
        private string posCurrency;
        private User user;

        public string PosName { get => posName; set => posName = value; }
        public string PosCurrency { get => posCurrency; set => posCurrency = value; }

        internal User User { get => user; set => user = value; }
    }
}

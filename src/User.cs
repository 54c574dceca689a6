/*
 * Holds one account's details as a plain data object, with each value kept in a private field
 * behind a property that does no checks. The login page receives a filled instance from the
 * database lookup and stores it on Global, which is then passed to the main window.
 */
namespace POS_SYSTEM
{
    public class User
    {
        private int id;
        private string firstName;
        private string lastName;
        private string username;
        private string email;
        private string contact;
        private string password;
        private string type;


        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public string FirstName
        {
            set { firstName = value; }
            get { return firstName; }
        }

        public string LastName
        {
            set { lastName = value; }
            get { return lastName; }
        }

        public string Username
        {
            set { username = value; }
            get { return username; }
        }

        public string Email
        {
            set { email = value; }
            get { return email; }
        }

        public string Contact
        {
            set { contact = value; }
            get { return contact; }
        }

        /// <summary>
        /// The password is stored and returned exactly as it was set, with no transformation.
        /// </summary>
        public string Password
        {
            set { password = value; }
            get { return password; }
        }

        public string Type
        {
            set { type = value; }
            get { return type; }
        }
    }
}

/*
 * Collects details for a new user account and passes them to Database.createStaff with a role
 * string of "staff" or "supervisor". When the signed-in user's Type is "supervisor", the
 * constructor collapses the staff type selector. That collapsed state is what later limits the
 * page to creating "staff" accounts. The submit handler checks its conditions in order and stops
 * at the first failure. Only a full pass writes the record and clears the form.
 */
using System.Windows.Controls;

namespace POS_SYSTEM
{

    public partial class CreateStaffPage : Page
    {
        /// <summary>
        /// The Global passed in by the caller, read here only for the signed-in user's Type.
        /// </summary>
        private Global globalClass;

        private Database databaseObject = new Database();

        public CreateStaffPage(Global global)
        {
            this.InitializeComponent();

            globalClass = global;

            if (globalClass.User.Type == "supervisor")
            {
                selectStaffType.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Clears every input, including both password boxes, but leaves the selector's visibility
        /// as it is.
        /// </summary>
        private void resetButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            selectStaffType.Text = "";
            staffFirstName.Text = "";
            staffLastName.Text = "";
            staffUserName.Text = "";
            staffEmail.Text = "";
            staffContact.Text = "";
            staffPassword.Password = "";
            staffConfirmPassword.Password = "";
        }

        /// <summary>
        /// Checks run in this order: a staff type must be chosen, but only while the selector is
        /// visible. Then first name, username and both passwords are required, while last name,
        /// email and contact may be empty. Finally the two passwords must be equal.
        /// </summary>
        private void submitStaffButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!(selectStaffType.Visibility == System.Windows.Visibility.Collapsed) && selectStaffType.Text == "")
            {
                System.Windows.MessageBox.Show("Please select a type of staff member first for creating staff member", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);

            }
            else if (staffFirstName.Text == "" || staffUserName.Text == "" || staffPassword.Password == "" || staffConfirmPassword.Password == "")
            {
                System.Windows.MessageBox.Show("Please fill all the required fields first", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);

            }
            else if (staffPassword.Password != staffConfirmPassword.Password)
            {
                System.Windows.MessageBox.Show("Password Does not match", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            else
            {
                // A collapsed selector always gives "staff", the text "Staff Member" gives
                // "staff", and any other non-empty selector text gives "supervisor".
                if (selectStaffType.Visibility == System.Windows.Visibility.Collapsed)
                {
                    databaseObject.createStaff(staffFirstName.Text, staffLastName.Text, staffUserName.Text, staffEmail.Text, staffContact.Text, staffPassword.Password, "staff");
                    System.Windows.MessageBox.Show("Staff has been successfully created", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    selectStaffType.Text = "";
                    staffFirstName.Text = "";
                    staffLastName.Text = "";
                    staffUserName.Text = "";
                    staffEmail.Text = "";
                    staffContact.Text = "";
                    staffPassword.Password = "";
                    staffConfirmPassword.Password = "";
                }
                else if (selectStaffType.Text == "Staff Member")
                {
                    databaseObject.createStaff(staffFirstName.Text, staffLastName.Text, staffUserName.Text, staffEmail.Text, staffContact.Text, staffPassword.Password, "staff");
                    System.Windows.MessageBox.Show("Staff has been successfully created", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    selectStaffType.Text = "";
                    staffFirstName.Text = "";
                    staffLastName.Text = "";
                    staffUserName.Text = "";
                    staffEmail.Text = "";
                    staffContact.Text = "";
                    staffPassword.Password = "";
                    staffConfirmPassword.Password = "";
                }
                else
                {
                    // Reached for every visible selection other than "Staff Member", so any other
                    // entry's text matters here only in being non-empty.
                    databaseObject.createStaff(staffFirstName.Text, staffLastName.Text, staffUserName.Text, staffEmail.Text, staffContact.Text, staffPassword.Password, "supervisor");
                    System.Windows.MessageBox.Show("Supervisor has been successfully created", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    selectStaffType.Text = "";
                    staffFirstName.Text = "";
                    staffLastName.Text = "";
                    staffUserName.Text = "";
                    staffEmail.Text = "";
                    staffContact.Text = "";
                    staffPassword.Password = "";
                    staffConfirmPassword.Password = "";
                }

            }
        }
    }

}

/*
 * Shows one staff member's details in editable fields and writes the edited values back through
 * Database when the update button is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class SingleStaff : UserControl
    {
        private Database databaseObject = new Database();

        public SingleStaff(int id, String firstName, String lastName, String username, String email, String contact, String password )
        {
            this.InitializeComponent();
            this.fName.Text = firstName;
            this.lName.Text = lastName;
            this.username.Text = username;
            this.email.Text = email;
            this.contact.Text = contact;
            // The password box is filled with the stored value, so saving without editing it sends
            // the same password back.
            this.password.Password = password;
            // The staff id rides on the button's CommandParameter; the click handler reads it back
            // as a string.
            this.updateStaffBtn.CommandParameter = id;
        }

        private void updateStaffBtn_Click(object sender, RoutedEventArgs e)
        {
            // Sends whatever the fields hold at click time.
            this.databaseObject.updateStaff(updateStaffBtn.CommandParameter.ToString(), fName.Text ,lName.Text ,username.Text,email.Text, contact.Text, password.Password);
            MessageBox.Show("Staff member settings has been successfully updated", "Information", MessageBoxButton.OK ,MessageBoxImage.Asterisk);
        }
    }
}

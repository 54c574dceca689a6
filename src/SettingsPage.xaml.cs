/*
 * Lets the signed-in user change their username and password, and lets the POS name and currency
 * symbol be changed. The constructor fills the form from the Global instance. Saving account
 * changes requires the current password to pass Database.verifyPassword and the new password to
 * equal its confirmation. Saving POS settings splits the chosen currency entry to get its symbol.
 * After each database write the same values are copied into Global and into MainWindow's labels,
 * so the shown name and later reads use the new values.
 */
namespace POS_SYSTEM
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class SettingsPage : Page
    {
        private Global globalClass;
        private MainWindow mainWindow;
        Database databaseObject = new Database();
        public SettingsPage(MainWindow main, Global global)
        {
            InitializeComponent();
            globalClass = global;
            posNameField.Text = globalClass.PosName;
            // Each stored symbol maps back to its combo entry text. A symbol not in this list
            // leaves selectCurrency.Text unchanged.
            if (globalClass.PosCurrency == "$") { selectCurrency.Text = "Dollar $"; }
            else if (globalClass.PosCurrency == "£") { selectCurrency.Text = "Pound £"; }
            else if (globalClass.PosCurrency == "€") { selectCurrency.Text = "Euro €"; }
            else if (globalClass.PosCurrency == "₦") { selectCurrency.Text = "Naira ₦"; }
            else if (globalClass.PosCurrency == "৳") { selectCurrency.Text = "Taka ৳"; }
            else if (globalClass.PosCurrency == "R") { selectCurrency.Text = "Rand R"; }
            else if (globalClass.PosCurrency == "SR") { selectCurrency.Text = "Riyal SR"; }
            else if (globalClass.PosCurrency == "Rs") { selectCurrency.Text = "Rupees Rs"; }
            // globalClass.User must be set before this page is built, since its Username is read
            // here.
            changeUsername.Text = globalClass.User.Username;
            mainWindow = main;
        }

        private void saveChangesButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in this order: current password given, username given, current password
            // correct, new password equal to confirmation. The first check that fails stops the
            // save.
            if (currentPassword.Password == "")
            {
                MessageBox.Show("Please enter current password first for update any account setting", "Information",
                         MessageBoxButton.OK, MessageBoxImage.Exclamation);
            } else if (changeUsername.Text == "")
            {
               
                // The username may not be empty, whether or not a new password is given.
                MessageBox.Show("Please fill the field first which you want to update", "Information",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
            } else
            {
                var isValidPassword = databaseObject.verifyPassword(globalClass.User.Id,currentPassword.Password);
                if (!isValidPassword)
                {
                    // Only one error label is shown at a time, and the other is hidden so a
                    // message from an earlier attempt does not linger.
                    passwordNotMatch.Visibility = Visibility.Hidden;
                    invalidPassword.Visibility = Visibility.Visible;
                }
                else
                {
                    // Two empty boxes count as matching, which leads to the username-only branch
                    // below.
                    if (newPassword.Password != confirmPassword.Password)
                    {
                        invalidPassword.Visibility = Visibility.Hidden;
                        passwordNotMatch.Visibility = Visibility.Visible;
                    }
                    else {
                        // An empty new password keeps the stored password and updates only the
                        // username. Reaching this branch means the username is non-empty, since
                        // an empty username was rejected above.
                        if(newPassword.Password == "")
                        {
                            databaseObject.updateAccountUsername(globalClass.User.Id, changeUsername.Text);
                            MessageBox.Show("Your account setting is successfully updated", "Information",
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            //update the username label
                            mainWindow.profileName.Text = changeUsername.Text;
                            //update the local username
                            globalClass.User.Username = changeUsername.Text;
                            // On success both error labels are hidden and all three password boxes
                            // are cleared, so the next save must enter the current password again.
                            passwordNotMatch.Visibility = Visibility.Hidden;
                            invalidPassword.Visibility = Visibility.Hidden;
                            currentPassword.Password = "";
                            newPassword.Password = "";
                            confirmPassword.Password = "";
                        } else
                        {
                            // Username and new password are written in one call, and the UI and
                            // Global are then updated the same way as in the username-only branch.
                            databaseObject.updateAccountSettings(globalClass.User.Id, changeUsername.Text, newPassword.Password);
                            MessageBox.Show("Your account setting is successfully updated", "Information",
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            //update the username label
                            mainWindow.profileName.Text = changeUsername.Text;
                            //update the local username
                            globalClass.User.Username = changeUsername.Text;
                            passwordNotMatch.Visibility = Visibility.Hidden;
                            invalidPassword.Visibility = Visibility.Hidden;
                            currentPassword.Password = "";
                            newPassword.Password = "";
                            confirmPassword.Password = "";
                        }
                    }

                }
            } 
        }

        private void savePosSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            // Item text has the form "Name Symbol", and the second token is the symbol; for
            // example "Riyal SR" gives "SR". With no currency selected the stored symbol is kept.
            string[] currency = (selectCurrency.Text == "" ? " " + globalClass.PosCurrency : selectCurrency.Text).Split(' ');
            // Worked case: with nothing selected and PosCurrency "€", the text is " €", which
            // splits into "" and "€", so currency[1] is "€". The leading space is what puts the
            // symbol at index 1.
            databaseObject.updatePOS_Settings(posNameField.Text, currency[1]);
            // Global is updated after the database, so later reads of PosCurrency, such as
            // ReportsPage's totals, use the new symbol.
            globalClass.PosCurrency = currency[1];
            MessageBox.Show("Your POS setting is successfully updated", "Information",
                       MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // The POS name goes to both Global and MainWindow's posName label, so the window shows
            // the new name at once.
            globalClass.PosName = posNameField.Text;
            mainWindow.posName.Text = posNameField.Text;

        }
    }

}

/*
 * Lists user accounts under a fixed header row and narrows the list by name as the user types.
 * What is listed depends on the signed-in user: a "supervisor" gets the staff-only queries, and
 * anyone else gets the queries covering all staff. Each user returned becomes one SingleStaff row
 * carrying all its fields, including the password. A null list from the database is treated as no
 * matches.
 */
using POS_SYSTEM.userControl;
using System.Windows.Controls;

namespace POS_SYSTEM
{
    public partial class EditStaffPage : Page
    {
        private Global globalClass;
        private Database databaseObject = new Database();
        /// <summary>
        /// Header row kept as the first child of staffMembersPanel. Clear detaches it, so the same
        /// instance can be added back after each rebuild.
        /// </summary>
        private SingleStaffRow1 singleStaffRow1 = new SingleStaffRow1();

        public EditStaffPage(Global global)
        {
            this.InitializeComponent();

            globalClass = global;


            searchByName.Focus();
            
            staffMembersPanel.Children.Clear();
            staffMembersPanel.Children.Add(singleStaffRow1);

            if(globalClass.User.Type == "supervisor")
            {
                System.Collections.Generic.List<User> list = databaseObject.selectOnlyStaff();
                // A null list shows a message box on load. The not-found label is set only by the
                // search handler.
                if (list != null)
                {
                    foreach (var user in list)
                    {
                        SingleStaff singleStaff = new SingleStaff(user.Id, user.FirstName, user.LastName, user.Username, user.Email, user.Contact, user.Password);
                        staffMembersPanel.Children.Add(singleStaff);
                    }

                   
                }

                else
                {
                    System.Windows.MessageBox.Show("You dont have any staff member yet", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
            }
            else
            {
                // Users who are not supervisors get the list from selectAllStaff.
                System.Collections.Generic.List<User> list = databaseObject.selectAllStaff();
                if (list != null)
                {
                    foreach (var user in list)
                    {
                        SingleStaff singleStaff = new SingleStaff(user.Id, user.FirstName, user.LastName, user.Username, user.Email, user.Contact, user.Password);
                        staffMembersPanel.Children.Add(singleStaff);
                    }

                   
                }

                else
                {
                    System.Windows.MessageBox.Show("You dont have any staff member yet", "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
            }

            
        }

        /// <summary>
        /// Rebuilds the whole list on every key release, including keys that do not change the
        /// text. It passes the current box text to the StartsWith query that matches the user's
        /// role.
        /// </summary>
        private void searchByName_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            staffMembersPanel.Children.Clear();


            if(globalClass.User.Type == "supervisor")
            {
                System.Collections.Generic.List<User> list = databaseObject.selectStartsWithStaffOnly(searchByName.Text);
                if (list != null)
                {
                    // The header goes back in before the rows so it stays first, and the not-found
                    // label is hidden when a list comes back.
                    staffMembersPanel.Children.Add(singleStaffRow1);
                    notFoundLabel.Visibility = System.Windows.Visibility.Collapsed;

                    foreach (var user in list)
                    {
                        SingleStaff singleStaff = new SingleStaff(user.Id, user.FirstName, user.LastName, user.Username, user.Email, user.Contact, user.Password);
                        staffMembersPanel.Children.Add(singleStaff);
                    }

                }

                else
                {
                    // With no match only the header remains, and the not-found label is shown.
                    staffMembersPanel.Children.Add(singleStaffRow1);
                    notFoundLabel.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                System.Collections.Generic.List<User> list = databaseObject.selectStartsWithStaff(searchByName.Text);
                if (list != null)
                {
                    staffMembersPanel.Children.Add(singleStaffRow1);
                    notFoundLabel.Visibility = System.Windows.Visibility.Collapsed;
                    foreach (var user in list)
                    {
                        SingleStaff singleStaff = new SingleStaff(user.Id, user.FirstName, user.LastName, user.Username, user.Email, user.Contact, user.Password);
                        staffMembersPanel.Children.Add(singleStaff);
                    }

                }

                else
                {
                    staffMembersPanel.Children.Add(singleStaffRow1);
                    notFoundLabel.Visibility = System.Windows.Visibility.Visible;
                }
            }

            
        }
    }
}

/*
 * A control built only from its XAML, with no code behaviour.
 */
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class SingleStaffRow1 : UserControl
    {
        public SingleStaffRow1()
        {
            this.InitializeComponent();
        }
    }
}

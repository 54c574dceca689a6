/*
 * Creates a control defined only by its XAML markup, without logic.
 */
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class SingleItemRow1 : UserControl
    {
        public SingleItemRow1()
        {
            this.InitializeComponent();
        }
    }
}

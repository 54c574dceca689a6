/*
 * Builds a control from its XAML markup alone, with no state.
 */
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class CartItemRow1 : UserControl
    {
        public CartItemRow1()
        {
            this.InitializeComponent();
        }
    }
}

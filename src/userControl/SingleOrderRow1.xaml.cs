/*
 * Initializes a markup-only control; it holds no fields or behaviour.
 */
using System.Windows.Controls;

namespace POS_SYSTEM.userControl
{
    public partial class SingleOrderRow1 : UserControl
    {
        public SingleOrderRow1()
        {
            this.InitializeComponent();
        }
    }
}

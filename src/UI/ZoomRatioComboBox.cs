/*
 * A user control holding one combo box docked to fill it.
 */
using System.Windows.Forms;

namespace BraroBex.UI
{
    public partial class ZoomRatioComboBox : UserControl
    {
        public ZoomRatioComboBox( )
        {
            InitializeComponent( );
        }
    }
}

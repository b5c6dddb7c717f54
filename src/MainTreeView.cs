/*
 * User control holding one docked tree view built by InitializeComponent; its selection handler is
 * empty.
 */
using System.Windows.Forms;
using BraroBex.BraroBex.Diagrams;


namespace BraroBex
{
    public partial class MainTreeView : UserControl
    {

        public MainTreeView()
        {
            InitializeComponent();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

    }
}

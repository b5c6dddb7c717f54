using System.Windows.Forms;
using BraroBex.BraroBex.UseCases;
using BraroBex.BraroBex.Actors;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Activities;
using BraroBex.BraroBex.Systems;
using BraroBex.BraroBex.DomainClasses;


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

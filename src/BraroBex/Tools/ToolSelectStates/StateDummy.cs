/*
 * Provides a select-tool state whose mouse-down handler does nothing, so clicks are ignored while
 * it is active.
 */
using System.Windows.Forms;

using BraroBex.BraroBex.Editors;

namespace BraroBex.BraroBex.Tools.ToolSelectStates
{
    class StateDummy:State
    {
        public StateDummy(ToolSelect toolSelect):
            base(toolSelect)
        {
        }
        public override void OnMouseDown(Editor editor, MouseEventArgs e)
        { 
        }
    }
}

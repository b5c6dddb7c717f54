/*
 * Contract for tool strips: bind them to an editor, take shortcut keys and switch the active tool.
 */
using System.Windows.Forms;
using BraroBex.BraroBex.Tools;
using BraroBex.BraroBex.Editors;

namespace BraroBex.UI.ToolStrips
{
    interface IToolStrip
    {
        void SetEditor(Editor editor);
        void OnReceiveShortkey(KeyEventArgs e);
        void ChangeTool(Tool.Type toolType);
    }
}

/*
 * Base user control for tool strips. It holds the editor that subclasses act on, which SetEditor
 * can replace, and offers empty virtual hooks for tool changes and teardown.
 */
using System;
using System.ComponentModel;

namespace BraroBex.UI.ToolStrips
{
	using System.Windows.Forms;

    using global::BraroBex.BraroBex.Editors;
    using global::BraroBex.BraroBex.Tools;

	public class CustomToolStrip : UserControl
	{
		protected Editor editor;

		public CustomToolStrip(Editor editor)
		{
			this.editor = editor;
		}

		protected virtual void OnToolChange(Tool.Type toolType)
		{
		}

		public virtual void Destroy()
		{
		}

		public void SetEditor(Editor editor)
		{
			this.editor = editor;
		}
	}
}

/*
 * Configures the object diagram editor. It permits only the selection, hand and zoom tools, object
 * creation, the five link kinds by navigability, notes, note anchors and text editing. It starts
 * in the Select tool.
 */
using System;
using BraroBex.BraroBex.Diagrams;
using BraroBex.UI;

using Util = BraroBex.BraroBex.Util;

namespace BraroBex.BraroBex.Editors
{
	public class ObjectDiagramEditor : Editor
	{
		public ObjectDiagramEditor(Diagram diagram, BraroBexApplication application)
			: base(diagram, application)
		{
			validToolTypes.Add(Tools.Tool.Type.Select);
			validToolTypes.Add(Tools.Tool.Type.Hand);
			validToolTypes.Add(Tools.Tool.Type.ZoomIn);
			validToolTypes.Add(Tools.Tool.Type.ZoomOut);
			validToolTypes.Add (Tools.Tool.Type.Object);
			validToolTypes.Add (Tools.Tool.Type.NavigableToNavigableLink);
			validToolTypes.Add (Tools.Tool.Type.NotNavigableToNavigableLink);
			validToolTypes.Add (Tools.Tool.Type.UndefinedToNavigableLink);
			validToolTypes.Add (Tools.Tool.Type.UndefinedToUndefinedLink);
			validToolTypes.Add (Tools.Tool.Type.NotNavigableToNotNavigableLink);
			validToolTypes.Add (Tools.Tool.Type.NoteAnchor);
			validToolTypes.Add(Tools.Tool.Type.Note);
			validToolTypes.Add (Tools.Tool.Type.EditText);

			// Select is the active tool when the editor opens.
			SetTool(Tools.Tool.Type.Select);
		}
	}
}

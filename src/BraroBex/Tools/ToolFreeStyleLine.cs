/*
 * Draws one free-style line with a single press, move and release. Pressing creates the link and
 * adds it to the diagram. Moving stretches its end to the cursor. Releasing fixes the end and
 * switches the editor back to the Select tool. The link field carries the line between these
 * handlers.
 */
using System.Windows.Forms;

namespace BraroBex.BraroBex.Tools
{
    class ToolFreeStyleLine : Tool
    {
        private Diagrams.LinkNullLocation link;

        public ToolFreeStyleLine(Editors.Editor editor) : base(editor)
        {
            type = Type.FreeStyleLine;
        }

        public override void OnMouseDown(Editors.Editor editor, MouseEventArgs e)
        {
            Diagrams.Diagram diagram = editor.GetDiagram();
            Relationships.Relationship relationship = Relationships.RelationshipFactory.GetFactory().Factory(Relationships.Relationship.Type.FreeStyleLine);
            // The link is created with no location at either end, so it is anchored only to the
            // points given.
            link = new Diagrams.LinkNullLocation(diagram, null, relationship);
            link.AddStartPoint(new System.Drawing.Point(e.X, e.Y));
            diagram.AddNewLink(link);
        }

        public override void OnMouseMove(Editors.Editor editor, MouseEventArgs e)
        {
            // Moves or releases that arrive before any press find link null and are ignored.
            if (link != null)
            {
                link.SetEndPoint(new System.Drawing.Point(e.X, e.Y));
                editor.ChangeDiagramPosition();
            }
        }

        public override void OnMouseUp(Editors.Editor editor, MouseEventArgs e)
        {
            if (link != null)
            {
                link.AddEndPoint(new System.Drawing.Point(e.X, e.Y));
                // Switches back to Select, so each use of the tool draws exactly one line.
                editor.SetTool(Type.Select);
            }
        }
    }
}

/*
 * Diagram shape for an artifact: a 170 by 62 rectangle anchored at the given point, labelled
 * "Artifact" when created. Its label is editable and is shown in a property grid as Name under
 * Core.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable()]
    public class LocationArtifact : Location
    {
        /// <summary>
        /// Backing field shared by SetText, GetText and Name, so an edit through either path shows
        /// in the other.
        /// </summary>
        private string text;

        public LocationArtifact(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, 170, 62), id, diagram)
        {
            SetText("Artifact");
            SetEditingText("Artifact");
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return this.text;
        }

        public override bool IsEditable()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return "Artifact";
        }

        [Description("Name of artifact e.g. file name")]
        [Browsable(true)]
        [Category("Core")]
        public string Name { get => text; set => text=value; }

            
    }



}

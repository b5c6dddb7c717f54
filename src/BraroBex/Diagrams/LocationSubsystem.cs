/*
 * Diagram shape for a subsystem: a 170 by 62 rectangle labelled "Subsystem" when created. It has
 * an editable label shown in a property grid as Name, and can produce a copy of itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
    [Serializable()]
    public class LocationSubsystem : Location
    {
        private string text;

        public LocationSubsystem(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, 170, 62), id, diagram)
        {
            SetText("Subsystem");
            SetEditingText("Subsystem");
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
            return "Subsystem";
        }

        /// <summary>
        /// Builds a new subsystem at the same corner with the same ID and diagram, starting at 170
        /// by 62. FillLocationFields then copies the base Location state onto it. The text is
        /// copied last, replacing the default label set by the constructor.
        /// </summary>
        public override Location Clone()
        {
            LocationSubsystem locationSubsystem = new LocationSubsystem(new Point(GetRectangle().X, GetRectangle().Y), GetID(), GetDiagram());
            FillLocationFields(locationSubsystem);
            locationSubsystem.text = this.text;
            return locationSubsystem;
        }


        [Browsable(true)]
        [Category("Core")]
        [Description("Name of subsystem")]
        public string Name { get => text; set => text = value; }
    }
}

/*
 * Editable 130 by 40 signal-receive shape that starts with the text "Signal Receive". The text is
 * shared by SetText/GetText and the Name property in the property grid. Clone rebuilds the shape
 * at the same top-left corner with the same ID and diagram.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    public class LocationSignalReceive : Location {
        private static readonly int WIDTH = 130;
        private static readonly int HEIGHT = 40;
        /// <summary>
        /// 20 times tan(30°) truncates to 11, so the minimum text width is 119.
        /// </summary>
        private static readonly int TEXT_MIN_WIDTH = WIDTH - (int)((HEIGHT / 2) * Math.Tan(Math.PI / 6));
        private string text;

        public LocationSignalReceive(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) {
            this.SetText("Signal Receive");
            this.SetEditingText("Signal Receive");
        }

        public int GetDefaultTextMinWidth() {
            return TEXT_MIN_WIDTH;
        }        

        public void SetText(string text) {
            this.text = text;
        }

        public string GetText() {
            return this.text;
        }

        public override bool IsEditable() {
            return true;
        }

        public override string GetTypeName() {
            return "Signal Receive";
        }

        /// <summary>
        /// The constructor resets the text to "Signal Receive", so the current text is copied onto
        /// the clone after FillLocationFields runs.
        /// </summary>
        public override Location Clone() {
            Rectangle rect = this.GetRectangle();
            Point point = new Point(rect.X, this.GetRectangle().Y);
            Location clone = new LocationSignalReceive(point, this.GetID(), this.GetDiagram());            
            this.FillLocationFields(clone);
            ((LocationSignalReceive)clone).text = this.text;
            return clone;
        }

        [Description("Name of signal to receive")]
        [Browsable(true)]
        [Category("Core")]
        public string Name {
            get { return this.text; }
            set { this.text = value;  }
        }
    }
}

/*
 * A signal-send node, 130 by 40 when created, whose text is the signal name. The same text is
 * shown as Name in the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    public class LocationSignalSend : Location {
        private static readonly int WIDTH = 130;
        private static readonly int HEIGHT = 40;
        /// <summary>
        /// The width left for text after subtracting half the height times tan(π/6): 20 × 0.577 is
        /// about 11.5, which truncates to 11, so the value is 119.
        /// </summary>
        private static readonly int TEXT_MIN_WIDTH = WIDTH - (int)((HEIGHT / 2) * Math.Tan(Math.PI / 6));
        private string text;

        public LocationSignalSend(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) {
            this.SetText("Signal Send");
            this.SetEditingText("Signal Send");
        }

        /// <summary>
        /// The value is fixed at 119 for every instance, whatever the node's current size.
        /// </summary>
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
            return "Signal Send";
        }

        [Description("Name of signal to send")]
        [Browsable(true)]
        [Category("Core")]
        public string Name {
            get { return this.text; }
            set { this.text = value; }
        }
    }
}

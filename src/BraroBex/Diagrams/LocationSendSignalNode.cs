/*
 * Editable 124 by 40 send-signal shape that starts with the text "Send Signal". SetText/GetText
 * and the Signal_Name property shown in the property grid all read and write the same text field.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams {

    [Serializable]
    public class LocationSendSignalNode : Location {
        private static readonly int WIDTH = 124;
        private static readonly int HEIGHT = 40;
        /// <summary>
        /// Subtracts the horizontal inset of a 30-degree slant over half the height. 20 times
        /// tan(30°) is about 11.55, which truncates to 11, so the value is 113.
        /// </summary>
        private static readonly int TEXT_MIN_WIDTH = WIDTH - (int)((HEIGHT / 2) * Math.Tan(Math.PI / 6));
        private string text;

        public LocationSendSignalNode(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) {
            this.SetText("Send Signal");
            this.SetEditingText("Send Signal");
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
            return "Send Signal Node";
        }

        [Description("The name of a signal to send")]
        [Category("Core")]
        [Browsable(true)]
        public string Signal_Name {
            get { return this.text; }
            set { this.text = value; }
        }
    }
}

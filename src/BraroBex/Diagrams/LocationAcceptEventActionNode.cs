namespace BraroBex.BraroBex.Diagrams {
    #region Using Directives

    using System.ComponentModel;
    using System.Drawing;
    using UI.Visibles;

    #endregion

    #region LocationAcceptEventActionNode

    /// <summary>
    /// Description: LocationAcceptEventActionNode is a class of all the specialfied methods which
    /// are only used on the location of an accept event action node.
    /// Fields: static WIDTH = 130, static HEIGHT = 40.
    /// Methods: 
    /// 1. GetDefaultTextMinWidth: it will return the default text minimum width.
    /// </summary>
    [System.Serializable]
    public class LocationAcceptEventActionNode : Location
    {
        private static readonly int WIDTH = 130;
        private static readonly int HEIGHT = 40;
        /// <summary>
        /// Static initializers run in textual order, so this must stay below WIDTH and HEIGHT;
        /// placed above them it would read both as 0. Example: 20 * tan(30°) ≈ 11.55, truncated to
        /// 11, gives 130 - 11 = 119.
        /// </summary>
        private static readonly int TEXT_MIN_WIDTH = WIDTH - (int) ((float) HEIGHT / 2f * System.Math.Tan(System.Math.PI / 6.0));

        private string text;

        /// <summary>
        /// Constructor: Create a LocationAcceptEventActionNode
        /// </summary>
        /// <param name="point">Location point of this LocationAcceptEventActionNode</param>
        /// <param name="id">LocationID of this LocationAcceptEventActionNode</param>
        /// <param name="diagram">Diagram holding this LocationAcceptEventActionNode</param>
        public LocationAcceptEventActionNode(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            // The default name goes to both SetText and SetEditingText, so the two start with the
            // same value.
            this.SetText("Accept Event");
            this.SetEditingText("Accept Event");
        }

        /// <summary>
        /// Method: Return the default text minimum width.
        /// </summary>
        /// <returns>int the default text minimum width.</returns>
        public int GetDefaultTextMinWidth()
        {
            return TEXT_MIN_WIDTH;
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
            return "Accept Event Action Node";
        }

        #region Properties

        /// <summary>
        /// Property grid view of the same field that SetText and GetText use. Setting it changes
        /// what GetText returns but does not update the editing text.
        /// </summary>
        [DescriptionAttribute("The name of an event to wait for"),
        CategoryAttribute("Core"), BrowsableAttribute(true)]
        public string Accept_Event_Name
        {
            get
            {
                return text;
            }
            set
            {
                this.text = value;
            }
        }
        #endregion
    }
    #endregion
}

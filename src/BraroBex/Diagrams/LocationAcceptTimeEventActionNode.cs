namespace BraroBex.BraroBex.Diagrams {
    #region Using Directives

    using System.Drawing;
    using UI.Visibles;
    using System.ComponentModel;
    using System;

    #endregion

    #region LocationAcceptTimeEventActionNode

    /// <summary>
    /// Description: LocationAcceptTimeEventActionNode is a class of all the specialfied methods which
    /// are only used on the location of a LocationAcceptTimeEventActionNode.
    /// Fields: static WIDTH = 20, static HEIGHT = 70.
    /// Methods: 
    /// 1. GetDefaultTextMinWidth: it will return the default text minimum width.
    /// </summary>
    [System.Serializable]
    public class LocationAcceptTimeEventActionNode : Location
    {
        private static readonly int WIDTH = 20;
        private static readonly int HEIGHT = 70;
        /// <summary>
        /// Static initializers run in textual order, so this must stay below WIDTH and HEIGHT. With
        /// WIDTH 20 and HEIGHT 70 it gives 35 * tan(30°) ≈ 20.21, truncated to 20, so the result is
        /// 20 - 20 = 0.
        /// </summary>
        private static readonly int TEXT_MIN_WIDTH = WIDTH - (int) ((float) HEIGHT / 2f * Math.Tan(Math.PI / 6.0));

        private string text;

        /// <summary>
        /// Constructor: Create a LocationAcceptTimeEventActionNode
        /// </summary>
        /// <param name="point">Location point of this LocationAcceptTimeEventActionNode</param>
        /// <param name="id">LocationID of this LocationAcceptTimeEventActionNode</param>
        /// <param name="diagram">Diagram holding this LocationAcceptTimeEventActionNode</param>
        public LocationAcceptTimeEventActionNode(Point point, uint id, Diagram diagram)
            : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
        {
            // The default name goes to both SetText and SetEditingText, so the two start with the
            // same value.
            this.SetText("Accept Time Event");
            this.SetEditingText("Accept Time Event");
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
            return "Accept Time Event Action Node";
        }

        #region Properties

        /// <summary>
        /// Property grid view of the same field that SetText and GetText use. Setting it changes
        /// what GetText returns but does not update the editing text.
        /// </summary>
        [BrowsableAttribute(true), 
        DescriptionAttribute("The name of an time event to wait for"),
        CategoryAttribute("Core")]
        public string Accept_Time_Event_Name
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

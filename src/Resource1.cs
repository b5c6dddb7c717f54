using System.Drawing;

namespace BraroBex
{
    /// <summary>
    /// The cursor and button images. The pictures themselves are not in the source, so each name
    /// answers a blank placeholder: a 16 x 16 square with a grey frame.
    /// </summary>
    internal class Resource1
    {
        /// <summary>
        /// Each property call builds a new bitmap, so callers never share one and may dispose what
        /// they get. The Graphics is disposed here; the bitmap belongs to the caller.
        /// </summary>
        private static Bitmap Blank()
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // A 15 x 15 rectangle outlines pixels 0 to 15, which is the full 16 x 16 image.
                graphics.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
            }
            return bitmap;
        }

        internal static Bitmap NotNavigableToNavigable { get { return Blank(); } }
        /// <summary>
        /// The leading underscore is needed because class and object are C# keywords.
        /// </summary>
        internal static Bitmap _class { get { return Blank(); } }
        internal static Bitmap _object { get { return Blank(); } }
        internal static Bitmap acceptTimeEvent { get { return Blank(); } }
        internal static Bitmap activityDiagram { get { return Blank(); } }
        internal static Bitmap actor { get { return Blank(); } }
        internal static Bitmap alignLifeline { get { return Blank(); } }
        internal static Bitmap artifact { get { return Blank(); } }
        internal static Bitmap association { get { return Blank(); } }
        internal static Bitmap aggregation { get { return Blank(); } }
        internal static Bitmap communicationLifeline { get { return Blank(); } }
        internal static Bitmap communicationMessage { get { return Blank(); } }
        internal static Bitmap composition { get { return Blank(); } }
        internal static Bitmap locationLink { get { return Blank(); } }
        internal static Bitmap realization { get { return Blank(); } }
        internal static Bitmap asynchronousMessage { get { return Blank(); } }
        internal static Bitmap autoResizeFrame { get { return Blank(); } }
        internal static Bitmap choicePseudoState { get { return Blank(); } }
        internal static Bitmap classDiagram { get { return Blank(); } }
        internal static Bitmap combinedFragment { get { return Blank(); } }
        internal static Bitmap communicationDiagram { get { return Blank(); } }
        internal static Bitmap component { get { return Blank(); } }
        internal static Bitmap componentDiagram { get { return Blank(); } }
        internal static Bitmap compositeState { get { return Blank(); } }
        internal static Bitmap compositionStructureDiagram { get { return Blank(); } }
        internal static Bitmap deepHistoryPseudoState { get { return Blank(); } }
        internal static Bitmap dependency { get { return Blank(); } }
        internal static Bitmap deploymentDiagram { get { return Blank(); } }
        internal static Bitmap deviceNode { get { return Blank(); } }
        internal static Bitmap durationConstraint { get { return Blank(); } }
        internal static Bitmap editTool { get { return Blank(); } }
        internal static Bitmap entryPseudoState { get { return Blank(); } }
        internal static Bitmap executionEnvironment { get { return Blank(); } }
        internal static Bitmap exitPseudoState { get { return Blank(); } }
        internal static Bitmap finalState { get { return Blank(); } }
        internal static Bitmap foundMessage { get { return Blank(); } }
        internal static Bitmap freeStyleLine { get { return Blank(); } }
        internal static Bitmap freeStyleText { get { return Blank(); } }
        internal static Bitmap generalization { get { return Blank(); } }
        internal static Bitmap hand { get { return Blank(); } }
        internal static Bitmap horizontalForkJoinNode { get { return Blank(); } }
        internal static Bitmap initialStartState { get { return Blank(); } }
        internal static Bitmap inlineInteraction { get { return Blank(); } }
        internal static Bitmap interactionOccurence { get { return Blank(); } }
        internal static Bitmap interactionOverviewDiagram { get { return Blank(); } }
        internal static Bitmap invalidTarget { get { return Blank(); } }
        internal static Bitmap junction { get { return Blank(); } }
        internal static Bitmap lifeline { get { return Blank(); } }
        internal static Bitmap lostMessage { get { return Blank(); } }
        internal static Bitmap messageReturn { get { return Blank(); } }
        internal static Bitmap navigableToNavigable { get { return Blank(); } }
        internal static Bitmap notNavigableToNotNavigable { get { return Blank(); } }
        internal static Bitmap note { get { return Blank(); } }
        internal static Bitmap noteAnchor { get { return Blank(); } }
        internal static Bitmap objectCreation { get { return Blank(); } }
        internal static Bitmap objectDestruction { get { return Blank(); } }
        internal static Bitmap objectDiagram { get { return Blank(); } }
        internal static Bitmap package { get { return Blank(); } }
        internal static Bitmap packageDiagram { get { return Blank(); } }
        internal static Bitmap partition { get { return Blank(); } }
        internal static Bitmap providedInterface { get { return Blank(); } }
        internal static Bitmap redo { get { return Blank(); } }
        internal static Bitmap requiredInterface { get { return Blank(); } }
        internal static Bitmap select { get { return Blank(); } }
        internal static Bitmap sequenceDiagram { get { return Blank(); } }
        internal static Bitmap shallowHistoryPseudoState { get { return Blank(); } }
        internal static Bitmap signalReceive { get { return Blank(); } }
        internal static Bitmap signalSend { get { return Blank(); } }
        internal static Bitmap state { get { return Blank(); } }
        internal static Bitmap stateMachineDiagram { get { return Blank(); } }
        internal static Bitmap structureClass { get { return Blank(); } }
        internal static Bitmap subsystem { get { return Blank(); } }
        internal static Bitmap synchronousMessage { get { return Blank(); } }
        internal static Bitmap systemBoundary { get { return Blank(); } }
        internal static Bitmap terminatePseudoState { get { return Blank(); } }
        internal static Bitmap timingDiagram { get { return Blank(); } }
        internal static Bitmap timingLifeline { get { return Blank(); } }
        internal static Bitmap timingMessage { get { return Blank(); } }
        internal static Bitmap timingState { get { return Blank(); } }
        internal static Bitmap transition { get { return Blank(); } }
        internal static Bitmap undo { get { return Blank(); } }
        internal static Bitmap useCase { get { return Blank(); } }
        internal static Bitmap useCaseDiagram { get { return Blank(); } }
        internal static Bitmap verticalForkJoinNode { get { return Blank(); } }
        internal static Bitmap zoomIn { get { return Blank(); } }
        internal static Bitmap zoomOut { get { return Blank(); } }
    }
}

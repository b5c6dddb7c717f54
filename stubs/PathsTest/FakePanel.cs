// Stand-in for the outside class PathsTest.FakePanel (the scrolling drawing surface), which is not in the tree:
// a small working replacement written from its callers (DiagramPanel): a Panel that scrolls over AutoScrollMinSize
// and leaves all painting to its Paint handler (which draws through a DBGraphics buffer).
using System.Windows.Forms;

namespace PathsTest
{
    public class FakePanel : Panel
    {
        public FakePanel()
        {
            AutoScroll = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Opaque, true);
        }
    }
}

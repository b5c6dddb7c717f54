/*
 * A ListView that takes keyboard focus whenever it is scrolled, keeps four fixed column widths
 * when its headers are drawn, and maps a point to a row and column index. SelectItemAt stores that
 * row and column, or -1 for both when no item is under the point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SOLMEREN {
    public class CustomListView : ListView {
        const int WM_HSCROLL = 0x0114;
        const int WM_VSCROLL = 0x0115;

        private enum State { IDLE, SELECTED, EDITING };

        private int rowIndex;
        private int columnIndex;

        public CustomListView() {
        }

        /// <summary>
        /// WM_HSCROLL and WM_VSCROLL are the standard Win32 scroll messages, and focus is taken
        /// before the base class processes the scroll.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if (m.Msg == WM_VSCROLL || m.Msg == WM_HSCROLL) {
                this.Focus();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Owner drawing is switched on here, and the header handler is attached so the fixed
        /// widths are applied when headers are drawn.
        /// </summary>
        void InitializeComponent() {
            this.SuspendLayout();

            this.GridLines = true;
            this.OwnerDraw = true;
            this.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.CustomListView_DrawColumnHeader);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// The row index is found by a linear scan comparing item references, and it is -1 if the
        /// item is not in the list.
        /// </summary>
        private int GetItemRowIndex(ListViewItem listViewItem) {
            for (int i = 0; i < this.Items.Count; ++i) {
                if (this.Items[i] == listViewItem) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The method adds up column widths from the left and returns the first column whose right
        /// edge is at or past X. For example, with widths 50 and 200, X=120 gives a running sum of
        /// 50 and then 250, so the result is column 1. It returns -1 past the last column.
        /// </summary>
        private int GetItemColumnIndex(Point point) {
            int x = 0;
            for (int i = 0; i < this.Columns.Count; ++i) {
                x = x + this.Columns[i].Width;
                // A point exactly on a boundary belongs to the left column: X=50 gives column 0.
                if (point.X <= x) {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// The column is found only when an item is hit, so both indices are either valid together
        /// or -1 together.
        /// </summary>
        public void SelectItemAt(Point point) {
            ListViewItem item = this.GetItemAt(point.X, point.Y);
            if (item != null) {
                rowIndex = GetItemRowIndex(item);
                columnIndex = GetItemColumnIndex(point);
            } else {
                rowIndex = -1;
                columnIndex = -1;
            }
        }

        /// <summary>
        /// The headers are still drawn by the system. The widths 50, 200, 50 and 50 are reset every
        /// time a header is drawn, but only once there are at least four columns.
        /// </summary>
        void CustomListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
            e.DrawDefault = true;
            if (this.Columns.Count >= 4) {
                this.Columns[0].Width = 50;
                this.Columns[1].Width = 200;
                this.Columns[2].Width = 50;
                this.Columns[3].Width = 50;
            }
        }
    }
}

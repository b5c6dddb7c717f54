/*
 * Prints a list of diagrams, each looked up by ID in the diagram database, through the standard
 * PrintDocument page loop. OnPrintPage runs once per page, using index for the current diagram and
 * pageIndex for the page within it. The two fit modes print each diagram on one page, while
 * ActualSize tiles it across as many pages as its rectangle needs. Around drawing, the diagram's
 * selection is stored, cleared and restored so selection states are not printed, and a footer is
 * drawn in page coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using BraroBex.BraroBex.Diagrams;
using System.Drawing;
using BraroBex.BraroBex;

namespace BraroBex.UI {
    public class DiagramPrintDocument : PrintDocument {
        private Diagram diagram;
        private List<uint> diagramIDs;
        private int index;
        private int pageIndex;
        private int pageXIndex;
        private int pageYIndex;

        private List<Location> oldSelectedLocations;
        private List<Link> oldSelectedLinks;
        
        /// <summary>
        /// Both constructors set this to ActualSize.
        /// </summary>
        private PrintDocumentMode printDocumentMode;
        
        public DiagramPrintDocument(uint id) {
            this.diagramIDs = new List<uint>();
            this.diagramIDs.Add(id);

            this.printDocumentMode = PrintDocumentMode.ActualSize;
        }

        public DiagramPrintDocument(List<uint> diagramIDs) {
            this.diagramIDs = diagramIDs;

            this.printDocumentMode = PrintDocumentMode.ActualSize;
        }

        private void StoreSelection(Diagram diagram) {
            this.oldSelectedLocations = diagram.GetSelectedLocations();
            this.oldSelectedLinks = diagram.GetSelectedLinks();
        }

        /// <summary>
        /// Reselects the locations and links whose IDs match those stored by StoreSelection, then
        /// empties the stored lists.
        /// </summary>
        private void RestoreSelection(Diagram diagram) {
            foreach (Location location in diagram.GetLocations()) {
                foreach (Location oldSelectedLocation in this.oldSelectedLocations) {
                    if (oldSelectedLocation.GetID() == location.GetID()) {
                        location.Select();
                    }
                }
            }
            foreach (Link link in diagram.GetLinks()) {
                foreach (Link oldSelectedLink in this.oldSelectedLinks) {
                    if (oldSelectedLink.GetID() == link.GetID()) {
                        link.Select();
                    }
                }
            }

            this.oldSelectedLinks = new List<Link>();
            this.oldSelectedLocations = new List<Location>();
        }

        public void SetPrintDocumentMode(PrintDocumentMode printDocumentMode) {
            this.printDocumentMode = printDocumentMode;
        }

        /// <summary>
        /// Resetting the counters here lets a later print run start again from the first diagram.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e) {
            this.index = 0;
            this.pageIndex = 0;
            this.pageXIndex = 0;
            this.pageYIndex = 0;
            base.OnBeginPrint(e);
        }

        /// <summary>
        /// The ratios map the diagram rectangle onto the margin box. Example: a 700 × 1000 margin
        /// box and a 1400 × 1000 diagram give 0.5 and 1.0. Any non-positive size yields 1 and 1.
        /// </summary>
        private void GetScaleRatio(Diagram diagram, PrintPageEventArgs e, out float widthRatio, out float heightRatio) {
            Rectangle diagramRect = diagram.GetRectangle();
            Rectangle graphicsRect = e.MarginBounds;
            if (diagramRect.Width <= 0 || graphicsRect.Width <= 0 || 
                diagramRect.Height <= 0 || graphicsRect.Height <= 0) {
                widthRatio = 1;
                heightRatio = 1;
                return;
            }            
            widthRatio = (float)(graphicsRect.Width * 1f / diagramRect.Width );
            heightRatio = (float)(graphicsRect.Height * 1f / diagramRect.Height);
        }

        /// <summary>
        /// Counts tiles by integer division plus one on each axis. Example: a 1500 × 900 diagram on
        /// a 700 × 1000 margin box gives 1500 / 700 + 1 = 3 across and 900 / 1000 + 1 = 1 down, so
        /// 3 pages. A non-positive size returns 0, and OnPrintPage then moves on to the next
        /// diagram after one page.
        /// </summary>
        private int GetNoOfPages(Diagram diagram, PrintPageEventArgs e, out int noOfHorizontalPages, out int noOfVerticalPages) {
            noOfHorizontalPages = 0;
            noOfVerticalPages = 0;
            Rectangle diagramRect = diagram.GetRectangle();
            Rectangle graphicsRect = e.MarginBounds;
            if (diagramRect.Width <= 0 || graphicsRect.Width <= 0 ||
                diagramRect.Height <= 0 || graphicsRect.Height <= 0) {
                return 0;
            } 
            noOfHorizontalPages = diagramRect.Width / graphicsRect.Width + 1 ;
            noOfVerticalPages = diagramRect.Height / graphicsRect.Height + 1;
            return noOfHorizontalPages * noOfVerticalPages;
        }

        protected override void OnPrintPage(PrintPageEventArgs e) {
            if (this.index >= this.diagramIDs.Count) {
                e.HasMorePages = false;
                return;
            }

            float left = e.MarginBounds.Left;
            float top = e.MarginBounds.Top;
            float width = e.MarginBounds.Width;
            float height = e.MarginBounds.Height; 

            Font font = new Font(FontFamily.GenericSerif, 30);

            Diagram diagram = DiagramDatabase.GetInstance().GetDiagramByID(this.diagramIDs[this.index]);

            Util.GraphicsQuality printQuality = BraroBexProperties.GetInstance().GetPrintQuality();
            Util.InitialiseDraftGraphics(e.Graphics, printQuality);

            this.StoreSelection(diagram);
            diagram.ResetAllStates();
            DiagramComposer diagramComposer = new DiagramComposer(diagram);

            int noOfPages = 1;

            // Non-uniform scaling stretches the diagram to fill the margin box. The translations
            // are prepended to the scale, so they are in diagram units: the diagram's top-left is
            // first moved to the origin, then the margin offset is divided by the ratios so it
            // lands at the margin after scaling.
            if (printDocumentMode == PrintDocumentMode.FitToPage) {
                float diagramLeft = diagram.GetRectangle().Left;
                float diagramTop = diagram.GetRectangle().Top;
                float widthRatio, heightRatio;
                this.GetScaleRatio(diagram, e, out widthRatio, out heightRatio);
                e.Graphics.ScaleTransform(widthRatio, heightRatio);
                e.Graphics.TranslateTransform(diagramLeft * -1.0f, diagramTop * -1.0f);
                e.Graphics.TranslateTransform(left / widthRatio, top / heightRatio);

                diagramComposer.Draw(e.Graphics, new DiagramPanel());
            } else if (printDocumentMode == PrintDocumentMode.FitToPageKeepAspectRatio) {
                int diagramLeft = diagram.GetRectangle().Left;
                int diagramTop = diagram.GetRectangle().Top;
                float widthRatio, heightRatio;
                this.GetScaleRatio(diagram, e, out widthRatio, out heightRatio);
                float aspectRatio = widthRatio < heightRatio ? widthRatio : heightRatio;
                e.Graphics.ScaleTransform(aspectRatio, aspectRatio);

                if (widthRatio < heightRatio) {
                    float offset = (height / aspectRatio- diagram.GetRectangle().Height) / 2.0f;
                    e.Graphics.TranslateTransform(diagramLeft * -1.0f, diagramTop * -1.0f + offset);
                } else {
                    float offset = (width / aspectRatio - diagram.GetRectangle().Width) / 2.0f;
                    e.Graphics.TranslateTransform(diagramLeft * -1.0f + offset, diagramTop * -1.0f);
                }
                e.Graphics.TranslateTransform(left / aspectRatio, top / aspectRatio);

                diagramComposer.Draw(e.Graphics, new DiagramPanel());
            } else if (printDocumentMode == PrintDocumentMode.ActualSize) {
                int noOfHorizontalPages=0, noOfVerticalPages=0;
                noOfPages = this.GetNoOfPages(diagram, e, out noOfHorizontalPages, out noOfVerticalPages);
                e.Graphics.ScaleTransform(1.0f, 1.0f);

                if (noOfHorizontalPages > 0) {
                    // Tiles run row by row. With 3 tiles across, pageIndex 4 is column 1, row 1,
                    // and the translation below shifts the diagram left by one margin width and up
                    // by one margin height so that tile falls in the margin box.
                    this.pageXIndex = this.pageIndex % noOfHorizontalPages;
                    this.pageYIndex = this.pageIndex / noOfHorizontalPages;
                }
                
                e.Graphics.TranslateTransform(left + -1.0f* width * this.pageXIndex, top + -1.0f * height * this.pageYIndex);
                diagramComposer.Draw(e.Graphics, new DiagramPanel());
            }

            // After the last page of a diagram the page counters reset and index moves on;
            // HasMorePages stays true while pages or diagrams remain.
            this.pageIndex += 1;
            if (this.pageIndex >= noOfPages) {
                this.index += 1;
                this.pageIndex = 0;
                this.pageXIndex = 0;
                this.pageYIndex = 0;

                if (this.index >= this.diagramIDs.Count) {
                    e.HasMorePages = false;
                } else {
                    e.HasMorePages = true;
                }
            } else {
                e.HasMorePages = true;
            }

            Rectangle rect = new Rectangle((int)left, (int)top, (int)width, (int)height);

            // The transform is reset so the footer is placed in page coordinates, at the top right
            // of the margin box. Its page number is taken from pageIndex after the update above.
            e.Graphics.ResetTransform();
            Rectangle boundsRelativeToThePage = new Rectangle(e.PageBounds.Location, e.PageBounds.Size);
            font = BraroBexProperties.GetInstance().GetFont();
            string footerText = diagram.GetName() + " page:" + (this.pageIndex + 1).ToString();
            // Without a valid key the footer shows a fixed notice instead of the diagram name and
            // page.
            if (!BraroBexProperties.GetInstance().HasValidKey()) {
                footerText = "BraroBex Community\r\nNon Commercial Use";
            }
            int noOfCharactersInTextForSize;
            int noOfLinesForSize;
            Size size = Util.GetTextSizeWithWidth(footerText, rect.Size, FontStyle.Regular, font, false, out noOfCharactersInTextForSize, out noOfLinesForSize);
            Rectangle position = Util.GetAlignedPosition(rect, size, Util.VerticalAlignment.Top, Util.HorizontalAlignment.Right);
            
            e.Graphics.DrawString(footerText, font, Brushes.Black, position, Util.GetDrawStringFormat());
            this.RestoreSelection(diagram);

            base.OnPrintPage(e);

        }

        private void PrintDiagram(object sender, PrintPageEventArgs e) {
            

        }

        public void SetDiagrams(List<uint> diagramIDs) {
            this.diagramIDs = diagramIDs;
        }

        public PrintDocumentMode GetPrintDocumentMode() {
            return this.printDocumentMode;
        }

        /// <summary>
        /// Clears the current list object in place. When that list came from the caller through the
        /// constructor or SetDiagrams(List), the caller's list is emptied too.
        /// </summary>
        internal void SetDiagrams(uint diagramID) {
            this.diagramIDs.Clear();
            this.diagramIDs.Add(diagramID);
        }
    }
}

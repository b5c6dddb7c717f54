/*
 * Builds class diagrams through an editor's tools, then checks what DiagramExporter,
 * MultipleDiagramExporter and DiagramPrintDocument draw from them. The two dialog classes are
 * driven through their private load, export and prepare members by reflection, without showing
 * them. PagePrinter calls the print document's protected hooks directly, so pages are rendered
 * into a bitmap with no printer. Drawings are checked by counting non-white or dark pixels in
 * regions, not by comparing whole images. Temporary files and folders get unique names and are
 * deleted in finally blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Diagrams;
using BraroBex.BraroBex.Editors;
using BraroBex.BraroBex.ModelElements;
using BraroBex.BraroBex.Tools;
using BraroBex.UI;
using Xunit;

namespace BraroBex.Tests
{
    // A diagram drawn into image files, the several-diagrams export and one print page.
    public class DrawingTests
    {
        /// <summary>
        /// Exposes DiagramPrintDocument's protected print hooks so a test can print into any
        /// Graphics.
        /// </summary>
        private class PagePrinter : DiagramPrintDocument
        {
            public PagePrinter(uint id) : base(id) { }

            /// <summary>
            /// OnBeginPrint runs only before the first page, so its setup happens once and
            /// PrintNextPage continues from the page the document reached.
            /// </summary>
            public PrintPageEventArgs PrintFirstPage(Graphics g, Rectangle marginBounds, Rectangle pageBounds)
            {
                // No page settings are passed; only the graphics and the two rectangles are given
                // to the document.
                PrintPageEventArgs e = new PrintPageEventArgs(g, marginBounds, pageBounds, null);
                OnBeginPrint(new PrintEventArgs());
                OnPrintPage(e);
                return e;
            }

            public PrintPageEventArgs PrintNextPage(Graphics g, Rectangle marginBounds, Rectangle pageBounds)
            {
                PrintPageEventArgs e = new PrintPageEventArgs(g, marginBounds, pageBounds, null);
                OnPrintPage(e);
                return e;
            }
        }

        /// <summary>
        /// Equal down and up points make a plain click that places a shape; different points make a
        /// drag that draws a link between the shapes under them.
        /// </summary>
        private static void Click(Editor editor, Tool.Type tool, Point down, Point up)
        {
            editor.SetTool(tool);
            editor.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, down.X, down.Y, 0));
            editor.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, up.X, up.Y, 0));
            editor.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, up.X, up.Y, 0));
            editor.SetTool(Tool.Type.Select);
        }

        // A class diagram with three classes and a note, joined by links of five kinds, placed through its editor's tools.
        private static Diagram MakeClassDiagram(string name)
        {
            // A new application each call; MakeClassDiagram is called several times in one test,
            // and each call clears what the last one built.
            BraroBexApplication application = new BraroBexApplication();
            application.Clear();
            CommandManager.GetIntance().ClearHistory();
            ModelManager modelManager = new ModelManager(application);
            modelManager.AddPackageChangeHandler(delegate { });
            Package package = application.GetCurrentPackage();
            string diagramName = modelManager.AddDiagram(package, global::BraroBex.BraroBex.Diagrams.Type.ClassDiagram);
            Diagram diagram = package.FindDiagram(diagramName);
            // The diagram is made current before an editor is created for it.
            application.SetCurrentDiagram(diagram);
            Editor editor = EditorFactory.GetFactory().Create(diagram, application);

            // One point per quarter of the drawing: two boxes in the top row, a class and the note
            // in the bottom row.
            Point a = new Point(40, 40), b = new Point(340, 40), c = new Point(40, 260), note = new Point(340, 260);
            Click(editor, Tool.Type.Class, a, a);
            Click(editor, Tool.Type.Class, b, b);
            Click(editor, Tool.Type.Class, c, c);
            Click(editor, Tool.Type.Note, note, note);
            // Each point lies 20 pixels inside its box's corner, so the link tools start and end
            // on the boxes.
            Point inA = new Point(a.X + 20, a.Y + 20), inB = new Point(b.X + 20, b.Y + 20), inC = new Point(c.X + 20, c.Y + 20), inNote = new Point(note.X + 20, note.Y + 20);
            Click(editor, Tool.Type.Association, inA, inB);
            Click(editor, Tool.Type.Generalization, inC, inA);
            Click(editor, Tool.Type.Realization, inC, inB);
            Click(editor, Tool.Type.Dependency, inB, inC);
            Click(editor, Tool.Type.NoteAnchor, inNote, inB);
            // The frame is a location as well, so it is left out: 3 classes and 1 note make 4.
            Assert.Equal(4, diagram.GetLocations().Count(location => !(location is LocationFrame)));
            // One link of each of the five tools used.
            Assert.Equal(5, diagram.GetLinks().Count);

            // The name is set last; the tests pick it to find the diagram in lists and file names.
            diagram.SetNameNoCheck(name);
            return diagram;
        }

        private static int CountInkPixels(Bitmap bitmap, Rectangle area)
        {
            // Any pixel not exactly white counts as ink, antialiased edges included.
            int ink = 0;
            // Rectangle.Right and Bottom are one past the area, so the loops stop before them.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        ink++;
            return ink;
        }

        [Fact]
        public void ExportWritesAnImageOfTheDiagram()
        {
            // BMP, PNG and GIF take the same path (Bitmap.Save with the chosen format): one of them stands for all
            string suffix = "png";
            ImageFormat format = ImageFormat.Png;
            Diagram diagram = MakeClassDiagram("Export " + suffix);
            // A GUID in the name keeps runs apart; the file is removed in finally even if an
            // assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "brarobex-export-" + Guid.NewGuid() + "." + suffix);
            try
            {
                new DiagramExporter(diagram).Export(file, format);

                Rectangle rectangle = diagram.GetRectangle();
                using (Bitmap image = new Bitmap(file))
                {
                    Assert.Equal(format.Guid, image.RawFormat.Guid);
                    // The image is the diagram's rectangle grown by 4 pixels in each dimension, a
                    // 2-pixel border on every side.
                    Assert.Equal(new Size(rectangle.Width + 4, rectangle.Height + 4), image.Size);
                    // each quarter of the picture holds a filled class or note box
                    int w = image.Width / 2, h = image.Height / 2;
                    foreach (Rectangle quarter in new[] { new Rectangle(0, 0, w, h), new Rectangle(w, 0, w, h), new Rectangle(0, h, w, h), new Rectangle(w, h, w, h) })
                        Assert.True(CountInkPixels(image, quarter) > 1000, "blank quarter " + quarter);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CopyToClipboardPutsTheSelectionAsABitmap()
        {
            Diagram diagram = MakeClassDiagram("Clipboard");
            Location selected = diagram.GetLocations().First(location => !(location is LocationFrame));
            // Only the selection is exported to the clipboard, so one location is selected first.
            selected.Select();
            // The clipboard is cleared first, so ContainsImage can only be true because of this
            // export.
            Clipboard.Clear();
            new DiagramExporter(diagram).ExportToClipboard();

            // Mono's clipboard says it holds an image but gives none back, so its size is not checked here
            Assert.True(Clipboard.ContainsImage());
        }

        [Fact]
        public void MultipleExportNamesFilesAfterTheDiagramsWithInvalidCharactersReplaced()
        {
            Diagram diagram = MakeClassDiagram("Sales/Orders");
            string folder = Path.Combine(Path.GetTempPath(), "brarobex-multi-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            using (MultipleDiagramExporter exporter = new MultipleDiagramExporter())
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // The load handler fills the checklist with the diagrams' names; it runs here by
                // reflection because the dialog is never shown.
                typeof(MultipleDiagramExporter).GetMethod("MultipleDiagramExporter_Load", flags).Invoke(exporter, new object[] { null, EventArgs.Empty });
                CheckedListBox list = (CheckedListBox)typeof(MultipleDiagramExporter).GetField("checkedListBoxDiagrams", flags).GetValue(exporter);
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, (string)list.Items[i] == "Sales/Orders");

                // The private export method writes one file per ticked diagram into the folder in
                // the given format.
                typeof(MultipleDiagramExporter).GetMethod("exportDiagrams", flags).Invoke(exporter, new object[] { folder, ImageFormat.Png });
            }
            try
            {
                // The slash in the name becomes an underscore, and the file name ends in "_0000"
                // before the suffix.
                string expected = Path.Combine(folder, "Sales_Orders_0000.png");
                // Exactly one file: the unticked diagrams are not exported.
                Assert.Equal(new[] { expected }, Directory.GetFiles(folder));
                using (Bitmap image = new Bitmap(expected))
                    Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PrintPageDrawsTheDiagramAndCountsPagesByMode()
        {
            Diagram diagram = MakeClassDiagram("Print");
            // PrintPageEventArgs bounds are in hundredths of an inch, so this is an 8.5 by 11 inch
            // page with half-inch margins.
            Rectangle page = new Rectangle(0, 0, 850, 1100);
            Rectangle margins = new Rectangle(50, 50, 750, 1000);
            using (Bitmap bitmap = new Bitmap(page.Width, page.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                PagePrinter document = new PagePrinter(diagram.GetID());
                document.SetPrintDocumentMode(PrintDocumentMode.FitToPageKeepAspectRatio);
                PrintPageEventArgs e = document.PrintFirstPage(g, margins, page);

                // Fitted to the page, the whole diagram takes a single page.
                Assert.False(e.HasMorePages);
                Assert.True(CountInkPixels(bitmap, margins) > 500);
                // The top 40 rows lie above the 50-unit margin and must stay blank.
                Assert.Equal(0, CountInkPixels(bitmap, new Rectangle(0, 0, page.Width, 40)));
            }

            // at actual size a diagram wider and taller than the printable area takes several pages
            using (Bitmap bitmap = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // No mode is set, so the document's default applies; the 200 by 200 printable area
                // is smaller than the diagram, whose boxes start at 340.
                PagePrinter document = new PagePrinter(diagram.GetID());
                PrintPageEventArgs e = document.PrintFirstPage(g, new Rectangle(10, 10, 200, 200), new Rectangle(0, 0, 300, 300));
                Assert.True(e.HasMorePages);
            }

            // an empty diagram without its frame has nothing to measure and prints one blank page in each mode
            Diagram empty = DiagramFactory.GetFactory().Factory(new BraroBexApplication().GetCurrentPackage(), global::BraroBex.BraroBex.Diagrams.Type.ClassDiagram);
            // Without its frame the diagram has no location at all to give it a size.
            empty.SetFrameIsShowed(false);
            foreach (PrintDocumentMode mode in new[] { PrintDocumentMode.ActualSize, PrintDocumentMode.FitToPage, PrintDocumentMode.FitToPageKeepAspectRatio })
            {
                using (Bitmap bitmap = new Bitmap(300, 300))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    PagePrinter document = new PagePrinter(empty.GetID());
                    document.SetPrintDocumentMode(mode);
                    Assert.False(document.PrintFirstPage(g, new Rectangle(10, 10, 200, 200), new Rectangle(0, 0, 300, 300)).HasMorePages);
                }
            }
        }

        [Fact]
        public void PrintSeveralPrintsOnePagePerTickedDiagram()
        {
            Diagram orders = MakeClassDiagram("Orders");
            Package package = new BraroBexApplication().GetCurrentPackage();
            DiagramFactory.GetFactory().Factory(package, global::BraroBex.BraroBex.Diagrams.Type.UseCaseDiagram).SetNameNoCheck("Customers");
            DiagramFactory.GetFactory().Factory(package, global::BraroBex.BraroBex.Diagrams.Type.ClassDiagram).SetNameNoCheck("Unticked");
            PagePrinter document = new PagePrinter(orders.GetID());
            document.SetPrintDocumentMode(PrintDocumentMode.FitToPageKeepAspectRatio);
            using (MultipleDiagramPrinter printer = new MultipleDiagramPrinter(document))
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                CheckedListBox list = (CheckedListBox)typeof(MultipleDiagramPrinter).GetField("checkedListBoxDiagrams", flags).GetValue(printer);
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, (string)list.Items[i] != "Unticked");
                // PrepareDocument hands the ticked diagrams to the print document given to the
                // printer's constructor.
                typeof(MultipleDiagramPrinter).GetMethod("PrepareDocument", flags).Invoke(printer, null);
            }

            Rectangle page = new Rectangle(0, 0, 850, 1100), margins = new Rectangle(50, 50, 750, 1000);
            // The first page counts as 1, and each next page printed adds one.
            int pages = 1;
            using (Bitmap bitmap = new Bitmap(page.Width, page.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The cap of 5 stops the loop if the document keeps reporting more pages.
                for (PrintPageEventArgs e = document.PrintFirstPage(g, margins, page); e.HasMorePages && pages < 5; pages++)
                    e = document.PrintNextPage(g, margins, page);
            }
            // Two pages, one for each ticked diagram, and none for "Unticked".
            Assert.Equal(2, pages);
        }

        [Fact]
        public void ExportDrawsTheVerticalNameOfATimingLifeline()
        {
            BraroBexApplication application = new BraroBexApplication();
            application.Clear();
            ModelManager modelManager = new ModelManager(application);
            modelManager.AddPackageChangeHandler(delegate { });
            Package package = application.GetCurrentPackage();
            Diagram diagram = package.FindDiagram(modelManager.AddDiagram(package, global::BraroBex.BraroBex.Diagrams.Type.TimingDiagram));
            application.SetCurrentDiagram(diagram);
            Editor editor = EditorFactory.GetFactory().Create(diagram, application);
            Click(editor, Tool.Type.TimingLifeline, new Point(60, 60), new Point(60, 60));
            Location lifeline = diagram.GetLocations().Single(location => location is LocationTimingLifeline);
            // The lifeline's text is set through its text setter, as typing a name does.
            global::BraroBex.BraroBex.Diagrams.TextSetters.TextSetterFactory.GetFactory().Factory(lifeline).SetText("Customer");

            string file = Path.Combine(Path.GetTempPath(), "brarobex-timing-" + Guid.NewGuid() + ".png");
            try
            {
                new DiagramExporter(diagram).Export(file, ImageFormat.Png);
                Rectangle area = lifeline.GetRectangle();
                // Diagram coordinates become image pixels by moving them to the diagram's origin
                // plus the 2-pixel border the export adds.
                area.Offset(2 - diagram.GetRectangle().X, 2 - diagram.GetRectangle().Y);
                int dark = 0;
                using (Bitmap image = new Bitmap(file))
                    for (int x = area.Left; x < area.Right; x++)
                        for (int y = area.Top; y < area.Bottom; y++)
                        {
                            Color color = image.GetPixel(x, y);
                            // A pixel counts as dark when all three channels are below 80, which
                            // keeps out the lifeline's lighter fills.
                            if (color.R < 80 && color.G < 80 && color.B < 80)
                                dark++;
                        }
                Assert.True(dark > 50, "no name drawn: " + dark);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

/*
 * Renders the diagram or its current selection into a bitmap and writes it to a file or to the
 * clipboard. Both exports store the selected locations and links first and restore them
 * afterwards. File export also resets all object states before drawing. The drawing is offset so
 * that the content's bounding rectangle sits inside the bitmap with a 2-pixel margin.
 */
using System.Collections.Generic;
using BraroBex.BraroBex.Commands;
using BraroBex.BraroBex.Diagrams;
using System.Drawing;
using System.Drawing.Imaging;

using BraroBex.BraroBex;
using BraroBex.BraroBex.Diagrams.Links;

namespace BraroBex.UI
{
	class DiagramExporter
	{
		Diagram diagram;
		List<Location> oldSelectedLocations;
		List<Link> oldSelectedLinks;

		public DiagramExporter(Diagram diagram)
		{
			this.diagram = diagram;
		}

		/// <summary>
		/// Keeps the lists returned by the diagram so RestoreSelection can compare against them
		/// later.
		/// </summary>
		private void StoreSelection()
		{
			oldSelectedLocations = diagram.GetSelectedLocations();
			oldSelectedLinks = diagram.GetSelectedLinks();
		}

		/// <summary>
		/// Reselects current objects whose ID matches a stored one; the nested loops cost the
		/// product of the two counts. The stored lists are then emptied.
		/// </summary>
		private void RestoreSelection()
		{
			foreach (Location newLocation in diagram.GetLocations())
			{
				foreach (Location oldLocation in oldSelectedLocations)
				{
					if (oldLocation.GetID() == newLocation.GetID())
					{
						newLocation.Select();
					}
				}
			}

			foreach (Link newLink in diagram.GetLinks())
			{
				foreach (Link oldLink in oldSelectedLinks)
				{
					if (oldLink.GetID() == newLink.GetID())
					{
						newLink.Select();
					}
				}
			}
			oldSelectedLinks = new List<Link>();
			oldSelectedLocations = new List<Location>();
		}

		public void Export(string fileName, ImageFormat format)
		{
			StoreSelection();
			diagram.ResetAllStates();

			Rectangle friendlyRectangle = diagram.GetRectangle();
			// A 2-pixel margin on each side: a rectangle at (10,20) sized 300x200 gives a 304x204
			// bitmap, and the translation by (-8,-18) puts its left edge at x=2.
			Size friendlySize = new Size(friendlyRectangle.Width + 4, friendlyRectangle.Height + 4);

			Bitmap tempBitmap = new Bitmap(friendlySize.Width, friendlySize.Height);
			Graphics tempGraphics = Graphics.FromImage(tempBitmap);

			Util.GraphicsQuality quality = BraroBexProperties.GetInstance().GetPrintQuality();

			Util.InitialiseDraftGraphics(tempGraphics, quality);
			tempGraphics.FillRectangle(Brushes.White, 0, 0, friendlySize.Width, friendlySize.Height);

			Font basicFont = new Font(FontFamily.GenericSerif, 8);
			DiagramComposer composer = new DiagramComposer(diagram);

			tempGraphics.TranslateTransform((friendlyRectangle.X - 2) * -1, (friendlyRectangle.Y - 2) * -1);
			composer.Draw(tempGraphics, new DiagramPanel());

			// The bitmap is tagged at 72 dpi before saving.
			tempBitmap.SetResolution(72, 72);
			tempBitmap.Save(fileName, format);

			RestoreSelection();
		}

		public void ExportToClipboard()
		{
			StoreSelection();

			// The clipboard image covers only the selection's bounding rectangle and is drawn with
			// DrawSelection.
			Rectangle friendlyRectangle = diagram.GetSelectionLocationLinkRectangle();
			Size friendlySize = new Size(friendlyRectangle.Width + 4, friendlyRectangle.Height + 4);

			Bitmap tempBitmap = new Bitmap(friendlySize.Width, friendlySize.Height);
			Graphics tempGraphics = Graphics.FromImage(tempBitmap);

			Util.GraphicsQuality quality = BraroBexProperties.GetInstance().GetPrintQuality();

			Util.InitialiseDraftGraphics(tempGraphics, quality);
			tempGraphics.FillRectangle(Brushes.White, 0, 0, friendlySize.Width, friendlySize.Height);

			Font basicFont = new Font(FontFamily.GenericSerif, 8);
			DiagramComposer composer = new DiagramComposer(diagram);

			tempGraphics.TranslateTransform((friendlyRectangle.X - 2) * -1, (friendlyRectangle.Y - 2) * -1);
			Util.GraphicsQuality print_quality = BraroBexProperties.GetInstance().GetPrintQuality();
			composer.DrawSelection(tempGraphics, new DiagramPanel());

			tempBitmap.SetResolution(72, 72);
			System.Windows.Forms.Clipboard.SetImage(tempBitmap);

			RestoreSelection();
		}
	}
}

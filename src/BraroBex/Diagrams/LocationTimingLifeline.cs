/*
 * Defines a fixed-size lifeline box for a timing diagram, drawn as background, whose name doubles
 * as its editable text. Hit testing covers only thin bands along the four edges plus the text
 * rectangle, so clicks inside the body pass through. The timeline is read from the first dependent
 * link: its points, scanned in list order, give the Y value at a given X, defaulting to the box
 * centre when there is no link.
 */
namespace BraroBex.BraroBex.Diagrams {
	using global::BraroBex.BraroBex;
	using global::BraroBex.BraroBex.Diagrams;
	using global::BraroBex.BraroBex.Diagrams.TextSetters;
	using System.ComponentModel;
	using System.Drawing;
	using System;
	using System.Collections.Generic;
	
	[Serializable]
	public class LocationTimingLifeline : Location {
		
		/// <summary>
		/// Width and height are used only to size the box at construction.
		/// </summary>
		private static readonly int WIDTH = 500;
		
		private static readonly int HEIGHT = 150;
		
		public static readonly int MARGIN = 20;

		/// <summary>
		/// Backing store shared by SetText/GetText and the Name property.
		/// </summary>
		private string text;
		
		public LocationTimingLifeline(Point point, uint id, Diagram diagram) : 
				base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram) {
			this.SetText("Object");
			this.SetEditingText("Object");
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

		/// <summary>
		/// A hit counts only when the link's GetHitLineNo reports a line number of 1 or more; only
		/// the first dependent link is consulted.
		/// </summary>
		bool IsHitTimeline(Point point) {
			List<uint> links = GetDependentLink();
			if (links != null && links.Count > 0) {
				Link link = GetDiagram().GetLinkByID(links[0]);
				int lines = link.GetHitLineNo(point);
				if (lines >= 1) {
					return true;
				}
			}

			return false;
		}

		public override bool ClickTest(Point point) {
			int x = GetRectangle().X;
			int y = GetRectangle().Y;
			int width = GetRectangle().Width;
			int height = GetRectangle().Height;
			bool contains = false;
			// Each band is 6 pixels thick, centred on an edge and 6 pixels longer than it; for a
			// box at (100,100) the top band spans x 97 to 602 and y 97 to 102, so a point such as
			// (300,200) hits only if it lies in the text rectangle.
			Rectangle topHandle = new Rectangle(x - 3, y - 3, width + 6, 6);
			Rectangle bottomHandle = new Rectangle(x - 3, y + height - 3, width + 6, 6);
			Rectangle leftHandle = new Rectangle(x - 3, y - 3, 6, height + 6);
			Rectangle rightHandle = new Rectangle(x + width - 3, y - 3, 6, height + 6);
			if (topHandle.Contains(point)) {
				contains = true;
			}
			if (bottomHandle.Contains(point)) {
				contains = true;
			}
			if (leftHandle.Contains(point)) {
				contains = true;
			}
			if (rightHandle.Contains(point)) {
				contains = true;
			}
		
			TextSetter textSetter = TextSetterFactory.GetFactory().Factory((Location) this);
            if (textSetter.GetTextRectangle().Contains(point))
            {
                contains = true;
            }

			return contains;
		
		}
		
		/// <summary>
		/// Uses the same edge bands and text rectangle as ClickTest, so a selection rectangle lying
		/// wholly inside the body does not select the lifeline.
		/// </summary>
		public override bool IntersectsWith(Rectangle rectangle) {
			int x = GetRectangle().X;
			int y = GetRectangle().Y;
			int width = GetRectangle().Width;
			int height = GetRectangle().Height;			
			Rectangle topHandle = new Rectangle(x - 3, y - 3, width + 6, 6);
			Rectangle bottomHandle = new Rectangle(x - 3, y + height - 3, width + 6, 6);
			Rectangle leftHandle = new Rectangle(x - 3, y - 3, 6, height + 6);
			Rectangle rightHandle = new Rectangle(x + width - 3, y - 3, 6, height + 6);
			if (topHandle.IntersectsWith(rectangle)) {
				return true;
			}
			if (bottomHandle.IntersectsWith(rectangle)) {
				return true;
			}
			if (leftHandle.IntersectsWith(rectangle)) {
				return true;
			}
			if (rightHandle.IntersectsWith(rectangle)) {
				return true;
			}	
			TextSetter textSetter = TextSetterFactory.GetFactory().Factory((Location) this);
			if (textSetter.GetTextRectangle().IntersectsWith(rectangle)) {
				return true;
			}
			return false;
		}
		
		public override string GetTypeName() {
			return ("Lifeline");
		}
		
		public override bool IsBackground() {
			return true;
		}
		
		/// <summary>
		/// Stops at the first point whose X is at or past x and returns 2 only when that X equals x
		/// exactly; with point X values 0, 100, 100, 200, x = 100 gives 2 and x = 150 gives 1.
		/// </summary>
		public int GetNoOfPointsTimelineYAt(int x) {
			List<uint> links = GetDependentLink();
			if (links.Count >= 1) {
				List<LinkPoint> points = GetDiagram().GetLinkByID(links[0]).GetLinkPoints();
				for (int i = 0; i < points.Count;++i) {
					int lx = points[i].GetPoint().X;
					if (lx == x) {
						return 2;
					} else if (lx > x) {
						return 1;
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// Returns the Y of the index-th point, counting from 0, whose X equals x; with points
		/// (100,40) and (100,90), index 0 gives 40, index 1 gives 90 and index 2 falls back to the
		/// centre Y.
		/// </summary>
		public int GetTimelineYAt(int index, int x) {
			int y = GetCentre().Y;
			List<uint> links = GetDependentLink();
			if (links.Count >= 1) {
				List<LinkPoint> points = GetDiagram().GetLinkByID(links[0]).GetLinkPoints();
				for (int i = 0; i < points.Count;++i) {
					int lx = points[i].GetPoint().X;
					int ly = points[i].GetPoint().Y;
					if (lx == x) {
						if (index == 0) {
							y = ly;
							break;
						} else {
							--index;
						}
					}
				}
			}
			return y;
		}
		
		/// <summary>
		/// Step lookup: keeps the Y of each point until one lies past x; with points (0,40),
		/// (100,90), (200,60), x = 150 gives 90, and x = -5 gives the centre Y.
		/// </summary>
		public int GetTimelineYAt(int x) {
			int y = GetCentre().Y;
			List<uint> links = GetDependentLink();
			if (links.Count >= 1) {
				List<LinkPoint> points = GetDiagram().GetLinkByID(links[0]).GetLinkPoints();
				for (int i = 0; i < points.Count;++i) {
					int lx = points[i].GetPoint().X;
					int ly = points[i].GetPoint().Y;
					if (lx > x) {
						break;
					}
					y = ly;
				}
			}
			return y;
		}
		
		/// <summary>
		/// Exposes the same text field to the property grid.
		/// </summary>
		[Category("Core")]
		[Browsable(true)]
		[Description("Name of object instance e.g instance or instance:class")]
		public string Name
        {
            get
            {
                return this.text;
            }
            set
            {
				this.text =  value;
            }
        }
	}
}

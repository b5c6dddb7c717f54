/*
 * Shows a package on a diagram as an editable location with its own text. The Name property reads
 * and writes that same text field directly, with no checks, so property-grid edits go straight to
 * it.
 */
using System;
using System.Drawing;
using BraroBex.BraroBex.ModelElements;

namespace BraroBex.BraroBex.Diagrams
{	
	[Serializable()]
	public class LocationPackage: Location
	{					
		private String text;
		
		/// <summary>
		/// Starts as a 150 by 62 rectangle at the given point, with both the shown text and the
		/// editing text set to "Package".
		/// </summary>
		public LocationPackage(Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, 150, 62), id, diagram)
		{			
			SetText("Package");
			SetEditingText("Package");			
		}
		
		public void SetText(String text)
		{		
			this.text = text;
		}
		public String GetText()
		{		
			return text;
		}

		public override bool IsEditable()
		{			
			return true;
		}
		public override String GetTypeName()
		{			
			return "Package";
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("Core"), System.ComponentModel.Description("Name of package")]
		public String Name
		{
			get
			{				
				return this.text;
			}
			set
			{
				text = value;
			}
		}
	}
}

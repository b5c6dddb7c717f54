/*
 * Defines a diagram location holding duration constraint text, starting as a 60 by 40 box at the
 * given point. SetText, GetText and the DurationConstraint property all share one field.
 */
namespace BraroBex.BraroBex.Diagrams
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel;
	using global::BraroBex.BraroBex.ModelElements;
	using global::BraroBex.BraroBex.Component;
	
	[Serializable]
	public class LocationDurationConstraint : Location
	{
		private string text;
		
		public LocationDurationConstraint(Point point, uint id, Diagram diagram)
			: base(new Rectangle(point.X, point.Y, 60, 40), id, diagram)
		{
			SetText("{t = 1}");
			SetEditingText("{t = 1}");
			// Inflate with -30 shrinks the inherited minimum rectangle by 30 on each side, so its
			// width drops by 60 while its height stays.
			minimumRectangle.Inflate(-30, 0);
		}
		
		public void SetText(string text)
		{
			this.text = text;
		}
		
		public string GetText()
		{
			return text;
		}
		
		public override bool IsEditable()
		{
			return true;
		}
		
		public override string GetTypeName()
		{
			return "Duration Constraint";
		}
		
		// for the Property Grid
		
		[
		Category("Core"),
		Browsable(true),
		Description("The duration constraint e.g. {t<=5}")
		]
		public string DurationConstraint {
			get {
				return text;
			}
			set {
				text = value;
			}
		}
	}
}

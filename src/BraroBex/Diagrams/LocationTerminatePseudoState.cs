/*
 * Defines the state-chart terminate marker, a location built as a 24x24 square whose top-left
 * corner sits at the given point.
 */
namespace BraroBex.BraroBex.Diagrams
{
	using System;
	using System.Drawing;
	using global::BraroBex.BraroBex.ModelElements;
	using global::BraroBex.BraroBex.Diagrams;

	/// <summary>
	/// Description	: Terminate State For State Chart
	/// </summary>
	
	[Serializable()]
	public class LocationTerminatePseudoState : Location
	{
		private static readonly int WIDTH = 24;
		private static readonly int HEIGHT = 24;
		
		public LocationTerminatePseudoState(System.Drawing.Point point, uint id, Diagram diagram) : base(new Rectangle(point.X, point.Y, WIDTH, HEIGHT), id, diagram)
		{
		}
		
		public override string GetTypeName()
		{
			return "Terminate Pseudo State";
		}
		
		/// <summary>
		/// Builds the copy through the constructor, then FillLocationFields overwrites every base
		/// field, so the current size, state and link IDs carry over instead of the default 24x24.
		/// </summary>
		public override Location Clone()
		{
			LocationTerminatePseudoState location = new LocationTerminatePseudoState(new Point(GetRectangle().X, GetRectangle().Y), GetID(), GetDiagram());
			FillLocationFields(location);
			return location;
		}
	}
}

/*
 * Defines the shallow history pseudo state: a fixed 24 by 24 shape that keeps its aspect ratio
 * when resized. It adds no text.
 */
using System;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class LocationShallowHistoryPseudoState:Location
	{
		private static readonly int WIDTH = 24;
		private static readonly int HEIGHT = 24;

		public LocationShallowHistoryPseudoState(Point point, uint id, Diagram diagram)
			:base(new Rectangle(point.X, point.Y, LocationShallowHistoryPseudoState.WIDTH,
				LocationShallowHistoryPseudoState.HEIGHT), id, diagram)
		{
		}

		/// <summary>
		/// Returning true makes a resize of this shape keep its aspect ratio.
		/// </summary>
		protected override bool IsFixedAspectRatio()
		{
			return true;
		}


		public override string GetTypeName()
		{
			return ("Shallow History Pseudo State");
		}

	}
}

namespace BraroBex.BraroBex.Diagrams
{
	/// <summary>
	/// Locator names the handle numbers that Location.GetHitHandle returns (1 to 8 for the handles).
	/// </summary>
	public class Locator
	{
		/// <summary>
		/// Zero means no handle was hit.
		/// </summary>
		public const int NONE = 0;
	}
}

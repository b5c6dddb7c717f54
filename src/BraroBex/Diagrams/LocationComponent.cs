/*
 * Defines a component shape: a box of fixed initial size whose name lives in one string field.
 * SetText/GetText and the Name property, shown under "Core" in a property grid, all read and write
 * that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class LocationComponent:Location
	{
		private string text;

		/// <summary>
		/// Puts the top-left corner at the given point with a 170 by 62 size and starts both the
		/// name and the editing text as "Component".
		/// </summary>
		public LocationComponent(Point point, uint id, Diagram diagram)
			:base(new Rectangle (point.X, point.Y,  170, 62), id, diagram)
		{
			SetText("Component");
			SetEditingText("Component");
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
			return(true);
		}

		public override string GetTypeName()
		{
			return ("Component");
		}

		[Browsable(true)]
		[Category("Core")]
		[Description("Name of component")]
		public string Name 
		{ 
			get {  return text; } 
			set 
			{ 
				text = value;
			} 
		}
	}
}

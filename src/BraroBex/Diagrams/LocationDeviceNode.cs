/*
 * Defines a device node shape: a 200 by 80 box whose name is kept in one string field.
 * SetText/GetText and the Name property, listed under "Core" in a property grid, share that field.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class LocationDeviceNode:Location
	{
		/// <summary>
		/// The initial size of every device node. It is read only by the constructor.
		/// </summary>
		private static readonly int WIDTH = 200;
		private static readonly int HEIGHT = 80;
		private string text;

		public LocationDeviceNode(Point point, uint id, Diagram diagram)
			: base(new Rectangle(point.X, point.Y, LocationDeviceNode.WIDTH, LocationDeviceNode.HEIGHT), id, diagram)
		{
			SetText("Device Node");
			// Gives the in-place editor the same starting text as the stored name, so an edit
			// opened right after creation shows "Device Node".
			SetEditingText("Device Node");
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
			return ("Device Node");
		}

		[Browsable(true)]
		[Category("Core")]
		[Description("Name of device e.g. windowsPC")]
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

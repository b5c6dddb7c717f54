/*
 * Holds a state's "do" activity for a property grid. The event name is always "do" and shown
 * read-only, while the activity text can be edited.
 */
using System;
using System.ComponentModel;

namespace BraroBex.BraroBex.Diagrams
{
	[Serializable]
	public class ReadOnlyActivity
	{
		protected string eventName;
		protected string activity;
		
		public ReadOnlyActivity(string action)
		{
			this.eventName = "do";
			this.activity = action;
		}

		/// <summary>
		/// Leaves the activity null, so ToString yields "do / ".
		/// </summary>
		public ReadOnlyActivity()
		{
			this.eventName = "do";
		}

		/// <summary>
		/// Copies only the activity. The event name of the copy is "do" again, whatever it was set
		/// to here.
		/// </summary>
		public ReadOnlyActivity Clone()
		{
			var temp = new ReadOnlyActivity(this.activity);
			return temp;
		}

		public override string ToString()
		{
			return("do / " + activity);
		}


		[Browsable(true)]
		[Category("Core")]
		[ReadOnly(true)]
		[Description("Events that occur")]
		public string Event 
		{ 
			get {  return eventName; } 
			set 
			{ 
				eventName = value;
			} 
		}


		[Browsable(true)]
		[Category("Core")]
		[Description("Actions that occur")]
		public string Activity 
		{ 
			get {  return activity; } 
			set 
			{ 
				activity = value;
			} 
		}
	}
}

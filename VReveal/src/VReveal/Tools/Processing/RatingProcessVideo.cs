using System;
using DraneNia.Processing;
using DraneNia.Tools;
using System.Windows.Forms;

namespace VReveal.Tools.Processing
{
	[Serializable]
	/// <summary>
	/// this class will rate all of the files it is given for better error correcting
	/// </summary>
	public class RatingProcessVideo : AbstractProcessVideo
	{
		/// <summary>
		/// This needs to be called after the app loads.
		/// </summary>
		/// <param name="target"></param>
		public RatingProcessVideo(Control target)
		{
			// Only the target control is stored here. The comment above requires that this runs
			// after the app has loaded.
			controlTarget = target;
		}
	}
}

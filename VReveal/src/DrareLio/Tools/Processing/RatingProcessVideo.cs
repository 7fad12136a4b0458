/*
 * Rating-specific processing object that only records the control it is given as controlTarget.
 */
using System;
using System.Windows.Forms;

using DraneNia.Processing;
using DrareLio.UsageTracking;

namespace DrareLio.Tools.Processing
{
	[Serializable()]
	public class RatingProcessVideo : AbstractProcessVideo
	{
		public RatingProcessVideo(Control target)
		{
			controlTarget = target;
		}
	}
}

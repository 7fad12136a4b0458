/*
 * Base for render jobs that keep their parent object and implement Render and Terminate.
 */
using System;

namespace DraneNia.Processing
{
	[Serializable()]
	public abstract class RenderVideoItem
	{
		public static string TimestampToString(double timestamp)
		{
			// Example: 3725.5 seconds gives 62 total minutes, 5 seconds and 50 hundredths,
			// formatted as "062:05.50".
			int hours = ((int)timestamp) / 3600;
			int minutes = (((int)timestamp) / 60) % 60 + hours * 60;
			int seconds = ((int)timestamp) % 60;
			int hundreds = ((int)(timestamp * 100)) % 100;
			return string.Format("{0:000}:{1:00}.{2:00}", minutes, seconds, hundreds);
		}

		protected AbstractProcessVideo _parent;

		public RenderVideoItem(AbstractProcessVideo parent)
		{
			_parent = parent;
		}

		public abstract void Terminate();
		public abstract void Render();
	}
}

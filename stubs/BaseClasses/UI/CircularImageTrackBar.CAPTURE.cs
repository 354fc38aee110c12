using System;

namespace Obvoto.BaseClasses.UI
{
	public partial class CircularImageTrackBar
	{
		// The value rounded to a whole step.
		public double RoundedValue
		{
			get { return Math.Round(Value); }
		}
	}
}

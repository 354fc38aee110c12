namespace Obvoto.BaseClasses.UI
{
	public partial class ImageButton
	{
		// The length and the number of steps of the blend between two images.
		public int BlendSpeedMs { get; set; } = 200;
		public int BlendNumSteps { get; set; } = 20;
	}
}

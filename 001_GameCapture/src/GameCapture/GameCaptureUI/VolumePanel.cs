namespace GameCapture.GameCaptureUI
{
	using System.Windows.Forms;

	/// <summary>
	/// The sidebar panel with the preview's volume; the control bar asks it to follow the capture
	/// state after each change. It can be used while the preview runs.
	/// </summary>
	public class VolumePanel : Panel
	{
		public void UpdateState()
		{
			this.Enabled = Game.CaptureStateManager.HasState(StateCapture.PreviewRunning);
		}
	}
}

// Stand-in for Obvoto.BaseClasses.ContentProtector.ContentProtector (the maker's framework library,
// not served): keeps HDCP-protected content out of recordings and streams. The application hands in
// how protection is switched and queried; while protection is on, capturing is not allowed.
namespace Obvoto.BaseClasses.ContentProtector
{
	public delegate bool StartStopProtectionDelegate(bool start);
	public delegate bool GetProtectionStatusDelegate();
	public delegate void ProtectionStartedDelegate();
	public delegate void ProtectionStoppedDelegate();

	public abstract class ContentProtector
	{
		public enum ShouldStopMessage
		{
			None,
			ProtectionFailed,
			ContentProtected
		}

		private readonly StartStopProtectionDelegate startStop;
		private readonly GetProtectionStatusDelegate getStatus;
		private readonly ProtectionStartedDelegate started;
		private readonly ProtectionStoppedDelegate stopped;
		private bool protectionOn;

		protected ContentProtector(StartStopProtectionDelegate startStop, GetProtectionStatusDelegate getStatus, ProtectionStartedDelegate started, ProtectionStoppedDelegate stopped)
		{
			this.startStop = startStop;
			this.getStatus = getStatus;
			this.started = started;
			this.stopped = stopped;
		}

		public bool CapturingAllowed
		{
			get { return !protectionOn; }
		}

		public void StartProtection()
		{
			if (protectionOn)
				return;
			sendToLog("Content protection: start");
			StopContentCapturingStreaming();
			if (startStop != null && !startStop(true))
			{
				ShowProblemProtectionFailed(ShouldStopMessage.ProtectionFailed);
				return;
			}
			protectionOn = true;
			started?.Invoke();
		}

		public void StopProtection()
		{
			if (!protectionOn)
				return;
			sendToLog("Content protection: stop");
			if (startStop != null)
				startStop(false);
			protectionOn = false;
			stopped?.Invoke();
		}

		/// <summary>
		/// The engine reports a change of the protection status: the input is queried again.
		/// </summary>
		protected void StatusChanged(int status)
		{
			QueryContentNeedsProtection();
		}

		protected void ProtectionActivatedAnswer(bool success, int monitor)
		{
			if (!success)
				ShowProblemProtectionFailed(ShouldStopMessage.ProtectionFailed);
		}

		protected void ProtectionDeactivatedAnswer(bool success, int monitor)
		{
		}

		public virtual void ShowProblemProtectionFailed(ShouldStopMessage problem)
		{
		}

		public virtual void sendToLog(string text)
		{
			Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Info, text);
		}

		public virtual void StopContentCapturingStreaming()
		{
		}

		public virtual void QueryContentNeedsProtection()
		{
		}
	}
}

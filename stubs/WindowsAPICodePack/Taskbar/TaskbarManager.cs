// Stand-in for Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager (WindowsAPICodePack, not served):
// the Windows 7 taskbar (overlay icon, progress, thumbnail clip) is a shell COM interface that is not
// stood in for. The stand-in reports the platform as unsupported, so callers skip it; its members
// do nothing.
using System;
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
	public enum TaskbarProgressBarState
	{
		NoProgress = 0,
		Indeterminate = 0x1,
		Normal = 0x2,
		Error = 0x4,
		Paused = 0x8
	}

	public class TaskbarManager
	{
		private static readonly TaskbarManager instance = new TaskbarManager();
		private readonly TabbedThumbnailManager tabbedThumbnail = new TabbedThumbnailManager();

		private TaskbarManager()
		{
		}

		public static bool IsPlatformSupported
		{
			get { return false; }
		}

		public static TaskbarManager Instance
		{
			get { return instance; }
		}

		public TabbedThumbnailManager TabbedThumbnail
		{
			get { return tabbedThumbnail; }
		}

		public void SetOverlayIcon(IntPtr windowHandle, Icon icon, string accessibilityText)
		{
		}

		public void SetProgressValue(int currentValue, int maximumValue)
		{
		}

		public void SetProgressState(TaskbarProgressBarState state)
		{
		}
	}

	public class TabbedThumbnailManager
	{
		public void SetThumbnailClip(IntPtr windowHandle, Rectangle? clippingRectangle)
		{
		}
	}
}

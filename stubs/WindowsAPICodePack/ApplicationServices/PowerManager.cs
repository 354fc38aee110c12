// Stand-in for Microsoft.WindowsAPICodePack.ApplicationServices.PowerManager (WindowsAPICodePack, not
// served): asks the system to stay awake. Only Windows has that call; elsewhere it does nothing.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
	[Flags]
	public enum ExecutionStates : uint
	{
		None = 0,
		SystemRequired = 0x1,
		DisplayRequired = 0x2,
		AwayModeRequired = 0x40,
		Continuous = 0x80000000
	}

	public static class PowerManager
	{
		[DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
		private static extern ExecutionStates NativeSetThreadExecutionState(ExecutionStates states);

		public static void SetThreadExecutionState(ExecutionStates executionStateOptions)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				NativeSetThreadExecutionState(executionStateOptions);
		}
	}
}

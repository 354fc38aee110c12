/*
 * Calls the settings window's private update check on its UI thread in the shared running app, and
 * expects it to report no update and to open no window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SoldaTo;
using Xunit;

namespace Tests.SoldaTo
{
	[Collection("SoldaToApp")]
	public class UpdateCheckTests
	{
		readonly SoldaToApp app;

		public UpdateCheckTests(SoldaToApp app)
		{
			this.app = app;
		}

		// The update timer's check: the update server cannot be reached from here, which is no error to show.
		[Fact]
		public void AutomaticCheckFindsNoUpdateAndShowsNoError()
		{
			MethodInfo check = typeof(FormMain).GetMethod("CheckForUpdates", BindingFlags.Instance | BindingFlags.NonPublic);
			IAsyncResult checking = app.Form.BeginInvoke((Func<bool>)(() => (bool)check.Invoke(app.Form, new object[] { false, false, true, false })));
			// A message box would keep CheckForUpdates from returning, so after five seconds any
			// modal window is closed through Invoke, which the box's own message loop still
			// serves, and the test fails.
			bool quiet = checking.AsyncWaitHandle.WaitOne(5000);
			if (!quiet)
				app.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close()));
			Assert.True(quiet, "an update error was shown");
			Assert.False((bool)app.Form.EndInvoke(checking));
		}
	}
}

using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obvoto.BaseClasses.UI;
using SoldaTo;
using Xunit;

namespace Tests.SoldaTo
{
	/// <summary>
	/// Runs the tray app in this process through Program.Main, on its own UI thread, for the tests of
	/// the settings window.
	/// </summary>
	public sealed class SoldaToApp : IDisposable
	{
		static readonly Type ProgramType = typeof(FormMain).Assembly.GetType("SoldaTo.Program");
		readonly Thread uiThread;

		public SoldaToApp()
		{
			// a first start, without stored settings
			string settingsFile, logFile;
			new SettingsContainer().GetSettingsPath(out settingsFile, out logFile);
			System.IO.File.Delete(settingsFile);
			// run as the entry assembly, as Main expects
			string directory = Environment.CurrentDirectory;
			uiThread = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(FormMain).Assembly.Location, new[] { SoldaToGlobals.COMMAND_LINE_ARG_ALLOW_MULTIPLE_INSTANCES }));
			uiThread.SetApartmentState(ApartmentState.STA);
			uiThread.Start();
			// ready once the device lists are enumerated and the controls are filled
			WaitFor(() => Tray != null && Tray.FormMain != null && Tray.FormMain.IsHandleCreated && Ui(() => Field<System.Collections.Generic.List<SoldaToApi.EVAD_AUDIO_ENDPOINT>>("audioOutputs").Count > 0 && Field<ScrollablePanel>("scrollablePanelModes").Enabled && !Field<bool>("updatingUI")), 30);
			Environment.CurrentDirectory = directory;
		}

		public TrayApp Tray => (TrayApp)ProgramType.GetProperty("TrayApp").GetValue(null);
		public SettingsContainer Settings => (SettingsContainer)ProgramType.GetProperty("Settings").GetValue(null);
		public FormMain Form => Tray.FormMain;

		public T Ui<T>(Func<T> action) => (T)Form.Invoke(action);
		public void Ui(Action action) => Form.Invoke(action);

		public T Field<T>(string name) => (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

		public void Call(string method, params object[] args)
		{
			Ui(() => typeof(FormMain).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).First(x => x.Name == method && x.GetParameters().Length == args.Length).Invoke(Form, args));
		}

		/// <summary>
		/// Clicks the tile of a mode, as the user does.
		/// </summary>
		public void ClickMode(Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode mode)
		{
			Ui(() =>
			{
				UserControl_ModeEntry entry = Field<ScrollablePanel>("scrollablePanelModes").Items.Cast<UserControl_ModeEntry>().First(x => x.ModeDescription.Mode == mode);
				typeof(SelectableUserControl).GetMethod("ControlClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(entry, new object[] { entry, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
			});
		}

		/// <summary>
		/// Chooses the entry of a device list with the given name.
		/// </summary>
		public SoldaToApi.EVAD_AUDIO_ENDPOINT Choose(string comboBox, string inputName)
		{
			return Ui(() =>
			{
				ImageComboBox combo = Field<ImageComboBox>(comboBox);
				SoldaToApi.EVAD_AUDIO_ENDPOINT item = combo.Items.Cast<SoldaToApi.EVAD_AUDIO_ENDPOINT>().First(x => x.InputName == inputName && x.ListName == inputName);
				combo.SelectedItem = item;
				return item;
			});
		}

		/// <summary>
		/// Answers the next message box with the button of the given text.
		/// </summary>
		public void AnswerMessageBox(string button)
		{
			Ui(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					Button answer = Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(f => Controls(f)).OfType<Button>().FirstOrDefault(b => b.Text == button);
					if (answer != null)
					{
						timer.Dispose();
						answer.PerformClick();
					}
				};
				timer.Start();
			});
		}

		static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		public static void WaitFor(Func<bool> condition, int seconds = 10)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Thread.Sleep(50);
			}
		}

		public void Dispose()
		{
			Ui(() => Tray.Close());
			uiThread.Join(30000);
		}
	}

	[CollectionDefinition("SoldaToApp")]
	public class SoldaToAppCollection : ICollectionFixture<SoldaToApp>
	{
	}
}

/*
 * Exercises the tray menu of a TrayApp running in this process, finding menu items by their text
 * and clicking them. The NotifyIcon is read through reflection from the private field
 * m_cNotifyIcon. One TrayApp serves every test in the fixture and is disposed at teardown, so the
 * tests share its state. The About and Exit tests drive WinForms timers, which tick inside the
 * dialog's or Application.Run's message loop.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace VMAudioFixTray.Tests
{
	/// <summary>
	/// Clicks the tray menu of a TrayApp started in this process, with the ntdll stand-in.
	/// </summary>
	[TestFixture]
	public class TrayMenuTests
	{
		private TrayApp m_cTrayApp;
		private NotifyIcon m_cNotifyIcon;

		[TestFixtureSetUp]
		public void Initialize()
		{
			this.m_cTrayApp = new TrayApp();
			this.m_cTrayApp.Initialize();
			this.m_cNotifyIcon = (NotifyIcon)typeof(TrayApp).GetField("m_cNotifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.m_cTrayApp);
		}

		[TestFixtureTearDown]
		public void Dispose()
		{
			this.m_cTrayApp.Dispose();
		}

		private void Click(string zText)
		{
			// Single throws unless exactly one item has this text, so a renamed or duplicated
			// entry fails here.
			this.m_cNotifyIcon.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(cItem => cItem.Text == zText).PerformClick();
		}

		private static frmAbout[] OpenAboutForms()
		{
			return Application.OpenForms.OfType<frmAbout>().ToArray();
		}

		/// <summary>
		/// Clicks About; once the dialog is open, clicks it again, then reads the labels and
		/// closes the open About dialogs with their Close buttons.
		/// </summary>
		private string[] ShowAbout(out int iOpenForms)
		{
			// The labels stay null until the closer's first tick, so null means no About dialog
			// was seen.
			string[] zLabels = null;
			int iOpen = 0;
			// On its first tick the closer records the open-dialog count and reads the labels from
			// the first dialog. Each tick then closes the newest dialog.
			Timer cCloser = new Timer() { Interval = 200 };
			cCloser.Tick += delegate
			{
				frmAbout[] cForms = OpenAboutForms();
				if (zLabels == null)
				{
					iOpen = cForms.Length;
					zLabels = new string[] { "labelTitle", "labelDescription", "labelVersion", "labelCopyright", "labelMode", "labelStatus" }.Select(zName => cForms[0].Controls[zName].Text).ToArray();
				}
				// Only the newest dialog takes input.
				if (cForms.Length > 0)
				{
					((Button)cForms[cForms.Length - 1].Controls["buttonClose"]).PerformClick();
				}
			};
			Timer cOpener = new Timer() { Interval = 200 };
			// Once the first dialog is seen, the opener hands over to the closer and clicks About
			// again. The test expects that second click to add no dialog.
			cOpener.Tick += delegate
			{
				if (OpenAboutForms().Length > 0)
				{
					cOpener.Stop();
					cCloser.Start();
					this.Click("About VMAudioFixTray");
				}
			};
			cOpener.Start();
			// This call returns only after the dialogs close, because the timers must tick during
			// it for labels to be read.
			this.Click("About VMAudioFixTray");
			cOpener.Dispose();
			cCloser.Dispose();
			iOpenForms = iOpen;
			return zLabels;
		}

		[Test]
		public void About_ShowsAssemblyAndTimerValues_OnceAtATime_AndAgainAfterClose()
		{
			Assembly cAssembly = typeof(TrayApp).Assembly;
			Version cVersion = cAssembly.GetName().Version;
			int iOpenForms;
			string[] zLabels = this.ShowAbout(out iOpenForms);
			Assert.AreEqual(1, iOpenForms);
			Assert.AreEqual(new string[]
			{
				cAssembly.GetCustomAttribute<AssemblyTitleAttribute>().Title,
				cAssembly.GetCustomAttribute<AssemblyDescriptionAttribute>().Description,
				"Version " + cVersion.Major + "." + cVersion.Minor + "   Build " + cVersion.Build + "." + cVersion.Revision,
				cAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright,
				"Mode:    Automatic,  set to 0.5",
				"Values:  Minimum 0.5,  Maximum 15.625,  Original 15.625"
			}, zLabels);
			// A second call checks that About opens again after the first dialog was closed.
			Assert.IsNotNull(this.ShowAbout(out iOpenForms), "About did not open again after Close");
		}

		[Test]
		public void Exit_EndsMessageLoop()
		{
			bool nTimedOut = false;
			// The Exit click fires once, 200 ms into Application.Run. The 10 s watchdog ends the
			// loop itself and flags a timeout if Exit did not end it.
			Timer cExit = new Timer() { Interval = 200 };
			cExit.Tick += delegate { cExit.Stop(); this.Click("Exit"); };
			Timer cWatchdog = new Timer() { Interval = 10000 };
			cWatchdog.Tick += delegate { nTimedOut = true; Application.ExitThread(); };
			cExit.Start();
			cWatchdog.Start();
			Application.Run();
			cWatchdog.Dispose();
			cExit.Dispose();
			Assert.IsFalse(nTimedOut, "Exit did not end Application.Run");
		}

		[Test]
		public void Hide_RemovesIcon()
		{
			// Visible is true after Initialize, so the two assertions show that the click changed
			// it.
			Assert.IsTrue(this.m_cNotifyIcon.Visible);
			this.Click("Hide tray icon");
			Assert.IsFalse(this.m_cNotifyIcon.Visible);
		}
	}
}

/*
 * Starts the built program as a separate Mono process for each argument string, then checks the
 * timer value it prints to stderr and whether a new window appears under trayer's panel. StartTray
 * must run first so that the panel exists. Run takes the panel's child count before launching,
 * treats any rise as docking, and waits for the count to drop back before returning.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using NUnit.Framework;

namespace VMAudioFixTray.Tests
{
	/// <summary>
	/// Starts the built VMAudioFixTray.exe under Mono as its users do, next to a system tray
	/// (trayer), and reads the request from the ntdll stand-in's line on stderr.
	/// </summary>
	[TestFixture]
	public class CommandlineTests
	{
		/// <summary>
		/// One trayer process is shared by every test in the fixture and killed in StopTray.
		/// </summary>
		private Process m_cTrayer;

		[TestFixtureSetUp]
		public void StartTray()
		{
			this.m_cTrayer = Process.Start(new ProcessStartInfo("trayer") { UseShellExecute = false });
			// Polls up to 100 times at 100 ms, about 10 s, until the panel reports a child window.
			for (int i = 0; i < 100 && this.CountTrayChildren() == 0; i++)
			{
				Thread.Sleep(100);
			}
		}

		[TestFixtureTearDown]
		public void StopTray()
		{
			this.m_cTrayer.Kill();
			this.m_cTrayer.WaitForExit();
		}

		/// <summary>
		/// Counts the lines of xwininfo output whose first non-blank text starts with 0x; output
		/// with no such lines gives 0.
		/// </summary>
		private int CountTrayChildren()
		{
			ProcessStartInfo cInfo = new ProcessStartInfo("xwininfo", "-name panel -children") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process cXwininfo = Process.Start(cInfo))
			{
				int iChildren = 0;
				foreach (string zLine in cXwininfo.StandardOutput.ReadToEnd().Split('\n'))
				{
					if (zLine.TrimStart().StartsWith("0x"))
					{
						iChildren++;
					}
				}
				cXwininfo.WaitForExit();
				return iChildren;
			}
		}

		/// <summary>
		/// Returns the resolution the program requested, and whether its icon docked in the tray.
		/// </summary>
		private string Run(string zArguments, out bool nDocked)
		{
			int iBefore = this.CountTrayChildren();
			string zExe = typeof(TrayApp).Assembly.Location;
			// The assembly path is quoted so that spaces in it survive; the arguments are appended
			// unquoted.
			ProcessStartInfo cInfo = new ProcessStartInfo("mono", "\"" + zExe + "\" " + zArguments) { UseShellExecute = false, RedirectStandardError = true };
			using (Process cChild = Process.Start(cInfo))
			{
				// Reads stderr on a pool thread so that the 30 s wait below can time out. It
				// returns the text after the 22-character prefix "NtSetTimerResolution: ", or null
				// if stderr ends first.
				Task<string> cRequest = Task.Run(() =>
				{
					string zLine;
					while ((zLine = cChild.StandardError.ReadLine()) != null)
					{
						if (zLine.StartsWith("NtSetTimerResolution: "))
						{
							return zLine.Substring(22);
						}
					}
					return null;
				});
				bool nRequested = cRequest.Wait(30000);
				nDocked = false;
				// Polls for docking only after a request arrives, up to 30 times at 100 ms.
				for (int i = 0; i < 30 && nRequested && !nDocked; i++)
				{
					Thread.Sleep(100);
					nDocked = this.CountTrayChildren() > iBefore;
				}
				// The child stays in its message loop, so it is killed rather than awaited.
				cChild.Kill();
				cChild.WaitForExit();
				// Waits up to 3 s for the icon to leave the panel, so the next run's baseline is
				// not inflated.
				for (int i = 0; i < 30 && this.CountTrayChildren() > iBefore; i++)
				{
					Thread.Sleep(100);
				}
				return nRequested ? cRequest.Result : null;
			}
		}

		[Test]
		public void Start_FinestWithIconInTray_CommandlineValue_OutOfRangeFallsBack()
		{
			bool nDocked;
			// No argument and the out-of-range 20 both give 5000, while 1.5 gives 15000.
			Assert.AreEqual("5000", this.Run("", out nDocked));
			Assert.IsTrue(nDocked, "no argument");
			Assert.AreEqual("15000", this.Run("1.5", out nDocked));
			Assert.AreEqual("5000", this.Run("20", out nDocked));
		}

		[Test]
		public void HideArgument_KeepsIconOutOfTray_InEitherPosition()
		{
			bool nDocked;
			// hide is accepted before or after the value and in either case.
			Assert.AreEqual("15000", this.Run("hide 1.5", out nDocked));
			Assert.IsFalse(nDocked, "hide 1.5");
			Assert.AreEqual("15000", this.Run("1.5 HIDE", out nDocked));
			Assert.IsFalse(nDocked, "1.5 HIDE");
		}
	}
}

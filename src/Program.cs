/*
 * Runs the tray app's message loop, then disposes the app afterwards.
 */
using System;
using System.Windows.Forms;

namespace VMAudioFixTray
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			using (TrayApp cTrayApp = new TrayApp())
			{
				cTrayApp.Initialize();
				Application.Run();
			}
		}
	}
}

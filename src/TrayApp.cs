/*
 * Keeps a Windows Forms tray icon alive while raising the system timer resolution through ntdll.
 * Initialize queries the supported range into fields, checks up to two command-line arguments
 * against that range, builds the icon's Hide, About and Exit menu, then requests either the finest
 * supported interval or a checked command-line value. The About handler turns the stored
 * 100-nanosecond values into milliseconds for frmAbout, and Exit ends the message loop.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VMAudioFixTray
{
	public class TrayApp: IDisposable
	{
		#region NtSetTimerResolution
		[DllImport("ntdll.dll", SetLastError = true)]
		private static extern int NtSetTimerResolution(UInt32 DesiredResolution, bool SetResolution, out UInt32 CurrentResolution);
		#endregion

		#region NtQueryTimerResolution
		[DllImport("ntdll.dll", SetLastError = true)]
		private static extern int NtQueryTimerResolution(out UInt32 MinimumResolution, out UInt32 MaximumResolution, out UInt32 ActualResolution);
		#endregion

		/// <summary>
		/// The NT timer calls count in 100-nanosecond units, so 10000 units make one millisecond
		/// and 0.5 ms is 5000 units.
		/// </summary>
		private const double UNITS_PER_MS = 10000;


		private string m_zAppTitle = "VMAudioFixTray";

		private NotifyIcon m_cNotifyIcon;

		private bool m_nHaveHideCommandline;
		private bool m_nHaveTimerCommandline;
		private uint m_uiCommandlineTimerValue;

		private bool m_nIsAboutLoaded;

		/// <summary>
		/// Filled by NtQueryTimerResolution; the range check in ParseCommandlineTimer treats
		/// Maximum as the smaller interval and Minimum as the larger.
		/// </summary>
		private uint m_uiMinimumResolution;
		private uint m_uiMaximumResolution;
		/// <summary>
		/// The resolution in effect before this program sets its own, shown as Original in the
		/// About dialog.
		/// </summary>
		private uint m_uiActualResolution;
		private uint m_uiDesiredResolution;
		private uint m_uiCurrentResolution;


		public TrayApp()
		{
			this.m_cNotifyIcon = new NotifyIcon();
			if (this.m_cNotifyIcon == null)
			{
				MessageBox.Show("Instance failed.", this.m_zAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Dispose();
			}
		}

		public void Initialize()
		{
			try
			{
				NtQueryTimerResolution(out this.m_uiMinimumResolution, out this.m_uiMaximumResolution, out this.m_uiActualResolution);
				if (this.m_uiMinimumResolution == 0)
				{
					this.Dispose();
				}
				if (this.m_uiMaximumResolution == 0)
				{
					this.Dispose();
				}
			}
			catch
			{
				MessageBox.Show("QueryTimer failed.", this.m_zAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Dispose();
			}


			// Runs after the query because the timer argument is checked against the queried
			// bounds; with both bounds still zero, every nonzero value would be rejected.
			this.ParseCommandline();


			ContextMenuStrip cTrayMenu = new ContextMenuStrip();
			if (cTrayMenu == null)
			{
				MessageBox.Show("ContextMenu failed.", this.m_zAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Dispose();
			}
			cTrayMenu.ShowCheckMargin = false;
			cTrayMenu.ShowImageMargin = false;
			cTrayMenu.ShowItemToolTips = false;

            ToolStripMenuItem cTrayItem;

            cTrayItem = new ToolStripMenuItem();
            cTrayItem.Text = "Hide tray icon";
            cTrayItem.Click += new EventHandler(this.ContextMenuHide_Click);
			cTrayMenu.Items.Add(cTrayItem);

            cTrayItem = new ToolStripMenuItem();
            cTrayItem.Text = "About " + this.m_zAppTitle;
            cTrayItem.Click += new EventHandler(this.ContextMenuAbout_Click);
			cTrayMenu.Items.Add(cTrayItem);

            cTrayItem = new ToolStripMenuItem();
            cTrayItem.Text = "Exit";
            cTrayItem.Click += new EventHandler(this.ContextMenuExit_Click);
			cTrayMenu.Items.Add(cTrayItem);

			this.m_cNotifyIcon.ContextMenuStrip = cTrayMenu;

            this.m_cNotifyIcon.Icon = Properties.Resources.VMAudioFixTray;
            this.m_cNotifyIcon.Text = this.m_zAppTitle;

			if (!this.m_nHaveHideCommandline)
			{
				this.m_cNotifyIcon.Visible = true;
			}
			else
			{
				this.m_cNotifyIcon.Visible = false;
			}


			try
			{
				// Without a kept timer argument, Maximum, the smallest supported interval, is
				// requested; true asks the kernel to set the resolution rather than release it,
				// and the resolution that results is written to m_uiCurrentResolution.
				if (!this.m_nHaveTimerCommandline)
				{
					this.m_uiDesiredResolution = this.m_uiMaximumResolution;
				}
				else
				{
					this.m_uiDesiredResolution = this.m_uiCommandlineTimerValue;
				}
				NtSetTimerResolution(this.m_uiDesiredResolution, true, out this.m_uiCurrentResolution);
			}
			catch
			{
				MessageBox.Show("SetTimer failed.", this.m_zAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Dispose();
			}


			GC.Collect();
		}

		public void Dispose()
		{
			this.m_cNotifyIcon.Dispose();
		}

		private void ContextMenuHide_Click(Object sender, EventArgs e)
		{
            this.m_cNotifyIcon.Visible = false;

			GC.Collect();
		}

		private void ContextMenuAbout_Click(Object sender, EventArgs e)
		{
			// Ignores clicks while a dialog from an earlier click is still showing; the flag is
			// cleared once ShowDialog returns.
			if (this.m_nIsAboutLoaded)
			{
				return;
			}
			this.m_nIsAboutLoaded = true;

            using (frmAbout cForm = new frmAbout())
			{
				// Integer units divided by the double constant give milliseconds; "#0.0###" keeps
				// one to four decimals, so 5000 becomes "0.5" and 156250 becomes "15.625".
				double fDesired = (this.m_uiDesiredResolution / UNITS_PER_MS);
				if (!this.m_nHaveTimerCommandline)
				{
					cForm.accMode = "Mode:    Automatic,  set to " + fDesired.ToString("#0.0###");
				}
				else
				{
					cForm.accMode = "Mode:    Commandline,  set to " + fDesired.ToString("#0.0###");
				}

				double fMinimum = (this.m_uiMinimumResolution / UNITS_PER_MS);
				double fMaximum = (this.m_uiMaximumResolution / UNITS_PER_MS);
				double fActual = (this.m_uiActualResolution / UNITS_PER_MS);
				// Maximum holds the smaller interval, so its value appears under the Minimum label
				// and Minimum's under Maximum, reading from small to large in milliseconds.
				cForm.accStatus = "Values:  Minimum " + fMaximum.ToString("#0.0###") + ",  Maximum " + fMinimum.ToString("#0.0###") + ",  Original " + fActual.ToString("#0.0###");

				cForm.ShowDialog();
			}

			this.m_nIsAboutLoaded = false;

			GC.Collect();
		}

		private void ContextMenuExit_Click(Object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void ParseCommandline()
		{
			try
			{
				// Index 0 is the program path, so only the second and third entries are examined.
				// Each is tried both as the hide switch and as a timer value, and a later entry
				// can overwrite an earlier one: a second numeric argument outside the range clears
				// the timer flag.
				String[] zArguments = Environment.GetCommandLineArgs();
				if (zArguments == null)
				{
					return;
				}
				if (zArguments.Length == 0)
				{
					return;
				}
				if (zArguments.Length < 2)
				{
					return;
				}

				if (zArguments.Length >= 2)
				{
					this.ParseCommandlineHide(zArguments[1]);
					this.ParseCommandlineTimer(zArguments[1]);
				}
				if (zArguments.Length >= 3)
				{
					this.ParseCommandlineHide(zArguments[2]);
					this.ParseCommandlineTimer(zArguments[2]);
				}
			}
			catch
			{
				this.m_nHaveHideCommandline = false;
				this.m_nHaveTimerCommandline = false;
				this.m_uiCommandlineTimerValue = 0;
			}
		}

		private void ParseCommandlineHide(string zArgument)
		{
			try
			{
				// Trimming and lower-casing make the match case-insensitive, so " HIDE " counts.
				zArgument = zArgument.Trim();
				zArgument = zArgument.ToLower();
				if (zArgument == "hide")
				{
					this.m_nHaveHideCommandline = true;
				}
			}
			catch
			{
			}
		}

		private void ParseCommandlineTimer(string zArgument)
		{
			try
			{
				zArgument = zArgument.Trim();
				Double fValue;
				// Parsing follows the current culture's number format. A value is kept only if its
				// unit count lies from Maximum to Minimum inclusive. With bounds of 5000 and
				// 156250, "1" becomes 10000 and is kept, while "0.25" becomes 2500 and is
				// rejected.
				if (Double.TryParse(zArgument, out fValue))
				{
					this.m_nHaveTimerCommandline = true;
					uint uiValue = (uint)(fValue * UNITS_PER_MS);
					if (uiValue < this.m_uiMaximumResolution)
					{
						this.m_nHaveTimerCommandline = false;
					}
					if (uiValue > this.m_uiMinimumResolution)
					{
						this.m_nHaveTimerCommandline = false;
					}
					if (this.m_nHaveTimerCommandline)
					{
						this.m_uiCommandlineTimerValue = uiValue;
					}
				}
			}
			catch
			{
				this.m_nHaveTimerCommandline = false;
				this.m_uiCommandlineTimerValue = 0;
			}
		}
	}
}

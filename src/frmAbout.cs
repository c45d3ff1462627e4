using System;
using System.Reflection;
using System.Windows.Forms;

namespace VMAudioFixTray
{
	public partial class frmAbout : Form
	{
		private string m_zMode;
		private string m_zStatus;

		/// <summary>
		/// These values are only stored here; Load copies them into labels once, so they must be
		/// set before the form is shown.
		/// </summary>
		public string accMode
		{
			set { this.m_zMode = value; }
		}
		public string accStatus
		{
			set { this.m_zStatus = value; }
		}


		public frmAbout()
		{
			InitializeComponent();
		}

		private void frmAbout_Load(object sender, EventArgs e)
		{
			// Any exception ends the filling early and is ignored, so labels not yet reached keep
			// the designer's placeholder text.
			try
			{
				this.Icon = Properties.Resources.VMAudioFixTray;

				string zTitle = "";
				string zDescription = "";
				string zCopyright = "";
				Object[] myArray;
				Assembly myAssembly = Assembly.GetExecutingAssembly();

				// Only the first attribute of each kind is used; a missing one leaves its label
				// empty.
				myArray = myAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (myArray.Length > 0)
				{
					AssemblyTitleAttribute myAssemblyTitle = (AssemblyTitleAttribute)myArray[0];
					zTitle = myAssemblyTitle.Title;
				}
				this.labelTitle.Text = zTitle;

				myArray = myAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (myArray.Length > 0)
				{
					AssemblyDescriptionAttribute myAssemblyDescription = (AssemblyDescriptionAttribute)myArray[0];
					zDescription = myAssemblyDescription.Description;
				}
				this.labelDescription.Text = zDescription;

				myArray = myAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (myArray.Length > 0)
				{
					AssemblyCopyrightAttribute myAssemblyCopyright = (AssemblyCopyrightAttribute)myArray[0];
					zCopyright = myAssemblyCopyright.Copyright;
				}
				this.labelCopyright.Text = zCopyright;


				string zMajor, zMinor, zBuild, zRevision;
				int iVersion;

				iVersion = myAssembly.GetName().Version.Major;
				zMajor = iVersion.ToString();
				iVersion = myAssembly.GetName().Version.Minor;
				zMinor = iVersion.ToString();
				iVersion = myAssembly.GetName().Version.Build;
				zBuild = iVersion.ToString();
				iVersion = myAssembly.GetName().Version.Revision;
				zRevision = iVersion.ToString();

				this.labelVersion.Text = "Version " + zMajor + "." + zMinor + "   Build " + zBuild + "." + zRevision;
				this.labelMode.Text = this.m_zMode;
				this.labelStatus.Text = this.m_zStatus;
			}
			catch
			{
			}
		}

		private void linkLabelWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// A failure to open the address, such as no registered handler, is swallowed.
				System.Diagnostics.Process.Start("http://www.peltaro.example/");
			}
			catch
			{
			}
		}
	}
}

namespace VMAudioFixTray.Properties
{
	/// <summary>
	/// Reads the resources compiled from Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager m_cResourceManager;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (m_cResourceManager == null)
				{
					m_cResourceManager = new global::System.Resources.ResourceManager("VMAudioFixTray.Properties.Resources", typeof(Resources).Assembly);
				}
				return m_cResourceManager;
			}
		}

		internal static global::System.Drawing.Icon VMAudioFixTray
		{
			get
			{
				return (global::System.Drawing.Icon)ResourceManager.GetObject("VMAudioFixTray");
			}
		}
	}
}

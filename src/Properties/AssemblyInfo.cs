using System.Reflection;

[assembly: AssemblyTitle("VMAudioFixTray")]
[assembly: AssemblyDescription("Requests the finest system timer resolution while it runs.")]
[assembly: AssemblyCopyright("Copyright (c) 2026 the VMAudioFixTray developers")]
[assembly: AssemblyVersion("1.0.0.0")]

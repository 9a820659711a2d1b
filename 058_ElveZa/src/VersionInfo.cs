using System.Reflection;

[assembly: AssemblyTitle("ElveZa.ConsoleCM150")]
[assembly: AssemblyDescription("ElveZa.ConsoleCM150")]
[assembly: AssemblyVersion("1.69.0.0")] // Assembly version

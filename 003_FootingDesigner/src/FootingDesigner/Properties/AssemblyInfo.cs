using System.Reflection;

[assembly: AssemblyVersion("4.2.0.0")]

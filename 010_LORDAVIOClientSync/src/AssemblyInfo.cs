using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("LORDAVIO.Android.Sync")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

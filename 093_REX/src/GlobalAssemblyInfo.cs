using System.Reflection;
using System.Resources;
using System.Security;

[assembly: AssemblyTitle ( "REXUI" )]
[assembly: AssemblyDescription ( "Default WPF REX UI library" )]
[assembly: AssemblyCulture ( "" )]
[assembly: AssemblyCompany ( REX.Common.REXFileProperties.Company )]
[assembly: AssemblyProduct ( "REX" )]
[assembly: AssemblyCopyright ( REX.Common.REXFileProperties.Copyright )]
[assembly: AssemblyTrademark ( REX.Common.REXFileProperties.Trademark )]
[assembly: AssemblyFileVersion ( REX.Common.REXFileProperties.Version )]
[assembly: AssemblyVersion ( REX.Common.REXFileProperties.Version )]

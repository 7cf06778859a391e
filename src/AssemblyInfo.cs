using System.Reflection;
using SolnoMex;

[assembly: AssemblyCompany(EDRVersionInfo.CompanyName)]
[assembly: AssemblyProduct(EDRVersionInfo.ProductName)]
[assembly: AssemblyCopyright(EDRVersionInfo.LegalCopyright)]
[assembly: AssemblyTrademark(EDRVersionInfo.LegalTrademark)]
[assembly: AssemblyFileVersion(EDRVersionInfo.FileVersion)]
[assembly: AssemblyVersion(EDRVersionInfo.FileVersion)]

using System.Reflection;
using Alvovio.VPro.VProUI;

// The product the library's screens name (UIMainUtils.GetProductName, ProtectorUtils.GetProgramTitle,
// VProUtils.GetProductShortName).
[assembly: AssemblyProduct("Alvovio VPro")]
[assembly: AssemblyInformationalVersion("1.0")]
[assembly: ProductShortName("VPro")]

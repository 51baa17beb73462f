/*
 * Holds one compile-time string constant naming a resource base.
 */
using System.Runtime.CompilerServices;
namespace Infragistics.WebUI.UltraWebNavigator {
	internal class AssemblyRef 	{
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebNavigator.Strings";
	}
}

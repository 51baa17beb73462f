using System;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region UltraWebNavLicenseAttribute

	/// <summary>
	/// A custom attribute used to check both runtime and design-time licenses.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraWebNavLicenseAttribute : UltraLicenseAttributeBase 
	{
		/// <summary>
		/// One static array shared by every instance of this attribute, built once per type.
		/// </summary>
		private static UltraProductInfoBase[] products = new UltraProductInfoBase[] { new UltraProductInfo("NetAdvantage", "Infragistics.NET.Advantage", "8409", new Guid("2353EDA0-6995-4113-807F-9EB2D7E31649"), true, ProductType.Component, 3, 3) };

		/// <summary>
		/// Constructs new UltraWebNavLicenseAttribute
		/// </summary>
		/// <param name="componentName">The name of the component
		/// with which to validate the license</param>
		internal UltraWebNavLicenseAttribute(string componentName) : base( componentName ) {}

		/// <summary>
		/// Obtains an array of UltraProductInfoBase objects used to determine whether the component is licensed at design or run time.
		/// </summary>
		/// <value>An array of UltraProductInfoBase objects</value>
		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get 
			{
				// Returns the same array instance on every call, so changing an element affects
				// every attribute.
				return products;
			}
		}
	}
	#endregion
}

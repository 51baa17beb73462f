// Stand-in for the licensing classes of the maker's shared assembly Infragistics.WebUI.Shared,
// which is absent and can't be had. No licence exists and none is made: the provider finds none
// on any machine and answers with a trial licence, so every control runs as the trial version.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Kinds of licensed products.
	/// </summary>
	public enum ProductType
	{
		Component
	}

	/// <summary>
	/// A product that a component may be licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// A product that a component may be licensed with.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string productName, string productKey, string productCode, Guid productId, bool isSuite, ProductType productType, int majorVersion, int minorVersion)
		{
		}
	}

	/// <summary>
	/// Names the component that a licence is checked for and the products it comes with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		protected UltraLicenseAttributeBase(string componentName)
		{
		}

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// The licence a component runs under. Always a trial here.
	/// </summary>
	public class UltraLicense : License
	{
		/// <summary>
		/// Always "Trial": no licence key exists.
		/// </summary>
		public override string LicenseKey
		{
			get { return "Trial"; }
		}

		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// Finds no licence anywhere and answers with a trial licence.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new UltraLicense();
		}
	}

	/// <summary>
	/// A component that holds a licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}
}

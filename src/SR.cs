using System;
using System.ComponentModel;
using System.Resources;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// The product's strings, read from the Strings resource.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// One manager shared by every lookup. It reads the resources named by
		/// AssemblyRef.BaseResourceName from this assembly.
		/// </summary>
		private static ResourceManager resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);

		private SR()
		{
		}

		/// <summary>
		/// The string stored under name.
		/// </summary>
		public static string GetString(string name)
		{
			// ResourceManager.GetString returns null when name has no entry.
			return resources.GetString(name);
		}
	}

	/// <summary>
	/// A property category whose text comes from the Strings resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			// CategoryAttribute calls this to turn the category key into display text. When it
			// returns null, the key itself is kept.
			return SR.GetString(value);
		}
	}

	/// <summary>
	/// A description whose text comes from the Strings resource.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool localized;

		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.localized)
				{
					// The flag is set before the lookup, so the resource is read at most once per
					// attribute instance.
					this.localized = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}

/*
 * Holds the node settings edited in the designer's property grid (title, expanded state, expand
 * indicator, margin and padding), each grouped and described through localized category and
 * description keys.
 */
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// Summary description for NodePropertyObject.
	/// </summary>
	public class NodePropertyObject : PropertyObject
	{
		private string title = null;
		/// <summary>
		/// Margin and Padding start as new objects, so their getters return non-null until a caller
		/// assigns null.
		/// </summary>
		private Margin margin = new Margin();
		private Padding padding = new Padding();
		private bool bExpanded = false;
		private bool bShowExpand = false;

		/// <summary>
		/// The DefaultValue attributes equal the field initializers, so the property grid treats
		/// untouched values as defaults.
		/// </summary>
		[DefaultValue(null), LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_NodePropertyObject_P_Title")]
		public string Title
		{
			get { return title;	}
			set {title = value;	}
		}

		[LocalizedDescription("LD_NodePropertyObject_P_Expanded"), DefaultValue(false), LocalizedCategory("LC_Behavior")]
		public bool Expanded
		{
			get { return bExpanded; }
			set {bExpanded = value;	}
		}

		[LocalizedDescription("LD_NodePropertyObject_P_ShowExpand"), DefaultValue(false), LocalizedCategory("LC_Behavior")]
		public bool ShowExpand
		{
			get { return bShowExpand; }
			set { bShowExpand = value; }
		}

		#region Margin

		[LocalizedCategory("LC_Node Margin and Padding")]
		public Margin Margin
		{
			get 
			{
				return this.margin;
			}
			set
			{
				this.margin = value;
			}
		}

		#endregion //Margin

		#region Padding

		[LocalizedCategory("LC_Node Margin and Padding")]
		public Padding Padding
		{
			get 
			{
				return this.padding;
			}
			set
			{
				this.padding = value;
			}
		}


		#endregion Padding
	}
}

using System;
using System.Drawing.Design;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

/// <summary>
/// Declared outside any namespace, so it sits in the global namespace. Being internal, only code in
/// this assembly can reach it.
/// </summary>
internal class NavigatorCache
{
	/// <summary>
	/// Static, so this one table is shared by every page and request in the application domain and
	/// outlives any single request. It stays null until some code assigns it, so readers must not
	/// assume it exists.
	/// </summary>
	internal static Hashtable Items;
}

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region Enumerations
	/// <summary>
    /// Specifies what browser functionality should be rendered.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>
		/// The object will check the agent and adapt to the client. (recommended)
		/// </summary>
		Auto,
		/// <summary>
		/// Renders DOM 3.2 browser features.
		/// </summary>
		DownLevel,
		/// <summary>
		/// Renders Microsoft DHTML-specific features.
		/// </summary>
		UpLevel
	}

    /// <summary>
	/// Specifies possible expand effect types.
    /// </summary>
	public enum ExpandEffectType
	{
		/// <summary>
		/// Not specified.
		/// </summary>
		NotSet,

		/// <summary>
		/// Fade Effect.
		/// </summary>
		Fade,

		/// <summary>
		/// Iris Effect.
		/// </summary>
		Iris,

		/// <summary>
		/// Slide Effect.
		/// </summary>
		Slide,

        /// <summary>
		/// Random Dissolve Effect.
        /// </summary>
        RandomDissolve,

		/// <summary>
		/// Gradient Wipe Effect.
		/// </summary>
		GradientWipe,

		/// <summary>
		/// Pixelate Effect.
		/// </summary>
		Pixelate
	}

	/// <summary>
	/// Specifies the control type to target.
	/// </summary>
	public enum ComponentTarget
	{
		/// <summary>
		/// HierarchicalTree.
		/// </summary>
		HierarchicalTree,
		
		/// <summary>
		/// ClassicTree.
		/// </summary>
		ClassicTree,
		
		/// <summary>
		/// HorizontalMenu.
		/// </summary>
		HorizontalMenu,
		
		/// <summary>
		/// VerticalMenu.
		/// </summary>
		VerticalMenu,
		
		/// <summary>
		/// PopupMenu.
		/// </summary>
		PopupMenu
	}

	/// <summary>
    /// Specifies whether CheckBoxes are visibile.
	/// </summary>
	public enum CheckBoxes
	{
		/// <summary>
		/// True.
		/// </summary>
        True,

		/// <summary>
		/// False.
		/// </summary>
        False,

		/// <summary>
		/// NotSet.
		/// </summary>
        NotSet
	}

	/// <summary>
	/// Specifies the kind of client-side event being processed.
	/// </summary>
	internal enum EventType
	{
		/// <summary>
		/// None is the zero value, so a field or array element of this type that was never assigned
		/// reads as None rather than as a real event.
		/// </summary>
		None,
		DropNode,
		SelectionChange,
		AddNode,
		InsertNode,
		RemoveNode,
		ExpandNode,
		CollapseNode,
		EditNode,
		/// <summary>
		/// Members take implicit values counting up from zero in declaration order, so CheckNode is
		/// 9. Inserting or reordering a member changes the number of every member after it, which
		/// would change the meaning of any value already stored or passed as an integer.
		/// </summary>
		CheckNode
	}

	/// <summary>
	/// Specifies what a file holds.
	/// </summary>
	public enum FileFlags
	{
		/// <summary>
		/// Styles only.
		/// </summary>
		StylesOnly,

		/// <summary>
		/// Items only.
		/// </summary>
		ItemsOnly,

		/// <summary>
		/// Styles and items.
		/// </summary>
		StylesAndItems
	}

	/// <summary>
	/// Specifies how a node will load expand items.
	/// </summary>
	public enum LoadOnDemand
	{
		/// <summary>
		/// See parent.
		/// </summary>
		NotSet,
		
		/// <summary>
		/// One at a time while expanding.
		/// </summary>
		Manual,
		
		/// <summary>
		/// All at once then expand.
		/// </summary>
		Automatic
	}

    /// <summary>
    /// Specifies the text alignment for a node or item.
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// Aligns the text with the left side of the control.
        /// </summary>
        Left,

        /// <summary>
        /// Aligns the text in the center of the control.
        /// </summary>
        Center,

        /// <summary>
        /// Aligns the text with the right side of the control.
        /// </summary>
        Right
    }

	/// <summary>
	/// Specifies the style to use for menus.
	/// </summary>
	public enum WebMenuStyle
	{
		/// <summary>
		/// The originally styled menus.
		/// </summary>
		WebStandard,

		/// <summary>
		/// The Newer Office 2000-like styled menus.
		/// </summary>
		WinClient,

		/// <summary>
		/// XP Style menus.
		/// </summary>
		XPClient
	}

    /// <summary>
    /// Enumeration used to specify which preset style should be used for controls and components.
    /// </summary>
    public enum WebMenuStylePresets
    {
        /// <summary>
        /// The default light colored menu.
        /// </summary>
        StandardMenu,
        /// <summary>
        /// A dark colored menu.
        /// </summary>
        JetBlack,
        /// <summary>
        ///  Matches the windows 2000 style. 
		/// </summary>
        Win2000,
        /// <summary>
        /// Matches the light gray windows XP style. 
        /// </summary>
        WinXPSilver,
        /// <summary>
        /// Matches the blue windows XP style. 
        /// </summary>
        WinXPBlue,
        /// <summary>
        /// Matches the dull green windows XP style. 
        /// </summary>
        WinXPOlive,
        /// <summary>
        /// Matches the light gray windows office 2003 style. 
        /// </summary>
        Office2003Silver,
        /// <summary>
        /// Matches the blue windows office 2003 style. 
        /// </summary>
        Office2003Blue,
        /// <summary>
        /// Matches the dull green windows office 2003 style. 
        /// </summary>
        Office2003Olive,
        /// <summary>
        /// Matches the MSDN style.
        /// </summary>
        MSDN
    }

	/// <summary>
	/// Specifies the type of menu to render.
	/// </summary>
	public enum WebMenuTarget
	{
		/// <summary>
		/// Horizontal Menu.
		/// </summary>
		HorizontalMenu,

		/// <summary>
		/// Vertical Menu.
		/// </summary>
		VerticalMenu,

		/// <summary>
		/// Popup Menu.
		/// </summary>
		PopupMenu
	}

    /// <summary>
    /// Enumeration used to specify which preset style should be used for controls and components.
    /// </summary>
    public enum WebTreeStylePresets
    {
        /// <summary>
        /// Light colored, empty tree.
        /// </summary>
        StandardTree,
        /// <summary>
        /// Default preset colored tree.
        /// </summary>
        ClassicTree,
        /// <summary>
        /// MSDN style tree.
        /// </summary>
        MSDNTree
    }

	/// <summary>
	/// Specifies the type of tree to render.
	/// </summary>
	public enum WebTreeTarget
	{
		/// <summary>
		/// Hierarchical Tree.
		/// </summary>
		HierarchicalTree,
		
		/// <summary>
		/// Classic Tree.
		/// </summary>
		ClassicTree
	}
	#endregion Enumerations	
}

/*
 * Holds the rendering and behaviour settings for either a tree control or a menu control. Most
 * scalar options live in the base class's StateBag, and the rest live in plain fields or in child
 * style, event and collection objects. ProjectProps decides through IsMenu which set of members is
 * active, so it must be assigned before view state is tracked, saved or loaded.
 * InitializeDefaultMenuStyles and InitializeDefaultTreeStyles record class names of entries in
 * Styles. SetMenuClasses and SetTreeClasses turn such names into concrete style objects and
 * generated CSS class names. SaveViewState and LoadViewState exchange an object array whose slot
 * meanings differ between menu mode (13 slots) and tree mode (18 slots).
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
    using Infragistics.WebUI.Shared;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// One instance serves both modes. Menu-only and tree-only members sit side by side, and the
    /// state methods choose between them on every call by asking IsMenu. Members of the inactive
    /// mode are left untouched rather than cleared.
    /// </summary>
    public class RenderProps : RenderPropsBase, IStateManager
    {
        /// <summary>
        /// CheckedImage and UncheckedImage fall back to these empty strings, so callers see ""
        /// rather than null when nothing was stored.
        /// </summary>
        private const string checkedImageDefault = "";
        private const string uncheckedImageDefault = "";
        /// <summary>
        /// Returned by Indentation when the StateBag holds no value under its key.
        /// </summary>
        private const int indentationDefault = 20;
        /// <summary>
        /// Returned by the ImageDirectory getter when nothing is stored, and stored by its setter
        /// in place of the one directory string it rewrites.
        /// </summary>
        private const string imageDirectoryDefault = "/ig_common/WebNavigator31/";
        /// <summary>
        /// Internal, unlike the other constants, so it is visible throughout the assembly;
        /// ExpandImage falls back to this empty string.
        /// </summary>
        internal const string expandImageDefault = "";
        /// <summary>
        /// These are bare file names with no directory part. SubMenuImage and the four ScrollImage
        /// properties return them when their StateBag value counts as unset.
        /// </summary>
        private const string subMenuImageDefault = "ig_menuTri.gif";
        private const string scrollImageTopDefault = "ig_menu_scrollup.gif";
        private const string scrollImageBottomDefault = "ig_menu_scrolldown.gif";
        private const string scrollImageTopDisabledDefault = "ig_menu_scrollup_disabled.gif";
        private const string scrollImageBottomDisabledDefault = "ig_menu_scrolldown_disabled.gif";
        internal UltraWebMenu webMenu;
        internal UltraWebTree webTree;
        private Levels levels;
        internal Infragistics.WebUI.Shared.Style style;
        private TreeRenderProps treeProps;
        private MenuRenderProps menuProps;
        /// <summary>
        /// Holds the selected node's position path in the form SaveViewState builds, for example
        /// "_1_3". It is written on save and read back from the StateBag on load, in tree mode
        /// only.
        /// </summary>
        internal string selectedNodeString = null;
        internal bool enableViewState = true;
        private bool bNavStudio = false;
        private bool bDesignMode = false;
        internal Node scrollNode = null;
        /// <summary>
        /// This is the single backing store behind Leafs, Nodes and Items. Whichever of the three
        /// was assigned last is what all three return.
        /// </summary>
        internal LeafCollection leafs = null;
        /// <summary>
        /// Starts as "IE5" and is kept in a plain field, so SaveViewState does not persist it.
        /// </summary>
        private string browser = "IE5";
        internal Styles styles = null;
        internal ProjectProps projectProps = null;
        /// <summary>
        /// Created eagerly because tree-mode SaveViewState and LoadViewState call into these two
        /// objects directly.
        /// </summary>
        private Infragistics.WebUI.Shared.Margin nodeMargins = new Infragistics.WebUI.Shared.Margin();
        private Infragistics.WebUI.Shared.Padding nodePaddings = new Infragistics.WebUI.Shared.Padding();
        internal ExpandEffects expandEffects = null;
        /// <summary>
        /// Both event objects are created eagerly, but only the one matching IsMenu is tracked,
        /// saved into slot 4 and loaded from it.
        /// </summary>
        private TreeClientSideEvents treeClientSideEvents = new TreeClientSideEvents();
        private MenuClientSideEvents menuClientSideEvents = new MenuClientSideEvents();
        /// <summary>
        /// The node whose position SaveViewState encodes into selectedNodeString. The Node
        /// reference itself is never persisted.
        /// </summary>
        private Node selectedNode = null;
        private int scrollTop = 0;
        /// <summary>
        /// Kept in a plain field starting as an empty string, outside the StateBag, so ZIndex is
        /// not part of the saved state.
        /// </summary>
        private string zindex = "";
        /// <summary>
        /// These are per-request switches exposed through the internal Fire properties. As plain
        /// fields, they never reach saved view state.
        /// </summary>
        private bool bFireNodeDroppedEvent = false;
        private bool bFireNodeExpandedEvent = false;
        private bool bFireNodeCollapsedEvent = false;
        private bool bFireNodeChangedEvent = false;
        private bool bFireNodeClickedEvent = false;
        private bool bFireNodeCheckedEvent = false;
        private bool bDemandLoadEvent = false;
        private bool bFireNodeSelectionChangedEvent = false;
        private bool bFireMenuItemClickedEvent = false;
        private bool bFireMenuItemCheckedEvent = false;

        /// <summary>
        /// Builds the tree and menu sub-objects, each given a reference back to this instance, plus
        /// the Style and ExpandEffects that the state methods use without null checks. Levels,
        /// Styles, ProjectProps and the leaf collection stay null here. They must be assigned
        /// before IsMenu, TrackViewState or SaveViewState is called, because IsMenu throws while
        /// ProjectProps is null.
        /// </summary>
        public RenderProps()
        {
            this.treeProps = new TreeRenderProps(this);
            this.menuProps = new MenuRenderProps(this);
            // Passes the tracking flag read through IStateManager, so the new Style starts in the
            // same tracking mode as this object.
            this.Style = new Infragistics.WebUI.Shared.Style(((IStateManager) this).IsTrackingViewState);
            this.ExpandEffects = new ExpandEffects();
        }

        /// <summary>
        /// Shows the pattern most scalar properties follow. The getter reads the StateBag under a
        /// fixed key and returns a hard-coded default when the key is absent or holds null. So
        /// storing null reads back as the default, here false.
        /// </summary>
        public bool Section508Compliant
        {
            get
            {
                object obj = this.ViewState["Section508"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["Section508"] = value;
            }
        }

        /// <summary>
        /// Null when unset; the StateBag key is the property name.
        /// </summary>
        public string TargetUrl
        {
            get
            {
                object obj = this.ViewState["TargetUrl"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["TargetUrl"] = value;
            }
        }

        public string TargetFrame
        {
            get
            {
                object obj = this.ViewState["TargetFrame"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["TargetFrame"] = value;
            }
        }

        /// <summary>
        /// Nothing is stored here; the property is a two-way mapping onto
        /// ProjectProps.ComponentTarget, so ProjectProps must be non-null. Any ComponentTarget
        /// other than the two tree values reads back as HierarchicalTree.
        /// </summary>
        public WebTreeTarget WebTreeTarget
        {
            get
            {
                if (this.ProjectProps.ComponentTarget == ComponentTarget.HierarchicalTree)
                {
                    return WebTreeTarget.HierarchicalTree;
                }
                if (this.ProjectProps.ComponentTarget == ComponentTarget.ClassicTree)
                {
                    return WebTreeTarget.ClassicTree;
                }
                return WebTreeTarget.HierarchicalTree;
            }
            // Values other than the two tree targets leave ComponentTarget unchanged instead of
            // throwing.
            set
            {
                if (value == WebTreeTarget.HierarchicalTree)
                {
                    this.ProjectProps.ComponentTarget = ComponentTarget.HierarchicalTree;
                }
                if (value == WebTreeTarget.ClassicTree)
                {
                    this.ProjectProps.ComponentTarget = ComponentTarget.ClassicTree;
                }
            }
        }

        /// <summary>
        /// Works in two stages. First, the names in HiliteClass, HoverClass, DefaultIslandClass,
        /// DefaultItemClass, DisabledClass and NodeEditClass are looked up in Styles and copied
        /// into TreeProps style objects. Then each style whose Has flag is set gets a generated
        /// class name. Each name is cleared even when Styles has no entry for it, so a second call
        /// skips the first stage. Unlike SetMenuClasses, the looked-up entries stay in Styles.
        /// Styles must be non-null whenever any of these names is set.
        /// </summary>
        public void SetTreeClasses()
        {
            if (this.HiliteClass != null)
            {
                // The entry is copied into the existing SelectedNodeStyle rather than shared.
                // CssClass is then blanked on the copy, so it does not carry the source entry's
                // class name.
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.HiliteClass);
                if (style != null)
                {
                    this.TreeProps.SelectedNodeStyle.CopyFrom(style);
                    this.TreeProps.SelectedNodeStyle.CssClass = "";
                }
                // Cleared outside the null check, so a name with no matching entry is dropped
                // silently rather than retried on a later call.
                this.HiliteClass = null;
            }
            if (this.HoverClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.HoverClass);
                if (style != null)
                {
                    this.TreeProps.HoverNodeStyle.CopyFrom(style);
                    this.TreeProps.HoverNodeStyle.CssClass = "";
                }
                this.HoverClass = null;
            }
            if (this.DefaultIslandClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.DefaultIslandClass);
                if (style != null)
                {
                    this.TreeProps.IslandStyle.CopyFrom(style);
                    this.TreeProps.IslandStyle.CssClass = "";
                }
                this.DefaultIslandClass = null;
            }
            if (this.DefaultItemClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.DefaultItemClass);
                if (style != null)
                {
                    this.TreeProps.NodeStyle.CopyFrom(style);
                    this.TreeProps.NodeStyle.CssClass = "";
                }
                this.DefaultItemClass = null;
            }
            if (this.DisabledClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.DisabledClass);
                if (style != null)
                {
                    this.TreeProps.DisabledStyle.CopyFrom(style);
                    this.TreeProps.DisabledStyle.CssClass = "";
                }
                this.DisabledClass = null;
            }
            if (this.NodeEditClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.NodeEditClass);
                if (style != null)
                {
                    this.TreeProps.NodeEditStyle.CopyFrom(style);
                    this.TreeProps.NodeEditStyle.CssClass = "";
                }
                this.NodeEditClass = null;
            }
            // The second stage builds class names from the base Name plus a fixed suffix. With a
            // Name of "Tree1", a set node style yields "Tree1Node" and a set selected style yields
            // "Tree1Sel". A style whose Has flag is false keeps whatever class name TreeProps
            // already had.
            if (this.treeProps.HasIslandStyle)
            {
                this.TreeProps.IslandClass = base.Name + "Island";
            }
            if (this.treeProps.HasNodeStyle)
            {
                this.TreeProps.NodeClass = base.Name + "Node";
            }
            if (this.treeProps.HasNodeEditStyle)
            {
                this.TreeProps.NodeEditClass = base.Name + "NodeEdit";
            }
            if (this.treeProps.HasDisabledStyle)
            {
                this.TreeProps.DisabledClass = base.Name + "Disabled";
            }
            if (this.treeProps.HasHoverNodeStyle)
            {
                this.TreeProps.HoverNodeClass = base.Name + "Hover";
            }
            if (this.treeProps.HasRootNodeStyle)
            {
                this.TreeProps.RootNodeClass = base.Name + "Root";
            }
            if (this.treeProps.HasParentNodeStyle)
            {
                this.TreeProps.ParentNodeClass = base.Name + "Parent";
            }
            if (this.treeProps.HasLeafNodeStyle)
            {
                this.TreeProps.LeafNodeClass = base.Name + "Leaf";
            }
            if (this.treeProps.HasSelectedNodeStyle)
            {
                this.TreeProps.SelectedNodeClass = base.Name + "Sel";
            }
        }

        /// <summary>
        /// Menu counterpart of SetTreeClasses, differing in one way: after a looked-up style is
        /// copied into MenuProps, its source entry is removed from Styles. TopSelectedClass is read
        /// from MenuProps, not from this class's StateBag. As in the tree version, a name with no
        /// matching entry is still cleared.
        /// </summary>
        public void SetMenuClasses()
        {
            if (this.HoverClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.HoverClass);
                if (style != null)
                {
                    this.MenuProps.HoverItemStyle.CopyFrom(style);
                    this.MenuProps.HoverItemStyle.CssClass = "";
                    // Removal happens only when the lookup succeeded, and it uses the same name
                    // that was looked up. The name is cleared right after the block either way.
                    this.Styles.Remove(this.HoverClass);
                }
                this.HoverClass = null;
            }
            if (this.DefaultItemClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.DefaultItemClass);
                if (style != null)
                {
                    this.MenuProps.ItemStyle.CopyFrom(style);
                    this.MenuProps.ItemStyle.CssClass = "";
                    this.Styles.Remove(this.DefaultItemClass);
                }
                this.DefaultItemClass = null;
            }
            if (this.DefaultIslandClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.DefaultIslandClass);
                if (style != null)
                {
                    this.MenuProps.IslandStyle.CopyFrom(style);
                    this.MenuProps.IslandStyle.CssClass = "";
                    this.Styles.Remove(this.DefaultIslandClass);
                }
                this.DefaultIslandClass = null;
            }
            if (this.DisabledClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.DisabledClass);
                if (style != null)
                {
                    this.MenuProps.DisabledStyle.CopyFrom(style);
                    this.MenuProps.DisabledStyle.CssClass = "";
                    this.Styles.Remove(this.DisabledClass);
                }
                this.DisabledClass = null;
            }
            // The top-selected source name lives on MenuProps, so clearing it there, not here, is
            // what stops a second call from repeating this step.
            if (this.MenuProps.TopSelectedClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.MenuProps.TopSelectedClass);
                if (style != null)
                {
                    this.MenuProps.TopSelectedStyle.CopyFrom(style);
                    this.MenuProps.TopSelectedStyle.CssClass = "";
                    this.Styles.Remove(this.MenuProps.TopSelectedClass);
                }
                this.MenuProps.TopSelectedClass = null;
            }
            if (this.SeparatorClass != null)
            {
                Infragistics.WebUI.Shared.Style style = this.Styles.Lookup(this.SeparatorClass);
                if (style != null)
                {
                    this.MenuProps.SeparatorStyle.CopyFrom(style);
                    this.MenuProps.SeparatorStyle.CssClass = "";
                    this.Styles.Remove(this.SeparatorClass);
                }
                this.SeparatorClass = null;
            }
            // Generated names use the same Name-plus-suffix rule, so a Name of "Menu1" gives
            // "Menu1Item" or "Menu1TopSelected". The top-selected name goes into
            // TopSelectedStyleClass, which is a different property from the TopSelectedClass
            // consumed above.
            if (this.menuProps.HasHoverItemStyle)
            {
                this.MenuProps.HoverItemClass = base.Name + "Hover";
            }
            if (this.menuProps.HasIslandStyle)
            {
                this.MenuProps.IslandClass = base.Name + "Island";
            }
            if (this.menuProps.HasItemStyle)
            {
                this.MenuProps.ItemClass = base.Name + "Item";
            }
            if (this.menuProps.HasTopSelectedStyle)
            {
                this.MenuProps.TopSelectedStyleClass = base.Name + "TopSelected";
            }
            if (this.menuProps.HasDisabledStyle)
            {
                this.MenuProps.DisabledClass = base.Name + "Disabled";
            }
            if (this.menuProps.HasSeparatorStyle)
            {
                this.MenuProps.SeparatorClass = base.Name + "Separator";
            }
        }

        /// <summary>
        /// Defaults to 0 when nothing is stored; no range check is applied on set or get.
        /// </summary>
        public int InitialExpandDepth
        {
            get
            {
                object obj = this.ViewState["InitialExpandDepth"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return 0;
            }
            set
            {
                this.ViewState["InitialExpandDepth"] = value;
            }
        }

        /// <summary>
        /// Defaults to -1 when nothing is stored; the getter returns any stored int unchanged,
        /// including other negatives.
        /// </summary>
        public int MaxDataBindDepth
        {
            get
            {
                object obj = this.ViewState["MaxDataBindDepth"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return -1;
            }
            set
            {
                this.ViewState["MaxDataBindDepth"] = value;
            }
        }

        /// <summary>
        /// LeafNodeImageUrl, ParentNodeImageUrl and RootNodeImageUrl all return null when unset,
        /// with no fallback file.
        /// </summary>
        public string LeafNodeImageUrl
        {
            get
            {
                object obj = this.ViewState["LeafNodeImageUrl"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["LeafNodeImageUrl"] = value;
            }
        }

        public string ParentNodeImageUrl
        {
            get
            {
                object obj = this.ViewState["ParentNodeImageUrl"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["ParentNodeImageUrl"] = value;
            }
        }

        public string RootNodeImageUrl
        {
            get
            {
                object obj = this.ViewState["RootNodeImageUrl"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["RootNodeImageUrl"] = value;
            }
        }

        /// <summary>
        /// Defaults to false when unset, unlike Selectable and Visible, which default to true.
        /// </summary>
        public bool Enabled
        {
            get
            {
                object obj = this.ViewState["Enabled"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["Enabled"] = value;
            }
        }

        /// <summary>
        /// Kept in a plain field outside the StateBag, so SaveViewState does not persist it; the
        /// same holds for DesignMode.
        /// </summary>
        public bool IsNavStudio
        {
            get
            {
                return this.bNavStudio;
            }
            set
            {
                this.bNavStudio = value;
            }
        }

        public bool DesignMode
        {
            get
            {
                return this.bDesignMode;
            }
            set
            {
                this.bDesignMode = value;
            }
        }

        internal string Browser
        {
            get
            {
                return this.browser;
            }
            set
            {
                this.browser = value;
            }
        }

        /// <summary>
        /// Leafs, Nodes and Items all read and write the same leafs field, so assigning through one
        /// replaces what the other two return.
        /// </summary>
        public LeafCollection Leafs
        {
            get
            {
                return this.leafs;
            }
            set
            {
                this.leafs = value;
            }
        }

        public ExpandEffects ExpandEffects
        {
            get
            {
                return this.expandEffects;
            }
            set
            {
                this.expandEffects = value;
            }
        }

        /// <summary>
        /// Casts the shared field, so it throws InvalidCastException when the stored object is not
        /// a Nodes. Null passes through as null, which TrackViewState checks but SaveViewState does
        /// not.
        /// </summary>
        public Nodes Nodes
        {
            get
            {
                return (Nodes) this.leafs;
            }
            set
            {
                this.leafs = value;
            }
        }

        /// <summary>
        /// Same shared field cast to Items. In menu mode, SaveViewState and LoadViewState rely on
        /// it holding an Items instance.
        /// </summary>
        public Items Items
        {
            get
            {
                return (Items) this.leafs;
            }
            set
            {
                this.leafs = value;
            }
        }

        /// <summary>
        /// Defaults to TextAlignment.Left when nothing is stored.
        /// </summary>
        public TextAlignment TopAlignment
        {
            get
            {
                object obj = this.ViewState["TopAlignment"];
                if (obj != null)
                {
                    return (TextAlignment) obj;
                }
                return TextAlignment.Left;
            }
            set
            {
                this.ViewState["TopAlignment"] = value;
            }
        }

        /// <summary>
        /// Null until assigned. TrackViewState, SaveViewState, both Set methods and both
        /// InitializeDefault methods dereference it.
        /// </summary>
        public Styles Styles
        {
            get
            {
                return this.styles;
            }
            set
            {
                this.styles = value;
            }
        }

        /// <summary>
        /// InitializeDefaultMenuStyles indexes Levels[0], so it needs at least one level.
        /// SaveViewState saves Levels without a null check, while TrackViewState checks for null.
        /// </summary>
        public Levels Levels
        {
            get
            {
                return this.levels;
            }
            set
            {
                this.levels = value;
            }
        }

        /// <summary>
        /// Source of IsMenu and of ComponentTarget. Almost every mode-dependent member reads it, so
        /// replacing it changes which half of this class is active.
        /// </summary>
        public ProjectProps ProjectProps
        {
            get
            {
                return this.projectProps;
            }
            set
            {
                this.projectProps = value;
            }
        }

        /// <summary>
        /// Name of an entry in Styles, or null. SetTreeClasses or SetMenuClasses copies the entry
        /// into the item or node style and then clears this name.
        /// </summary>
        public string DefaultItemClass
        {
            get
            {
                object obj = this.ViewState["DefaultItemClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["DefaultItemClass"] = value;
            }
        }

        /// <summary>
        /// Tree-only name that SetTreeClasses copies into NodeEditStyle and then clears.
        /// </summary>
        public string NodeEditClass
        {
            get
            {
                object obj = this.ViewState["NodeEditClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["NodeEditClass"] = value;
            }
        }

        /// <summary>
        /// Declared without override, so it hides the base property. Only callers holding a
        /// RenderProps reference get the fixed fallback path when the base value is null. The
        /// setter writes straight through to the base.
        /// </summary>
        public string JavaScriptFileNameCommon
        {
            get
            {
                string fileName = base.JavaScriptFileNameCommon;
                if (fileName != null)
                {
                    return fileName;
                }
                return "/ig_common/scripts/ig_csom.js";
            }
            set
            {
                base.JavaScriptFileNameCommon = value;
            }
        }

        internal bool Demo
        {
            get
            {
                return this.demo;
            }
        }

        /// <summary>
        /// Null when unset.
        /// </summary>
        public string DefaultImage
        {
            get
            {
                object obj = this.ViewState["DefaultImage"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["DefaultImage"] = value;
            }
        }

        /// <summary>
        /// The setter replaces the instance. If this happens after TrackViewState, the replacement
        /// has not had TrackViewState called on it by this class.
        /// </summary>
        public Infragistics.WebUI.Shared.Margin NodeMargins
        {
            get
            {
                return this.nodeMargins;
            }
            set
            {
                this.nodeMargins = value;
            }
        }

        public Infragistics.WebUI.Shared.Padding NodePaddings
        {
            get
            {
                return this.nodePaddings;
            }
            set
            {
                this.nodePaddings = value;
            }
        }

        /// <summary>
        /// RenderAnchors, Editable, SingleBranchExpand and CheckBoxes all default to false when
        /// their keys are absent.
        /// </summary>
        public bool RenderAnchors
        {
            get
            {
                object obj = this.ViewState["RenderAnchors"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["RenderAnchors"] = value;
            }
        }

        public bool Editable
        {
            get
            {
                object obj = this.ViewState["Editable"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["Editable"] = value;
            }
        }

        /// <summary>
        /// Defaults to LoadOnDemand.NotSet, which tells an unset value apart from any explicit
        /// choice.
        /// </summary>
        public LoadOnDemand LoadOnDemand
        {
            get
            {
                object obj = this.ViewState["LoadOnDemand"];
                if (obj != null)
                {
                    return (LoadOnDemand) obj;
                }
                return LoadOnDemand.NotSet;
            }
            set
            {
                this.ViewState["LoadOnDemand"] = value;
            }
        }

        public bool SingleBranchExpand
        {
            get
            {
                object obj = this.ViewState["SingleBranchExpand"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["SingleBranchExpand"] = value;
            }
        }

        public bool CheckBoxes
        {
            get
            {
                object obj = this.ViewState["CheckBoxes"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["CheckBoxes"] = value;
            }
        }

        /// <summary>
        /// Falls back to the empty-string constant, so an unset checked image reads as "" and never
        /// as null.
        /// </summary>
        public string CheckedImage
        {
            get
            {
                object obj = this.ViewState["CheckedImage"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return checkedImageDefault;
            }
            set
            {
                this.ViewState["CheckedImage"] = value;
            }
        }

        public string UncheckedImage
        {
            get
            {
                object obj = this.ViewState["UncheckedImage"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return uncheckedImageDefault;
            }
            set
            {
                this.ViewState["UncheckedImage"] = value;
            }
        }

        /// <summary>
        /// Menu-only name of a Styles entry. InitializeDefaultMenuStyles fills it when null, and
        /// SetMenuClasses copies it into SeparatorStyle and clears it.
        /// </summary>
        public string SeparatorClass
        {
            get
            {
                object obj = this.ViewState["SeparatorClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["SeparatorClass"] = value;
            }
        }

        /// <summary>
        /// Used by both modes. Each InitializeDefault method seeds it with "DisabledClass" when it
        /// is null.
        /// </summary>
        public string DisabledClass
        {
            get
            {
                object obj = this.ViewState["DisabledClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["DisabledClass"] = value;
            }
        }

        /// <summary>
        /// Plain field outside the StateBag. Its own state travels in slot 4 only when IsMenu is
        /// false.
        /// </summary>
        public TreeClientSideEvents TreeClientSideEvents
        {
            get
            {
                return this.treeClientSideEvents;
            }
            set
            {
                this.treeClientSideEvents = value;
            }
        }

        /// <summary>
        /// Counterpart for menus; its state travels in slot 4 only when IsMenu is true.
        /// </summary>
        public MenuClientSideEvents MenuClientSideEvents
        {
            get
            {
                return this.menuClientSideEvents;
            }
            set
            {
                this.menuClientSideEvents = value;
            }
        }

        public bool AutoPostBack
        {
            get
            {
                object obj = this.ViewState["AutoPostBack"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["AutoPostBack"] = value;
            }
        }

        /// <summary>
        /// Defaults to true when nothing is stored.
        /// </summary>
        public bool Selectable
        {
            get
            {
                object obj = this.ViewState["Selectable"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return true;
            }
            set
            {
                this.ViewState["Selectable"] = value;
            }
        }

        /// <summary>
        /// Defaults to true and is kept under this class's own StateBag key "Visible".
        /// </summary>
        public bool Visible
        {
            get
            {
                object obj = this.ViewState["Visible"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return true;
            }
            set
            {
                this.ViewState["Visible"] = value;
            }
        }

        /// <summary>
        /// Not persisted directly. SaveViewState converts it into a position path in
        /// selectedNodeString, and LoadViewState restores only that string.
        /// </summary>
        public Node SelectedNode
        {
            get
            {
                return this.selectedNode;
            }
            set
            {
                this.selectedNode = value;
            }
        }

        /// <summary>
        /// Read-only. The field is assigned only in the constructor, so references handed out stay
        /// valid for the object's lifetime.
        /// </summary>
        public TreeRenderProps TreeProps
        {
            get
            {
                return this.treeProps;
            }
        }

        public MenuRenderProps MenuProps
        {
            get
            {
                return this.menuProps;
            }
        }

        /// <summary>
        /// Plain field starting at 0, not included in saved state.
        /// </summary>
        public int ScrollTop
        {
            get
            {
                return this.scrollTop;
            }
            set
            {
                this.scrollTop = value;
            }
        }

        /// <summary>
        /// The setter replaces the instance that TrackViewState tracks and that fills slot 2 of the
        /// saved state.
        /// </summary>
        public Infragistics.WebUI.Shared.Style Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// Falls back to indentationDefault (20) when nothing is stored.
        /// </summary>
        public int Indentation
        {
            get
            {
                object obj = this.ViewState["Indentation"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return indentationDefault;
            }
            set
            {
                this.ViewState["Indentation"] = value;
            }
        }

        /// <summary>
        /// Defaults when nothing is stored: top-level padding 2 and spacing 1, submenu padding 2
        /// and spacing 0.
        /// </summary>
        public int ItemPaddingTop
        {
            get
            {
                object obj = this.ViewState["ItemPaddingTop"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return 2;
            }
            set
            {
                this.ViewState["ItemPaddingTop"] = value;
            }
        }

        public int ItemSpacingTop
        {
            get
            {
                object obj = this.ViewState["ItemSpacingTop"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return 1;
            }
            set
            {
                this.ViewState["ItemSpacingTop"] = value;
            }
        }

        public int ItemPaddingSubMenus
        {
            get
            {
                object obj = this.ViewState["ItemPaddingSubMenus"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return 2;
            }
            set
            {
                this.ViewState["ItemPaddingSubMenus"] = value;
            }
        }

        public int ItemSpacingSubMenus
        {
            get
            {
                object obj = this.ViewState["ItemSpacingSubMenus"];
                if (obj != null)
                {
                    return (int) obj;
                }
                return 0;
            }
            set
            {
                this.ViewState["ItemSpacingSubMenus"] = value;
            }
        }

        /// <summary>
        /// Left, Top and Position are stored as raw strings with no parsing or validation; each is
        /// null when unset.
        /// </summary>
        public string Left
        {
            get
            {
                object obj = this.ViewState["Left"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["Left"] = value;
            }
        }

        public string Top
        {
            get
            {
                object obj = this.ViewState["Top"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["Top"] = value;
            }
        }

        public string Position
        {
            get
            {
                object obj = this.ViewState["Position"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["Position"] = value;
            }
        }

        public string ZIndex
        {
            get
            {
                return this.zindex;
            }
            set
            {
                this.zindex = value;
            }
        }

        /// <summary>
        /// Null when unset.
        /// </summary>
        public string CssClass
        {
            get
            {
                object obj = this.ViewState["CssClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["CssClass"] = value;
            }
        }

        /// <summary>
        /// Name of a Styles entry used by both modes. SetTreeClasses or SetMenuClasses copies it
        /// into IslandStyle and then clears it.
        /// </summary>
        public string DefaultIslandClass
        {
            get
            {
                object obj = this.ViewState["DefaultIslandClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["DefaultIslandClass"] = value;
            }
        }

        /// <summary>
        /// Tree-only name of the selected-node look. InitializeDefaultTreeStyles seeds it, and
        /// SetTreeClasses copies it into SelectedNodeStyle and clears it.
        /// </summary>
        public string HiliteClass
        {
            get
            {
                object obj = this.ViewState["HiliteClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["HiliteClass"] = value;
            }
        }

        /// <summary>
        /// Used by both modes: SetTreeClasses maps it to HoverNodeStyle and SetMenuClasses to
        /// HoverItemStyle. In menu mode, InitializeDefaultMenuStyles also ties level-0 styles to it
        /// being null.
        /// </summary>
        public string HoverClass
        {
            get
            {
                object obj = this.ViewState["HoverClass"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["HoverClass"] = value;
            }
        }

        /// <summary>
        /// Null when unset; no fallback file applies.
        /// </summary>
        public string CollapseImage
        {
            get
            {
                object obj = this.ViewState["CollapseImage"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return null;
            }
            set
            {
                this.ViewState["CollapseImage"] = value;
            }
        }

        public string ImageDirectory
        {
            get
            {
                object obj = this.ViewState["ImageDirectory"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return imageDirectoryDefault;
            }
            // Normalises the value before storing it. Null is ignored, keeping the previous value.
            // The exact string "/ig_Images2/" becomes the default directory. Backslashes become
            // forward slashes, and a non-empty result gets a trailing slash. For example,
            // images\menu is stored as "images/menu/". An empty string is stored as "" and then
            // reads back as "", not as the default.
            set
            {
                string str = value;
                if (str != null)
                {
                    if (str == "/ig_Images2/")
                    {
                        str = imageDirectoryDefault;
                    }
                    str = str.Replace('\\', '/');
                    if (((str != null) && (str.Length > 0)) && (!str.EndsWith(@"\") && !str.EndsWith("/")))
                    {
                        str = str + @"/";
                    }
                    this.ViewState["ImageDirectory"] = str;
                }
            }
        }

        /// <summary>
        /// Expandable and DataKeyOnClient both default to false when unset.
        /// </summary>
        public bool Expandable
        {
            get
            {
                object obj = this.ViewState["Expandable"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["Expandable"] = value;
            }
        }

        public bool DataKeyOnClient
        {
            get
            {
                object obj = this.ViewState["DataKeyOnClient"];
                if (obj != null)
                {
                    return (bool) obj;
                }
                return false;
            }
            set
            {
                this.ViewState["DataKeyOnClient"] = value;
            }
        }

        /// <summary>
        /// Falls back to the empty-string constant expandImageDefault.
        /// </summary>
        public string ExpandImage
        {
            get
            {
                object obj = this.ViewState["ExpandImage"];
                if (obj != null)
                {
                    return (string) obj;
                }
                return expandImageDefault;
            }
            set
            {
                this.ViewState["ExpandImage"] = value;
            }
        }

        /// <summary>
        /// The getter treats only null as unset, so a stored empty string is returned as it is. The
        /// ScrollImage getters below treat empty as unset too. The setter trims surrounding
        /// whitespace, so "  x.gif " is stored as "x.gif".
        /// </summary>
        public string SubMenuImage
        {
            get
            {
                string str = (string) this.ViewState["SubMenuImage"];
                if (str != null)
                {
                    return str;
                }
                return subMenuImageDefault;
            }
            set
            {
                string str = value;
                if (str != null)
                {
                    str = str.Trim();
                }
                this.ViewState["SubMenuImage"] = str;
            }
        }

        /// <summary>
        /// Null, empty, or all-whitespace input all read back as the default file name, because the
        /// setter trims whitespace to an empty string and the getter treats empty as unset. The
        /// other three scroll images behave the same way.
        /// </summary>
        public string ScrollImageTop
        {
            get
            {
                string str = (string) this.ViewState["ScrollImageTop"];
                if ((str != null) && (str.Length != 0))
                {
                    return str;
                }
                return scrollImageTopDefault;
            }
            set
            {
                string str = value;
                if (str != null)
                {
                    str = str.Trim();
                }
                this.ViewState["ScrollImageTop"] = str;
            }
        }

        public string ScrollImageBottom
        {
            get
            {
                string str = (string) this.ViewState["ScrollImageBottom"];
                if ((str != null) && (str.Length != 0))
                {
                    return str;
                }
                return scrollImageBottomDefault;
            }
            set
            {
                string str = value;
                if (str != null)
                {
                    str = str.Trim();
                }
                this.ViewState["ScrollImageBottom"] = str;
            }
        }

        public string ScrollImageTopDisabled
        {
            get
            {
                string str = (string) this.ViewState["ScrollImageTopDisabled"];
                if ((str != null) && (str.Length != 0))
                {
                    return str;
                }
                return scrollImageTopDisabledDefault;
            }
            set
            {
                string str = value;
                if (str != null)
                {
                    str = str.Trim();
                }
                this.ViewState["ScrollImageTopDisabled"] = str;
            }
        }

        public string ScrollImageBottomDisabled
        {
            get
            {
                string str = (string) this.ViewState["ScrollImageBottomDisabled"];
                if ((str != null) && (str.Length != 0))
                {
                    return str;
                }
                return scrollImageBottomDisabledDefault;
            }
            set
            {
                string str = value;
                if (str != null)
                {
                    str = str.Trim();
                }
                this.ViewState["ScrollImageBottomDisabled"] = str;
            }
        }

        /// <summary>
        /// Returns the same resource string, looked up by key, in both menu and tree mode.
        /// </summary>
        public override string ToString()
        {
            return SR.GetString("UltraWebTree");
        }

        /// <summary>
        /// Internal switches with no side effects beyond their field. As plain fields, they are not
        /// written to view state.
        /// </summary>
        internal bool FireNodeDroppedEvent
        {
            get
            {
                return this.bFireNodeDroppedEvent;
            }
            set
            {
                this.bFireNodeDroppedEvent = value;
            }
        }

        internal bool FireNodeExpandedEvent
        {
            get
            {
                return this.bFireNodeExpandedEvent;
            }
            set
            {
                this.bFireNodeExpandedEvent = value;
            }
        }

        internal bool FireNodeCollapsedEvent
        {
            get
            {
                return this.bFireNodeCollapsedEvent;
            }
            set
            {
                this.bFireNodeCollapsedEvent = value;
            }
        }

        internal bool FireNodeChangedEvent
        {
            get
            {
                return this.bFireNodeChangedEvent;
            }
            set
            {
                this.bFireNodeChangedEvent = value;
            }
        }

        internal bool FireNodeClickedEvent
        {
            get
            {
                return this.bFireNodeClickedEvent;
            }
            set
            {
                this.bFireNodeClickedEvent = value;
            }
        }

        internal bool FireNodeCheckedEvent
        {
            get
            {
                return this.bFireNodeCheckedEvent;
            }
            set
            {
                this.bFireNodeCheckedEvent = value;
            }
        }

        internal bool FireDemandLoadEvent
        {
            get
            {
                return this.bDemandLoadEvent;
            }
            set
            {
                this.bDemandLoadEvent = value;
            }
        }

        internal bool FireNodeSelectionChangedEvent
        {
            get
            {
                return this.bFireNodeSelectionChangedEvent;
            }
            set
            {
                this.bFireNodeSelectionChangedEvent = value;
            }
        }

        internal bool FireMenuItemClickedEvent
        {
            get
            {
                return this.bFireMenuItemClickedEvent;
            }
            set
            {
                this.bFireMenuItemClickedEvent = value;
            }
        }

        internal bool FireMenuItemCheckedEvent
        {
            get
            {
                return this.bFireMenuItemCheckedEvent;
            }
            set
            {
                this.bFireMenuItemCheckedEvent = value;
            }
        }

        /// <summary>
        /// Delegates the mode decision to ProjectProps. With no ProjectProps it throws a general
        /// Exception carrying a localized message rather than choosing a mode. So every
        /// mode-dependent caller, including all three state methods, needs ProjectProps assigned
        /// first.
        /// </summary>
        public bool IsMenu()
        {
            if (this.ProjectProps != null)
            {
                return this.ProjectProps.IsMenu();
            }
            throw new Exception(SR.GetString("LE_V2_Exception_5"));
        }

        /// <summary>
        /// Seeds a default menu look by adding Style entries to Styles and recording their class
        /// names. It only does this for names that are still null, so existing choices are not
        /// overwritten. SetMenuClasses later looks up these recorded names. Styles must be
        /// non-null. When HoverClass is null, Levels must also have an entry at index 0.
        /// </summary>
        public void InitializeDefaultMenuStyles()
        {
            if (this.DefaultIslandClass == null)
            {
                Infragistics.WebUI.Shared.Style style;
                style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "IslandClass";
                style.BackColor = Color.LightGray;
                style.ForeColor = Color.Black;
                style.BorderStyle = BorderStyle.Outset;
                style.BorderWidth = Unit.Pixel(1);
				style.Cursor = Cursors.Default;
                style.Font.Name = "MS Sans Serif";
                style.Font.Size = new FontUnit("8pt");

                // The entry is later found by its CssClass, so the name stored in
                // DefaultIslandClass must match the CssClass set above.
                this.Styles.Add(style);
                this.DefaultIslandClass = "IslandClass";
            }

            if (this.HoverClass == null)
            {
                Infragistics.WebUI.Shared.Style style;
                style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "HoverClass";
                style.BackColor = Color.DarkBlue;
                style.ForeColor = Color.White;
				style.Cursor = Cursors.Default;

                this.Styles.Add(style);
                this.HoverClass = "HoverClass";

                // The two level-0 styles are added only in this branch, so an existing HoverClass
                // also suppresses them. SetMenuClasses does not consume level classes, so these
                // entries stay in Styles.
                style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "TopHover";
                style.BorderWidth = Unit.Pixel( 1);
                style.BorderStyle = BorderStyle.Outset;
				style.Cursor = Cursors.Default;
                this.Styles.Add(style);
                this.Levels[0].LevelHoverClass = "TopHover";

                style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "TopClass";
                style.BorderWidth = Unit.Pixel(1);
                style.BorderColor = Color.LightGray;
                style.BorderStyle = BorderStyle.Solid;
                this.Styles.Add(style);
                this.Levels[0].LevelClass = "TopClass";
            }

            // Runs only when no separator name is set. The background is a bare image file name,
            // repeated horizontally by the custom rule.
            if (this.SeparatorClass == null)
            {
                Infragistics.WebUI.Shared.Style style;
				style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "SeparatorClass";
                style.BackgroundImage = "ig_menuSep.gif";
                style.CustomRules = "background-repeat:repeat-x; ";

                this.Styles.Add(style);
                this.SeparatorClass = "SeparatorClass";
            }

            if (this.DisabledClass == null)
            {
                Infragistics.WebUI.Shared.Style style;
				style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "DisabledClass";
                style.ForeColor = Color.LightGray;

                this.Styles.Add(style);
                this.DisabledClass = "DisabledClass";
            }

			// The getter never returns null, so this acts only when an empty string was stored,
			// putting the default file name back.
			if (this.SubMenuImage == null || this.SubMenuImage.Length == 0)
			{
				this.SubMenuImage = subMenuImageDefault;
			}

		}

        /// <summary>
        /// Tree counterpart that seeds only the selected-node style (through HiliteClass) and the
        /// disabled style. Hover, island and item names are left to whoever sets them.
        /// SetTreeClasses then copies these entries into TreeProps.
        /// </summary>
        public void InitializeDefaultTreeStyles()
        {
            if (this.HiliteClass == null)
            {
                Infragistics.WebUI.Shared.Style style;
                style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "HiliteClass";
                style.BackColor = Color.DarkBlue;
                style.ForeColor = Color.White;
				style.Cursor = Cursors.Default;

                this.Styles.Add(style);
                // Taking the name from style.CssClass keeps the stored name and the Styles entry
                // in step.
                this.HiliteClass = style.CssClass;
            }

            if (this.DisabledClass == null)
            {
                Infragistics.WebUI.Shared.Style style;
                style = new Infragistics.WebUI.Shared.Style();
                style.CssClass = "DisabledClass";
                style.ForeColor = Color.LightGray;

                this.Styles.Add(style);
                this.DisabledClass = "DisabledClass";
            }
        }

        /// <summary>
        /// Exposes the base StateBag inside the assembly. Every StateBag-backed property and all
        /// three state methods go through this accessor.
        /// </summary>
        internal StateBag ViewState
        {
            get
            {
                return base.ViewState;
            }
        }

        /// <summary>
        /// Starts tracking on this object's StateBag and on each child used by the current mode.
        /// Later changes to them are then recorded and returned by SaveViewState. ExpandEffects,
        /// Style and Styles are tracked without null checks, and IsMenu must not throw.
        /// </summary>
        void IStateManager.TrackViewState()
        {
            base.TrackViewState();

            ((IStateManager) this.ExpandEffects).TrackViewState();
            ((IStateManager) this.Style).TrackViewState();
            ((IStateManager) this.Styles).TrackViewState();

            if (this.IsMenu())
            {
                if (this.MenuClientSideEvents != null)
                {
                    ((IStateManager) this.MenuClientSideEvents).TrackViewState();
                }

                if (this.Items != null)
                {
                    ((IStateManager) this.Items).TrackViewState();
                }

                // Each optional style is tracked only when its Has flag is set, the same test
                // SaveViewState uses to decide whether to fill the matching slot.
                if (this.MenuProps.HasDisabledStyle)
                {
                    ((IStateManager) this.MenuProps.DisabledStyle).TrackViewState();
                }
                if (this.MenuProps.HasHoverItemStyle)
                {
                    ((IStateManager) this.MenuProps.HoverItemStyle).TrackViewState();
                }
                if (this.MenuProps.HasIslandStyle)
                {
                    ((IStateManager) this.MenuProps.IslandStyle).TrackViewState();
                }
                if (this.MenuProps.HasItemStyle)
                {
                    ((IStateManager) this.MenuProps.ItemStyle).TrackViewState();
                }
                if (this.MenuProps.HasSeparatorStyle)
                {
                    ((IStateManager) this.MenuProps.SeparatorStyle).TrackViewState();
                }
                if (this.MenuProps.HasTopSelectedStyle)
                {
                    ((IStateManager) this.MenuProps.TopSelectedStyle).TrackViewState();
                }
            }
            else
            {
                if (this.TreeClientSideEvents != null)
                {
                    ((IStateManager) this.TreeClientSideEvents).TrackViewState();
                }
                if (this.Nodes != null)
                {
                    ((IStateManager) this.Nodes).TrackViewState();
                }

                // Margins and paddings are tracked only in tree mode, matching slots 7 and 8 of
                // the tree layout.
                if (this.NodeMargins != null)
                {
                    ((IStateManager) this.NodeMargins).TrackViewState();
                }
                if (this.NodePaddings != null)
                {
                    ((IStateManager) this.NodePaddings).TrackViewState();
                }

                if (this.TreeProps.HasDisabledStyle)
                {
                    ((IStateManager) this.TreeProps.DisabledStyle).TrackViewState();
                }
                if (this.TreeProps.HasHoverNodeStyle)
                {
                    ((IStateManager) this.TreeProps.HoverNodeStyle).TrackViewState();
                }
                if (this.TreeProps.HasIslandStyle)
                {
                    ((IStateManager) this.TreeProps.IslandStyle).TrackViewState();
                }
                if (this.TreeProps.HasLeafNodeStyle)
                {
                    ((IStateManager) this.TreeProps.LeafNodeStyle).TrackViewState();
                }
                if (this.TreeProps.HasNodeEditStyle)
                {
                    ((IStateManager) this.TreeProps.NodeEditStyle).TrackViewState();
                }
                if (this.TreeProps.HasNodeStyle)
                {
                    ((IStateManager) this.TreeProps.NodeStyle).TrackViewState();
                }
                if (this.TreeProps.HasParentNodeStyle)
                {
                    ((IStateManager) this.TreeProps.ParentNodeStyle).TrackViewState();
                }
                if (this.TreeProps.HasRootNodeStyle)
                {
                    ((IStateManager) this.TreeProps.RootNodeStyle).TrackViewState();
                }
                if (this.TreeProps.HasSelectedNodeStyle)
                {
                    ((IStateManager) this.TreeProps.SelectedNodeStyle).TrackViewState();
                }
            }

            // Levels is shared by both modes and is tracked after the mode-specific children.
            if (this.Levels != null)
            {
                ((IStateManager) this.Levels).TrackViewState();
            }

        }

        bool IStateManager.IsTrackingViewState
        {
            get
            {
                return base.IsTrackingViewState;
            }
        }

        /// <summary>
        /// Reverses SaveViewState. Slot 0 goes to the StateBag and slots 1 to 6 to children common
        /// to both modes. The remaining slots are read by position according to IsMenu. Every slot
        /// is optional, and a null slot leaves its target unchanged. Finally, scalars that
        /// SaveViewState copied into the StateBag are copied back out to ProjectProps, MenuProps,
        /// TreeProps and selectedNodeString.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
        {
            object baseState = null;
            object[] state = null;
            // A null savedState still loads null into the StateBag and then skips all child slots.
            // Only the scalar restores at the end run.
            if (savedState != null)
            {
                state = (object[]) savedState;
                baseState = state[0];
            }
            ((IStateManager) ViewState).LoadViewState(baseState);

            if (state != null)
            {
                // ExpandEffects receives slot 1 cast to an object array, so the slot must hold
                // what its own SaveViewState produced.
                if (state[1] != null)
                {
                    ((IStateManager) this.ExpandEffects).LoadViewState((object[]) state[1]);
                }
                if (state[2] != null)
                {
                    ((IStateManager) this.Style).LoadViewState(state[2]);
                }
                if (state[3] != null)
                {
                    ((IStateManager) this.Styles).LoadViewState(state[3]);
                }
                if (state[4] != null)
                {
                    // IsMenu here reads ProjectProps before the ComponentTarget saved in slot 0 is
                    // applied further down. The caller's ProjectProps must therefore already be in
                    // the saved mode, or slots 4, 5 and 7 onward go to the other mode's objects.
                    if (this.IsMenu())
                    {
                        ((IStateManager) this.MenuClientSideEvents).LoadViewState(state[4]);
                    }
                    else
                    {
                        ((IStateManager) this.TreeClientSideEvents).LoadViewState(state[4]);
                    }
                }
                // Tree nodes are cleared before loading, even when slot 5 is null, so a restored
                // tree holds only saved nodes. Menu items are loaded without clearing.
                if (!this.IsMenu())
                {
                    this.Nodes.Clear();
                }
                if (state[5] != null)
                {
                    if (this.IsMenu())
                    {
                        ((IStateManager) this.Items).LoadViewState(state[5]);
                    }
                    else
                    {
                        ((IStateManager) this.Nodes).LoadViewState(state[5]);
                    }
                }
                if (state[6] != null)
                {
                    ((IStateManager) this.Levels).LoadViewState(state[6]);
                }

                // Slots from 7 onward mean different things per mode. In menu mode, 7 to 12 are
                // six MenuProps styles. In tree mode, 7 and 8 are margins and paddings, and 9 to
                // 17 are nine TreeProps styles. The order must match the assignments in
                // SaveViewState.
                if (this.IsMenu())
                {
                    if (state[7] != null)
                    {
                        ((IStateManager) this.MenuProps.DisabledStyle).LoadViewState(state[7]);
                    }
                    if (state[8] != null)
                    {
                        ((IStateManager) this.MenuProps.HoverItemStyle).LoadViewState(state[8]);
                    }
                    if (state[9] != null)
                    {
                        ((IStateManager) this.MenuProps.IslandStyle).LoadViewState(state[9]);
                    }
                    if (state[10] != null)
                    {
                        ((IStateManager) this.MenuProps.ItemStyle).LoadViewState(state[10]);
                    }
                    if (state[11] != null)
                    {
                        ((IStateManager) this.MenuProps.SeparatorStyle).LoadViewState(state[11]);
                    }
                    if (state[12] != null)
                    {
                        ((IStateManager) this.MenuProps.TopSelectedStyle).LoadViewState(state[12]);
                    }                
                }
                else
                {
                    // Tree mode reads up to slot 17, which exists only in the 18-slot tree array;
                    // a 13-slot menu array here would throw IndexOutOfRangeException.
                    if (state[7] != null)
                    {
                        ((IStateManager) this.NodeMargins).LoadViewState(state[7]);
                    }

                    if (state[8] != null)
                    {
                        ((IStateManager) this.NodePaddings).LoadViewState(state[8]);
                    }

                    if (state[9] != null)
                    {
                        ((IStateManager) this.TreeProps.DisabledStyle).LoadViewState(state[9]);
                    }
                    if (state[10] != null)
                    {
                        ((IStateManager) this.TreeProps.HoverNodeStyle).LoadViewState(state[10]);
                    }
                    if (state[11] != null)
                    {
                        ((IStateManager) this.TreeProps.IslandStyle).LoadViewState(state[11]);
                    }
                    if (state[12] != null)
                    {
                        ((IStateManager) this.TreeProps.LeafNodeStyle).LoadViewState(state[12]);
                    }
                    if (state[13] != null)
                    {
                        ((IStateManager) this.TreeProps.NodeEditStyle).LoadViewState(state[13]);
                    }
                    if (state[14] != null)
                    {
                        ((IStateManager) this.TreeProps.NodeStyle).LoadViewState(state[14]);
                    }
                    if (state[15] != null)
                    {
                        ((IStateManager) this.TreeProps.ParentNodeStyle).LoadViewState(state[15]);
                    }
                    if (state[16] != null)
                    {
                        ((IStateManager) this.TreeProps.RootNodeStyle).LoadViewState(state[16]);
                    }
                    if (state[17] != null)
                    {
                        ((IStateManager) this.TreeProps.SelectedNodeStyle).LoadViewState(state[17]);
                    }
                }
			}

            // Applied after all slots are loaded, so it affects IsMenu only from this point on,
            // including the branch just below.
            object objComponentTarget = this.ViewState["ComponentTarget"];
            if (objComponentTarget != null)
            {
                this.ProjectProps.ComponentTarget = (ComponentTarget) objComponentTarget;
            }

            if (this.IsMenu())
            {
                // Each key exists only if SaveViewState wrote it. A missing key leaves the current
                // MenuProps value as it is, which for the conditional keys means the saved value
                // was its default.
                object objBC = this.ViewState["BorderCollapse"];
                if (objBC != null)
                {
                    this.MenuProps.BorderCollapse = (bool) objBC;
                }

                object objLHD = this.ViewState["LeftHandDisplay"];
                if (objLHD != null)
                {
                    // leftHandDisplay, hideDropDowns and topSelectedClass are assigned as fields
                    // and the rest through properties. SaveViewState reads borderCollapse as a
                    // field, but it is restored here through BorderCollapse.
                    this.MenuProps.leftHandDisplay = (bool) objLHD;
                }

                object objHDD = this.ViewState["HideDropDowns"];
                if (objHDD != null)
                {
                    this.MenuProps.hideDropDowns = (bool) objHDD;
                }

                object objXPSI = this.ViewState["XPSpacerImage"];
                if (objXPSI != null)
                {
                    this.MenuProps.XpSpacerImage = (string) objXPSI;
                }

                object objXPSW = this.ViewState["XPSpacerWidth"];
                if (objXPSW != null)
                {
                    this.MenuProps.XpSpacerWidth = (Unit) objXPSW;
                }

                object objWMS = this.ViewState["WebMenuStyle"];
                if (objWMS != null)
                {
                    this.MenuProps.WebMenuStyle = (WebMenuStyle) objWMS;
                }

                object objTSC = this.ViewState["TopSelectedClass"];
                if (objTSC != null)
                {
                    this.MenuProps.topSelectedClass = (string) objTSC;
                }

                // The "JSFileName" key is shared by both modes; which props object receives it
                // depends on IsMenu at this point.
                object objJSF = this.ViewState["JSFileName"];
                if (objJSF != null)
                {
                    this.MenuProps.JavaScriptFileName = (string) objJSF;
                }
            }
            else
            {
                object objDSI = this.ViewState["DefaultSelectedImage"];
                if (objDSI != null)
                {
                    this.TreeProps.DefaultSelectedImage = (string) objDSI;
                }

                object objJSF = this.ViewState["JSFileName"];
                if (objJSF != null)
                {
                    this.TreeProps.JavaScriptFileName = (string) objJSF;
                }

                // Only the path string is restored; SelectedNode itself is not set here.
                object objSelectedNode = this.ViewState["SelectedNodeString"];
                if (objSelectedNode != null)
                {
                    this.selectedNodeString = (string) objSelectedNode;
                }
            }
        }

        /// <summary>
        /// Copies mode-specific scalars from ProjectProps, MenuProps and TreeProps into the
        /// StateBag first, so they travel inside slot 0. Then it saves each child and packs
        /// everything into a 13-slot array in menu mode or an 18-slot array in tree mode. Optional
        /// style slots stay null unless their Has flag is set.
        /// </summary>
        object IStateManager.SaveViewState()
        {
            // Every StateBag write here must come before the StateBag is saved at the baseState
            // step; a write placed after that step would miss this save.
            this.ViewState["ComponentTarget"] = this.ProjectProps.ComponentTarget;

            if (this.IsMenu())
            {
                // These three booleans are stored on every save. The values below are stored only
                // when they differ from their defaults, and LoadViewState treats a missing key as
                // leave-as-is.
                this.ViewState["BorderCollapse"] = this.MenuProps.borderCollapse;

                this.ViewState["LeftHandDisplay"] = this.MenuProps.leftHandDisplay;

                this.ViewState["HideDropDowns"] = this.MenuProps.hideDropDowns;

                if (this.MenuProps.XpSpacerImage != MenuRenderProps.defaultXPSpacerImage)
                {
                    this.ViewState["XPSpacerImage"] = this.MenuProps.XpSpacerImage;
                }

                if (this.MenuProps.XpSpacerWidth != MenuRenderProps.defaultXPSpacerWidth)
                {
                    this.ViewState["XPSpacerWidth"] = this.MenuProps.XpSpacerWidth;
                }

                if (this.MenuProps.WebMenuStyle != WebMenuStyle.WebStandard)
                {
                    this.ViewState["WebMenuStyle"] = this.MenuProps.WebMenuStyle;
                }

                if (this.MenuProps.topSelectedClass != null)
                {
                    this.ViewState["TopSelectedClass"] = this.MenuProps.topSelectedClass;
                }

                if (this.MenuProps.JavaScriptFileName != MenuRenderProps.javaScriptFileNameMenuDefault)
                {
                    this.ViewState["JSFileName"] = this.MenuProps.JavaScriptFileName;
                }
            }
            else
            {
                if (this.TreeProps.DefaultSelectedImage != null)
                {
                    this.ViewState["DefaultSelectedImage"] = this.TreeProps.DefaultSelectedImage;
                }

                if (this.TreeProps.JavaScriptFileName != TreeRenderProps.javaScriptFileNameTreeDefault)
                {
                    this.ViewState["JSFileName"] = this.TreeProps.JavaScriptFileName;
                }

                // Encodes the node's position as one-based indexes from the top down, each
                // preceded by an underscore. Walking Owner upward until it is null collects the
                // indexes starting at the selected node, so the second loop reverses them. For
                // example, a node at index 2 whose owner is at index 0 with no further owner gives
                // positions ["3", "1"] and the path "_1_3".
                if (this.SelectedNode != null)
                {
                    ArrayList positions = new ArrayList();
                    for (Leaf owner = this.SelectedNode; owner != null; owner = owner.Owner)
                    {
                        positions.Add((owner.Index + 1).ToString());
                    }
                    string path = "";
                    for (int i = positions.Count - 1; i >= 0; i--)
                    {
                        path = path + "_";
                        path = path + positions[i];
                    }
                    // When SelectedNode is null, neither selectedNodeString nor the StateBag entry
                    // changes, so an earlier path stays in place.
                    this.selectedNodeString = path;
                    this.ViewState["SelectedNodeString"] = this.selectedNodeString;
                }
            }

            object baseState = null;
            object expandEffectsState = null;
            object styleState = null;
            object stylesState = null;
            object menuEventsState = null;
            object treeEventsState = null;
            object itemsState = null;
            object nodesState = null;
            object nodeMarginsState = null;
            object nodePaddingsState = null;
            object levelsState = null;

            // Slot 0 captures the StateBag after the writes above. With tracking on, the StateBag
            // saves only entries changed since tracking began.
            baseState = ((IStateManager) ViewState).SaveViewState();
            expandEffectsState = ((IStateManager) this.ExpandEffects).SaveViewState();
            styleState = ((IStateManager) this.Style).SaveViewState();
            stylesState = ((IStateManager) this.Styles).SaveViewState();

            // Only the collection and client events of the current mode are saved. The other
            // mode's locals stay null and are never placed in the array.
            if (this.IsMenu())
            {
                menuEventsState = ((IStateManager) this.MenuClientSideEvents).SaveViewState();
                itemsState = ((IStateManager) this.Items).SaveViewState();
            }
            else
            {
                treeEventsState = ((IStateManager) this.TreeClientSideEvents).SaveViewState();
                nodesState = ((IStateManager) this.Nodes).SaveViewState();
                nodeMarginsState = ((IStateManager) this.NodeMargins).SaveViewState();
                nodePaddingsState = ((IStateManager) this.NodePaddings).SaveViewState();
            }

            // Levels is saved without a null check, so it must be assigned before this method
            // runs.
            levelsState = ((IStateManager) this.Levels).SaveViewState();

            if (this.IsMenu())
            {
                // Menu layout: 0 StateBag, 1 ExpandEffects, 2 Style, 3 Styles, 4 menu events, 5
                // Items, 6 Levels. Slots 7 to 12 hold the disabled, hover, island, item, separator
                // and top-selected styles, in the order LoadViewState reads them.
                object[] state;
                state = new object[13];
                state[0] = baseState;
                state[1] = expandEffectsState;
                state[2] = styleState;
                state[3] = stylesState;
                state[4] = menuEventsState;
                state[5] = itemsState;
                state[6] = levelsState;

                if (this.MenuProps.HasDisabledStyle)
                {
                    state[7] = ((IStateManager) this.MenuProps.DisabledStyle).SaveViewState();
                }
                if (this.MenuProps.HasHoverItemStyle)
                {
                    state[8] = ((IStateManager) this.MenuProps.HoverItemStyle).SaveViewState();
                }
                if (this.MenuProps.HasIslandStyle)
                {
                    state[9] = ((IStateManager) this.MenuProps.IslandStyle).SaveViewState();
                }
                if (this.MenuProps.HasItemStyle)
                {
                    state[10] = ((IStateManager) this.MenuProps.ItemStyle).SaveViewState();
                }
                if (this.MenuProps.HasSeparatorStyle)
                {
                    state[11] = ((IStateManager) this.MenuProps.SeparatorStyle).SaveViewState();
                }
                if (this.MenuProps.HasTopSelectedStyle)
                {
                    state[12] = ((IStateManager) this.MenuProps.TopSelectedStyle).SaveViewState();
                }

                return state;
            }
            else
            {
                // Tree layout: slots 0 to 6 match the menu layout, with tree events in 4 and Nodes
                // in 5. Slot 7 holds margins and 8 paddings. Slots 9 to 17 hold the disabled,
                // hover, island, leaf, edit, node, parent, root and selected styles.
                object[] state;
                state = new object[18];
                state[0] = baseState;
                state[1] = expandEffectsState;
                state[2] = styleState;
                state[3] = stylesState;
                state[4] = treeEventsState;
                state[5] = nodesState;
                state[6] = levelsState;
                state[7] = nodeMarginsState;
                state[8] = nodePaddingsState;

                if (this.TreeProps.HasDisabledStyle)
                {
                    state[9] = ((IStateManager) this.TreeProps.DisabledStyle).SaveViewState();
                }
                if (this.TreeProps.HasHoverNodeStyle)
                {
                    state[10] = ((IStateManager) this.TreeProps.HoverNodeStyle).SaveViewState();
                }
                if (this.TreeProps.HasIslandStyle)
                {
                    state[11] = ((IStateManager) this.TreeProps.IslandStyle).SaveViewState();
                }
                if (this.TreeProps.HasLeafNodeStyle)
                {
                    state[12] = ((IStateManager) this.TreeProps.LeafNodeStyle).SaveViewState();
                }
                if (this.TreeProps.HasNodeEditStyle)
                {
                    state[13] = ((IStateManager) this.TreeProps.NodeEditStyle).SaveViewState();
                }
                if (this.TreeProps.HasNodeStyle)
                {
                    state[14] = ((IStateManager) this.TreeProps.NodeStyle).SaveViewState();
                }
                if (this.TreeProps.HasParentNodeStyle)
                {
                    state[15] = ((IStateManager) this.TreeProps.ParentNodeStyle).SaveViewState();
                }
                if (this.TreeProps.HasRootNodeStyle)
                {
                    state[16] = ((IStateManager) this.TreeProps.RootNodeStyle).SaveViewState();
                }
                if (this.TreeProps.HasSelectedNodeStyle)
                {
                    state[17] = ((IStateManager) this.TreeProps.SelectedNodeStyle).SaveViewState();
                }

                return state;
            }
        }
    }
}

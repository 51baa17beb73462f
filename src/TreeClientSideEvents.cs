using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.UltraWebNavigator;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Server-side tree event bindings for client-side
	/// (javascript) code.
	/// </summary>
	[Serializable()]
	public class TreeClientSideEvents : IStateManager
	{
		/// <summary>
		/// Set once by TrackViewState and never cleared. ViewState reads it so that a bag created
		/// later starts out tracked.
		/// </summary>
		private bool _isTrackingViewState = false;
		/// <summary>
		/// Created lazily on first access through ViewState. It stays null until some property is
		/// read or written, and SaveViewState then returns null.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// Default constructor
		/// </summary>
		public TreeClientSideEvents() { }

		#region Public properties
		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked during the drag start operation of the node control
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		public string DragStart
		{
			get
			{
				// Each property stores its handler name under a key equal to its own name. Getter
				// and setter must use the same literal, and that literal is the key in the saved
				// state.
				object oVal = ViewState["DragStart"];
				if (oVal != null)
					return (string)oVal;
				// A property never set returns null, not the "" named in DefaultValue.
				// CopyFromSerializable treats null as unset.
				return null;
			}
			set
			{
				ViewState["DragStart"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked during the drag operation of the node control
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]		
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		public string Drag
		{
			get
			{
				object oVal = ViewState["Drag"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["Drag"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked during the drop operation of the node control
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		public string Drop
		{
			get
			{
				object oVal = ViewState["Drop"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["Drop"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked during the drag end operation of the node control
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		public string DragEnd
		{
			get
			{
				object oVal = ViewState["DragEnd"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["DragEnd"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked when node enters the dragging area
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		public string DragEnter
		{
			get
			{
				object oVal = ViewState["DragEnter"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["DragEnter"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked when node leaves the dragging area
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		public string DragLeave
		{
			get
			{
				object oVal = ViewState["DragLeave"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["DragLeave"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked when node is over the dragging area
		/// </summary>
		/// <remarks>The event will not be raised unless AllowDragAndDrop = Enabled</remarks>
		/// <seealso cref="AllowDragAndDrop"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		public string DragOver
		{
			get
			{
				object oVal = ViewState["DragOver"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["DragOver"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked after edit of the node control is started.
		/// </summary>
		/// <remarks>The event will not be raised unless EnablePopupEdit is set to True</remarks>
		/// <seealso cref="EnablePopupEdit"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		public string AfterBeginNodeEdit
		{
			get
			{
				object oVal = ViewState["AfterBeginNodeEdit"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["AfterBeginNodeEdit"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked after edit of the node control is ended.
		/// </summary>
		/// <remarks>The event will not be raised unless EnablePopupEdit is 
		/// set to True and StyleSetName is set to a non-empty string.
		/// The event will be raised when EditType is set to one of the following values: ComboBox</remarks>
		/// <seealso cref="EnablePopupEdit"/>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="EditType"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		public string AfterEndNodeEdit
		{
			get
			{
				object oVal = ViewState["AfterEndNodeEdit"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["AfterEndNodeEdit"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked after the node has been selected 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		public string AfterNodeSelectionChange
		{
			get
			{
				object oVal = ViewState["AfterNodeSelectionChange"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["AfterNodeSelectionChange"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the function invoked after the node edit has completed <c>and</c> the
		/// postback has occurred to cause the server to raise the <see cref="Tree_NodeValueChanged"/>
		/// event.
		/// </summary>
		/// <remarks>
		/// The event will not be raised unless EnablePopupEdit is set to True and
		/// StyleSetName is set to a non-empty string.
		/// </remarks>
		/// <seealso cref="EnablePopupEdit"/>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="NodeEditor"/>
		/// <seealso cref="Tree_NodeValueChanged"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		public string AfterNodeUpdate
		{
			get
			{
				object oVal = ViewState["AfterNodeUpdate"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["AfterNodeUpdate"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked before edit of the node control is started.
		/// </summary>
		/// <remarks>The event will not be raised unless EnablePopupEdit is set to True</remarks>
		/// <seealso cref="EnablePopupEdit"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		public string BeforeBeginNodeEdit
		{
			get
			{
				object oVal = ViewState["BeforeBeginNodeEdit"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["BeforeBeginNodeEdit"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked before edit of the node control is ended.
		/// </summary>
		/// <remarks>The event will not be raised unless EnablePopupEdit is set to True</remarks>
		/// <seealso cref="EnablePopupEdit"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		public string BeforeEndNodeEdit
		{
			get
			{
				object oVal = ViewState["BeforeEndNodeEdit"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["BeforeEndNodeEdit"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked <c>before</c> the node has been selected 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, oldNodeId, newNodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		public string BeforeNodeSelectionChange
		{
			get
			{
				object oVal = ViewState["BeforeNodeSelectionChange"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["BeforeNodeSelectionChange"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the funciton to invoke <c>before</c> the node edit
		/// has completed and the server's
		/// <see cref="Tree_NodeValueChanged"/>
		/// is raised.
		/// </summary>
		/// <remarks>
		/// The event will not be raised unless EnablePopupEdit is set to True and
		/// StyleSetName is set to a non-empty string.
		/// </remarks>
		/// <seealso cref="EnablePopupEdit"/>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="NodeEditor"/>
		/// <seealso cref="Tree_NodeValueChanged"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		public string BeforeNodeUpdate
		{
			get
			{
				object oVal = ViewState["BeforeNodeUpdate"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["BeforeNodeUpdate"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is fired when
		/// a node's checkbox is clicked, 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, bChecked")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		public string NodeChecked
		{
			get
			{
				object oVal = ViewState["NodeChecked"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["NodeChecked"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked during the key down operation of the node control.
		/// </summary>
		/// <remarks>The event will not be raised unless EnablePopupEdit is set to True and
		/// StyleSetName is set to a non-empty string.
		/// The event will be raised when EditType is set to one of the following values: ComboBox</remarks>
		/// <seealso cref="EnablePopupEdit"/>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="EditType"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		public string EditKeyDown
		{
			get
			{
				object oVal = ViewState["EditKeyDown"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["EditKeyDown"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked during the key up operation of the node control
		/// </summary>
		/// <remarks>The event will not be raised unless EnablePopupEdit is set to True and
		/// StyleSetName is set to a non-empty string.
		/// The event will be raised when EditType is set to one of the following values: ComboBox</remarks>
		/// <seealso cref="EnablePopupEdit"/>
		/// <seealso cref="StyleSetName"/>
		/// <seealso cref="EditType"/>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		public string EditKeyUp
		{
			get
			{
				object oVal = ViewState["EditKeyUp"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["EditKeyUp"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked after all the nodes 
		/// are written on the client navigation control.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		public string InitializeTree
		{
			get
			{
				object oVal = ViewState["InitializeTree"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["InitializeTree"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked during the key down operation of the node control
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		public string KeyDown
		{
			get
			{
				object oVal = ViewState["KeyDown"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["KeyDown"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of Event handler that is invoked during the key up operation of the node control
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		public string KeyUp
		{
			get
			{
				object oVal = ViewState["KeyUp"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["KeyUp"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the Event handler that is invoked when the node is being clicked
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		public string NodeClick
		{
			get
			{
				object oVal = ViewState["NodeClick"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["NodeClick"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is fired when
		/// a node is collapsed, 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		public string NodeCollapse
		{
			get
			{
				object oVal = ViewState["NodeCollapse"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["NodeCollapse"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is fired when
		/// a node is expanded, 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		public string NodeExpand
		{
			get
			{
				object oVal = ViewState["NodeExpand"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["NodeExpand"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of the client-side event handler that is fired when
		/// a node's children need to be loaded 
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( UITypeEditor ) )]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		public string DemandLoad
		{
			get
			{
				object oVal = ViewState["DemandLoad"];
				if (oVal != null)
					return (string)oVal;
				return null;
			}
			set
			{
				ViewState["DemandLoad"] = value;
			}
		}

		#endregion

		/// <summary>
		/// For use by the Properties editor -- has no real use in practice.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		#region Public methods
		/// <summary>
		/// Resets all properties to default values
		/// </summary>
		public void Reset()
		{
			// Assigns "" rather than removing keys, so every getter then returns "", not null.
			// CopyFromSerializable from a reset object therefore overwrites every property. Reset,
			// CopyFrom and CopyFromSerializable each list all 25 properties by hand, so a new
			// property must be added to all three.
			this.AfterBeginNodeEdit = "";
			this.AfterEndNodeEdit = "";
			this.AfterNodeSelectionChange = "";
			this.AfterNodeUpdate = "";
			this.BeforeBeginNodeEdit = "";
			this.BeforeEndNodeEdit = "";
			this.BeforeNodeSelectionChange = "";
			this.BeforeNodeUpdate = "";
			this.NodeChecked = "";
			this.EditKeyDown = "";
			this.EditKeyUp = "";
			this.InitializeTree = "";
			this.KeyDown = "";
			this.KeyUp = "";
			this.NodeClick = "";
			this.NodeCollapse = "";
			this.NodeExpand = "";
			this.DemandLoad = "";
			this.DragStart = "";
			this.Drag = "";
			this.Drop = "";
			this.DragEnd = "";
			this.DragEnter = "";
			this.DragLeave = "";
			this.DragOver = "";
		}

		/// <summary>
		/// Copies properties from passed-in object and returns the passed-in object.
		/// </summary>
		public TreeClientSideEvents CopyFrom( TreeClientSideEvents passin )
		{
			// Copies every property, nulls included, so a property unset in passin clears the
			// value here. CopyFromSerializable skips nulls instead.
			this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			this.AfterNodeUpdate = passin.AfterNodeUpdate;
			this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			this.NodeChecked = passin.NodeChecked;
			this.EditKeyDown = passin.EditKeyDown;
			this.EditKeyUp = passin.EditKeyUp;
			this.InitializeTree = passin.InitializeTree;
			this.KeyDown = passin.KeyDown;
			this.KeyUp = passin.KeyUp;
			this.NodeClick = passin.NodeClick;
			this.NodeCollapse = passin.NodeCollapse;
			this.NodeExpand = passin.NodeExpand;
			this.DemandLoad = passin.DemandLoad;
			this.DragStart = passin.DragStart;
			this.Drag = passin.Drag;
			this.Drop = passin.Drop;
			this.DragEnd = passin.DragEnd;
			this.DragEnter = passin.DragEnter;
			this.DragLeave = passin.DragLeave;
			this.DragOver = passin.DragOver;

			// Returns the argument, not this.
			return passin;
		}

		/// <summary>
		/// Copies properties from passed in object, overwriting only
		/// those properties where the object value isn't null.
		/// </summary>
		internal TreeClientSideEvents CopyFromSerializable( TreeClientSideEvents passin )
		{
			// Only non-null values overwrite. An empty string still replaces the current value; an
			// unset property leaves it.
			if (passin.AfterBeginNodeEdit != null)
				this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			if (passin.AfterEndNodeEdit != null)
				this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			if (passin.AfterNodeSelectionChange != null)
				this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			if (passin.AfterNodeUpdate != null)
				this.AfterNodeUpdate = passin.AfterNodeUpdate;
			if (passin.BeforeBeginNodeEdit != null)
				this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			if (passin.BeforeEndNodeEdit != null)
				this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			if (passin.BeforeNodeSelectionChange != null)
				this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			if (passin.BeforeNodeUpdate != null)
				this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			if (passin.NodeChecked != null)
				this.NodeChecked = passin.NodeChecked;
			if (passin.EditKeyDown != null)
				this.EditKeyDown = passin.EditKeyDown;
			if (passin.EditKeyUp != null)
				this.EditKeyUp = passin.EditKeyUp;
			if (passin.InitializeTree != null)
				this.InitializeTree = passin.InitializeTree;
			if (passin.KeyDown != null)
				this.KeyDown = passin.KeyDown;
			if (passin.KeyUp != null)
				this.KeyUp = passin.KeyUp;
			if (passin.NodeClick != null)
				this.NodeClick = passin.NodeClick;
			if (passin.NodeCollapse != null)
				this.NodeCollapse = passin.NodeCollapse;
			if (passin.NodeExpand != null)
				this.NodeExpand = passin.NodeExpand;
			if (passin.DemandLoad != null)
				this.DemandLoad = passin.DemandLoad;
			if (passin.DragStart != null)
				this.DragStart = passin.DragStart;
			if (passin.Drag != null)
				this.Drag = passin.Drag;
			if (passin.Drop != null)
				this.Drop = passin.Drop;
			if (passin.DragEnd != null)
				this.DragEnd = passin.DragEnd;
			if (passin.DragEnter != null)
				this.DragEnter = passin.DragEnter;
			if (passin.DragLeave != null)
				this.DragLeave = passin.DragLeave;
			if (passin.DragOver != null)
				this.DragOver = passin.DragOver;

			return passin;
		}
		#endregion

		#region ViewState
		[Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected System.Web.UI.StateBag ViewState
		{
			get
			{
				if( _viewState == null )
				{
					// StateBag(false) makes keys case-sensitive, so "DragStart" and "dragstart"
					// would be separate entries.
					_viewState = new StateBag( false );

					// If tracking began before the bag existed, it starts here, so changes from
					// now on are saved.
					if( _isTrackingViewState )
						( (IStateManager)_viewState ).TrackViewState();
				}

				return _viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState( object savedState )
		{
			( (IStateManager)ViewState ).LoadViewState( savedState );
		}

		object IStateManager.SaveViewState()
		{
			// Null when no property was ever touched.
			return ( _viewState != null ) ? ( (IStateManager)_viewState ).SaveViewState() : null;
		}

		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;

			// A bag that doesn't exist yet starts tracking when ViewState creates it, because
			// _isTrackingViewState is already true.
			if( _viewState != null )
				( (IStateManager)_viewState ).TrackViewState();
		}

		#endregion	//ViewState
	}
}

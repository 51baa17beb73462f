namespace Infragistics.WebUI.UltraWebNavigator
{
	#region EventHandler Delegates
	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	MenuItemClickedEventHandler	( object sender, WebMenuItemEventArgs e );

    /// <summary>
    /// Event delegate used for the MenuItemChecked event.
    /// </summary>
    public delegate void MenuItemCheckedEventHandler(object sender, WebMenuItemCheckedEventArgs e);

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	MenuItemBoundEventHandler	( object sender, WebMenuItemEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeSelectionChangeEventHandler( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeClickedEventHandler		( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeChangedEventHandler		( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeBoundEventHandler		( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeAddedEventHandler		( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeRemovedEventHandler		( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeDroppedEventHandler		( object sender, WebTreeNodeDroppedEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeExpandedEventHandler	( object sender, WebTreeNodeEventArgs e );

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	NodeCollapsedEventHandler	( object sender, WebTreeNodeEventArgs e );

    /// <summary>
    /// Event delegate used for the NodeChecked event.
    /// </summary>
    public delegate void NodeCheckedEventHandler(object sender, WebTreeNodeCheckedEventArgs e);

	/// <summary>
	/// Event delegate used for initializing certain events.
	/// </summary>
	public delegate void	DemandLoadEventHandler		( object sender, WebTreeNodeEventArgs e );
	#endregion EventHandler Delegates
}

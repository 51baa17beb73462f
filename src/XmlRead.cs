/*
 * Reads a navigation project stored as XML into the property objects and node collections used to
 * render a tree or a menu. ReadXmlDoc finds the IGTree element, scans its direct children for
 * ProjectProperties, TreeProperties, Styles, Levels and Nodes, and hands each one to its own
 * parser; two flags decide whether the property and style sections and the node sections are read.
 * ReadXmlFile and TransformXmlDocIn build an XmlDocument, from a file or from an XSLT result, and
 * pass it to ReadXmlDoc, while FillNodes loads only node data into a collection the caller
 * supplies. The parsers share no state: each walks the child elements of one XmlNode, matches
 * element names exactly and case-sensitively, and writes into the ProjectProps, RenderProps,
 * collection or style object it is given. Unmatched element names are skipped, and numeric or
 * boolean text goes through Convert, so malformed values raise exceptions that reach the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Security.Permissions;
using System.Security.Principal;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// XmlRead
	/// 
	/// Core XML loading functionality.  Loads treenode data from XML and to binary.
	/// </summary>
	public class XmlRead
	{
		/// <summary>
		/// Read xml into
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <returns></returns>
		public int ReadXmlDoc( bool bParseNodes, bool bParseStyles, XmlDocument xmlDoc, ProjectProps pp, RenderProps rp )	// load bin - load the binary data structure
		{
			try
			{
				// Accepts IGTree as the first child, as the next sibling of the first child (for
				// example after an XML declaration), or as the first child of that sibling. When
				// the first child is not IGTree, the document must have a second top-level node.
				// In the last case that node's first child is used whatever its name.
				XmlNode node = xmlDoc.FirstChild;
				XmlNode nodeIGTree = null;
				if( node.Name != "IGTree" )
				{
					XmlNode nextnode = node.NextSibling;
					if( nextnode.Name == "IGTree" )
					{
						nodeIGTree = nextnode;
					}
					else
					{
						nodeIGTree = nextnode.FirstChild;
					}
				}
				else
				{
					nodeIGTree = node;
				}
		
				//top project properties node only, inconsequential per tree
				XmlNode child = nodeIGTree.FirstChild;
				// Only the first ProjectProperties child is used, because the break ends the scan.
				// When pp is null the section is skipped entirely.
				while( child != null )
				{
					if( child.Name == "ProjectProperties" )
					{
						if( pp != null ) 
						{
							// When rp.IsNavStudio is false, the section is parsed first into a
							// scratch ProjectProps so its ComponentTarget can be checked before pp
							// is overwritten.
							if( !rp.IsNavStudio )	// if true, watch out!
							{
								ProjectProps ppLoaded = new ProjectProps();
								ParseProjectProperties( ppLoaded, child );

								// dont allow component type to differ between curren and loaded
								if( pp.ComponentTarget == ComponentTarget.ClassicTree || pp.ComponentTarget == ComponentTarget.HierarchicalTree )
								{
									if( ppLoaded.ComponentTarget != ComponentTarget.ClassicTree  &&
										ppLoaded.ComponentTarget != ComponentTarget.HierarchicalTree )
									{
										throw new NotSupportedException( SR.GetString("LE_V2_Exception_7") );
									}
								}

								if( pp.ComponentTarget == ComponentTarget.HorizontalMenu ||
									pp.ComponentTarget == ComponentTarget.PopupMenu ||
									pp.ComponentTarget == ComponentTarget.VerticalMenu  )
								{
									if( ppLoaded.ComponentTarget != ComponentTarget.HorizontalMenu &&
										ppLoaded.ComponentTarget != ComponentTarget.PopupMenu &&
										ppLoaded.ComponentTarget != ComponentTarget.VerticalMenu  )
									{
										throw new NotSupportedException( SR.GetString("LE_V2_Exception_8") );
									}
								}

							} // not navstudio

							// Only the fields whose elements appear in the section are
							// overwritten; the rest of pp keeps its values.
							ParseProjectProperties( pp, child );
						}
						break;
					}
					child = child.NextSibling;
				}

				// read styles and hierarcy node properties
				if( bParseStyles )
				{
					child = nodeIGTree.FirstChild;
					while( child != null )
					{
						if( child.Name == "TreeProperties" )
						{
							ParseProperties( bParseStyles, bParseNodes, rp, child );
							break;
						}
						child = child.NextSibling;
					}

					child = nodeIGTree.FirstChild;
					while( child != null )
					{
						if( child.Name == "Styles" )
						{
							ParseStyles( rp.Styles, child );
							break;
						}
						child = child.NextSibling;
					}
					
					child = nodeIGTree.FirstChild;
					while( child != null )
					{
						if( child.Name == "Levels" )
						{
							// bParseNodes is passed on so that level column and relation names are
							// read only when nodes are also being loaded.
							ParseLevels( rp.Levels, child, bParseNodes );
							break;
						}
						child = child.NextSibling;
					}
				}

				// read nodes
				if( bParseNodes )
				{
					// Unlike the scans above, this loop has no break. Each Nodes child replaces
					// rp.Items or rp.Nodes with a fresh collection, so the content of the last
					// Nodes section is what remains. pp must be non-null here because pp.IsMenu()
					// selects between items and nodes.
					child = nodeIGTree.FirstChild;
					while( child != null )
					{
						if( child.Name == "Nodes" )
						{
							// The control is read from rp.leafs before the collection is replaced
							// and is passed to rp.leafs.setControl after the new one is filled.
							WebControl control = rp.leafs.Control;
							if( pp.IsMenu() ) 
							{
								rp.Items = new Items();
								ParseItems( rp.Items, child );
							}
							else
							{
								rp.Nodes = new Nodes();
								ParseNodes( rp.Nodes, child );
							}
							rp.leafs.setControl( control );
						}
						child = child.NextSibling;
					}
				}
			}
			catch( Exception e )
			{
				throw e;
			}

			// The value is always 1; failures are reported only by exceptions.
			return 1;
		}


		/// <summary>
		/// Used by run-time API xml loader only.  Includes targeted loading of nodes into a collection.
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <returns></returns>
		internal int FillNodes( XmlDocument xmlDoc, LeafCollection leafs )	// load bin - load the binary data structure
		{
			try
			{				
				// The XPath finds the first Nodes element at any depth in document order. The loop
				// then also parses each following sibling named Nodes into the same collection.
				// Nested Nodes inside a Node are handled by the recursion in ParseLeafs, not here.
				XmlNode nodeNodes = xmlDoc.SelectSingleNode( "descendant::Nodes" );
				while( null != nodeNodes )
				{
					if( nodeNodes.Name == "Nodes" )
					{
						// Items is tested first; any other LeafCollection is cast to Nodes, so a
						// collection of another type throws InvalidCastException.
						if( leafs is Items ) 
						{
							ParseItems( (Items)leafs, nodeNodes );
						}
						else
						{
							ParseNodes( (Nodes) leafs, nodeNodes );
						}
					}
					nodeNodes = nodeNodes.NextSibling;
				}
			}
			catch( Exception e )
			{
				throw e;
			}

			return 1;
		}

		public void ReadXmlFile( bool bParseNodes, bool bParseStyles, string filename, ProjectProps pp, RenderProps rp )
		{
			//Load the file into the XML Document
			string FilePath = filename;
			XmlDocument xmlDoc = new XmlDocument();
			XmlTextReader xmlReader = new XmlTextReader(FilePath);
			// With no resolver, external resources such as a referenced DTD are not fetched while
			// the document loads.
			xmlReader.XmlResolver = null;
			try 
			{
				xmlDoc.Load(xmlReader);
				this.ReadXmlDoc( bParseNodes, bParseStyles, xmlDoc, pp, rp );
			}
			catch(Exception e) 
			{
				// rethrow FNF exception since this is is user friendly.
				throw e;
			} 
			finally
			{
				// The reader is closed whether loading or parsing succeeds or throws, so the file
				// handle is released on both paths.
				xmlReader.Close();
			}
		}

		/// <summary>
		/// Each child is checked with independent if statements. A ComponentTarget or BrowserTarget
		/// value that is not listed, such as "hierarchicaltree" in lower case, leaves the existing
		/// value unchanged.
		/// </summary>
		public void ParseProjectProperties( ProjectProps pp, XmlNode xmlNodes )
		{
			XmlNode xmlNode = xmlNodes.FirstChild;
			while( xmlNode != null )
			{
				if( xmlNode.Name == "HTMLFileName" ) 
					pp.HtmlFilename = xmlNode.InnerText;
				if( xmlNode.Name == "ComponentTarget" ) 
				{
					string resultString = xmlNode.InnerText;
					if( resultString == "HierarchicalTree" ) 
						pp.ComponentTarget = ComponentTarget.HierarchicalTree;
					if( resultString == "ClassicTree" ) 
						pp.ComponentTarget = ComponentTarget.ClassicTree;
					if( resultString == "HorizontalMenu" ) 
						pp.ComponentTarget = ComponentTarget.HorizontalMenu;
					if( resultString == "VerticalMenu" ) 
						pp.ComponentTarget = ComponentTarget.VerticalMenu;
					if( resultString == "PopupMenu" ) 
						pp.ComponentTarget = ComponentTarget.PopupMenu;
				}
				if( xmlNode.Name == "BrowserTarget" ) 
				{
					string resultString = xmlNode.InnerText;
					if( resultString == "Auto" ) 
						pp.BrowserTarget = BrowserTarget.Auto;
					if( resultString == "UpLevel" ) 
						pp.BrowserTarget = BrowserTarget.UpLevel;
					if( resultString == "DownLevel" ) 
						pp.BrowserTarget = BrowserTarget.DownLevel;
				}
				xmlNode = xmlNode.NextSibling;
			}
		}
		
		/// <summary>
		/// Expandable, RenderAnchors and Editable are reset before the scan, so a file without
		/// those elements yields true, false and false. Editable becomes true whenever the element
		/// is present, whatever its text.
		/// </summary>
		public void ParseProperties( bool bParseStyles, bool bParseNodes, RenderProps rp, XmlNode xmlNodes )
		{
			XmlNode xmlNode = xmlNodes.FirstChild;
			rp.Expandable = true;
			rp.RenderAnchors = false;
			rp.Editable = false;

			while( xmlNode != null )
			{
				// Name is tested outside the else-if chain and only when nodes are being loaded.
				if( bParseNodes && xmlNode.Name == "Name" ) 
					rp.Name = xmlNode.InnerText;
				if( xmlNode.Name == "TargetUrl" ) 
					rp.TargetUrl = xmlNode.InnerText;
				else if( xmlNode.Name == "TargetFrame" ) 
					rp.TargetFrame = xmlNode.InnerText;
				else if( xmlNode.Name == "Section508Compliant" ) 
					rp.Section508Compliant = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == "LeafNodeImageUrl" ) 
					rp.LeafNodeImageUrl = xmlNode.InnerText;
				else if( xmlNode.Name == "RootNodeImageUrl" ) 
					rp.RootNodeImageUrl = xmlNode.InnerText;
				else if( xmlNode.Name == "ParentNodeImageUrl" ) 
					rp.ParentNodeImageUrl = xmlNode.InnerText;
				else if( xmlNode.Name == "InitialExpandDepth" )
					rp.InitialExpandDepth = Convert.ToInt32( xmlNode.InnerText );
				else if( xmlNode.Name == "MaxDataBindDepth" )
					rp.MaxDataBindDepth = Convert.ToInt32( xmlNode.InnerText );
				else if( xmlNode.Name == "Indentation" ) 
					rp.Indentation = Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == "ItemPaddingTop" )
					rp.ItemPaddingTop = Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == "ItemPaddingSubMenus" )
					rp.ItemPaddingSubMenus = Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == "CellPadding" ) 
				{
					// CellPadding sets both paddings, so element order decides the result.
					// CellPadding 3 followed by ItemPaddingTop 5 gives Top 5 and SubMenus 3, while
					// the reverse order gives 3 for both. Int16 conversion throws
					// OverflowException outside -32768 to 32767.
					rp.ItemPaddingTop = Convert.ToInt16( xmlNode.InnerText );
					rp.ItemPaddingSubMenus = Convert.ToInt16( xmlNode.InnerText );
				}
				else if( xmlNode.Name == "Margin" )
				{
					// ParseMargin creates a Margin only when the element has children, so an empty
					// Margin element sets NodeMargins to null. The same holds for Padding below.
					rp.NodeMargins = ParseMargin( xmlNode, null );
				}
				else if( xmlNode.Name == "Padding" )
				{
					rp.NodePaddings = ParsePadding( xmlNode, null );
				}
				else if( xmlNode.Name == "ItemSpacingTop" )
					rp.ItemSpacingTop = Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == "ItemSpacingSubMenus" )
					rp.ItemSpacingSubMenus = Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == "CellSpacing" )
				{
					// CellSpacing works like CellPadding: it writes both spacings, and a later
					// ItemSpacingTop or ItemSpacingSubMenus element overrides one of them.
					rp.ItemSpacingTop = Convert.ToInt16( xmlNode.InnerText );
					rp.ItemSpacingSubMenus = Convert.ToInt16( xmlNode.InnerText );
				}
				else if( xmlNode.Name == "Expandable" )
					rp.Expandable = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == "CompactRendering" )
					rp.CompactRendering = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == "SingleBranchExpand" )
					rp.SingleBranchExpand = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == "RenderAnchors" )
					rp.RenderAnchors = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == "TopAlignment" ) 
				{
					// Any text other than Center or Right, including empty text, gives Left.
					if( xmlNode.InnerText == "Center" ) 
						rp.TopAlignment = TextAlignment.Center;
					else if( xmlNode.InnerText == "Right" ) 
						rp.TopAlignment = TextAlignment.Right;
					else 
						rp.TopAlignment = TextAlignment.Left;
				}
				else if( xmlNode.Name == "ExpandImage" ) 
				{
					// Any image name other than igNone also sets SubMenuImage, but igNone clears
					// only ExpandImage. A SubMenuImage element later in the file overrides either
					// result.
					if( xmlNode.InnerText == "igNone" )
						rp.ExpandImage = null;	// none
					else 
					{
						rp.ExpandImage = xmlNode.InnerText;
						rp.SubMenuImage = xmlNode.InnerText;
					}
				}
				else if( xmlNode.Name == "SubMenuImage" ) 
				{
					// The text igNone clears the submenu image; any other text is stored as the
					// image.
					if( xmlNode.InnerText == null )
						rp.SubMenuImage = null;	// none
					else if( xmlNode.InnerText != null && xmlNode.InnerText == "igNone" )	// none
						rp.SubMenuImage = null;
					else rp.SubMenuImage = xmlNode.InnerText;
				}
				else if( xmlNode.Name == "TopSelectedClass" ) 
					rp.MenuProps.topSelectedClass = xmlNode.InnerText;
				else if( xmlNode.Name == "CollapseImage" ) 
					rp.CollapseImage = xmlNode.InnerText;
				else if( xmlNode.Name == "ImageDirectory" ) 
					rp.ImageDirectory = xmlNode.InnerText;
				else if( xmlNode.Name == "Editable" ) 
					rp.Editable = true;
				else if( bParseStyles )
				{
					// This branch is reached only when no name above matched. Its two chains are
					// both evaluated, but their names do not overlap, so at most one assignment
					// happens per element.
					if( xmlNode.Name == "CheckBoxes" )
						rp.CheckBoxes = true;
					else if( xmlNode.Name == "DisabledClass" ) 
						rp.DisabledClass = xmlNode.InnerText;
					else if( xmlNode.Name == "WebMenuStyle" ) 
					{
						// WebMenuStyle values other than WinClient and XPClient leave the current
						// value unchanged.
						if( xmlNode.InnerText == "WinClient" ) 
							rp.MenuProps.WebMenuStyle = WebMenuStyle.WinClient;
						else if( xmlNode.InnerText == "XPClient" ) 
							rp.MenuProps.WebMenuStyle = WebMenuStyle.XPClient;
					}
					else if( xmlNode.Name == "ExpandEffects" ) 
						rp.ExpandEffects = ParseExpandEffects( xmlNode );
					else if( xmlNode.Name == "XPSpacerImage" ) 
						rp.MenuProps.XpSpacerImage = xmlNode.InnerText;
					else if( xmlNode.Name == "XPSpacerWidth" ) 
						rp.MenuProps.XpSpacerWidth = new Unit( xmlNode.InnerText );

					// The named Style entries are parsed into the style objects already held by rp
					// and rp.TreeProps, changing them in place.
					if( xmlNode.Name == "CssClass" ) 
						rp.CssClass = xmlNode.InnerText;
					else if( xmlNode.Name == "IslandClass" ) 
						rp.DefaultIslandClass = xmlNode.InnerText;
					else if( xmlNode.Name == "HiliteClass" ) 
						rp.HiliteClass = xmlNode.InnerText;
					else if( xmlNode.Name == "HoverClass" ) 
						rp.HoverClass = xmlNode.InnerText;
					else if( xmlNode.Name == "SeparatorClass" ) 
						rp.SeparatorClass = xmlNode.InnerText;
					else if( xmlNode.Name == "DefaultItemClass" ) 
						rp.DefaultItemClass = xmlNode.InnerText;
					else if( xmlNode.Name == "DefaultImage" ) 
						rp.DefaultImage = xmlNode.InnerText;
					else if( xmlNode.Name == "DefaultSelectedImage" ) 
						rp.TreeProps.DefaultSelectedImage = xmlNode.InnerText;
					else if( xmlNode.Name ==   "Style" ) 
						ParseStyle( xmlNode, rp.Style  );
					else if( xmlNode.Name ==   "HoverNodeStyle"  ) 
						ParseStyle( xmlNode, rp.TreeProps.HoverNodeStyle );
					else if( xmlNode.Name ==   "LeafNodeStyle" ) 
						ParseStyle( xmlNode, rp.TreeProps.LeafNodeStyle );
					else if( xmlNode.Name ==   "ParentNodeStyle" ) 
						ParseStyle( xmlNode, rp.TreeProps.ParentNodeStyle );
					else if( xmlNode.Name ==   "RootNodeStyle" ) 
						ParseStyle( xmlNode, rp.TreeProps.RootNodeStyle );
					else if( xmlNode.Name ==   "SelectedNodeStyle" ) 
						ParseStyle( xmlNode, rp.TreeProps.SelectedNodeStyle  );
				}

				xmlNode = xmlNode.NextSibling;
			}
		}

		public void ParseNodes( Nodes nodes, XmlNode xmlNodes )
		{
			// Builds Node objects, using the tree-specific property names in ParseLeafs.
			ParseLeafs( nodes, xmlNodes, false );
		}

		public void ParseItems( Items nodes, XmlNode xmlNodes )
		{
			// Builds Item objects, using the menu-specific property names in ParseLeafs.
			ParseLeafs( nodes, xmlNodes, true );
		}

		/// <summary>
		/// Each Node child element becomes a new Item or Node and is added to the collection before
		/// its properties are read. Children with other names are ignored. A nested Nodes element
		/// recurses into the new leaf's own child collection, so any depth of hierarchy is built.
		/// </summary>
		public void ParseLeafs( LeafCollection leafs, XmlNode xmlNodes, bool bIsMenu )
		{	
			XmlNode child = xmlNodes.FirstChild;
			while( child != null )
			{
				if( child.Name != "Node" )
				{
					child = child.NextSibling;
					continue;
				}
				Leaf leaf;
				if( bIsMenu ) 
					leaf = new Item();
				else
					leaf = new Node();

				leafs.Add(leaf);

				XmlNode propertyNode = child.FirstChild;
				while( propertyNode != null )
				{
			
					if( propertyNode.Name == "Text" ) 
						leaf.Text = propertyNode.InnerText;
					else if( propertyNode.Name == "Url" ) 
						leaf.TargetUrl = propertyNode.InnerText;
					else if( propertyNode.Name == "Target" ) 
						leaf.TargetFrame = propertyNode.InnerText;
					else if( propertyNode.Name == "Image" ) 
						leaf.ImageUrl = propertyNode.InnerText;
					else if( propertyNode.Name == "CssClass" ) 
						leaf.CssClass = propertyNode.InnerText;
					else if( propertyNode.Name == "IslandClass" ) 
						leaf.IslandClass = propertyNode.InnerText;
					else if( propertyNode.Name == "HoverClass" ) 
						leaf.HoverClass = propertyNode.InnerText;
					else if( propertyNode.Name == "CheckBox" )
					{
						// Only "0" and "1" are recognised; any other text leaves CheckBox at its
						// default.
						if( propertyNode.InnerText == "0" ) 
							leaf.CheckBox = CheckBoxes.False;
						else if( propertyNode.InnerText == "1" ) 
							leaf.CheckBox = CheckBoxes.True;
					}
					else if( propertyNode.Name == "Checked" )
						leaf.Checked = Convert.ToBoolean( propertyNode.InnerText );
					else if( propertyNode.Name == "Enabled" )
						leaf.Enabled = Convert.ToBoolean( propertyNode.InnerText );
					else if( propertyNode.Name == "Hidden" )
						leaf.Hidden = Convert.ToBoolean( propertyNode.InnerText );
					else if( propertyNode.Name == "Style" ) 
						ParseStyle( propertyNode, leaf.Style );
					else 
					{
						// Names not shared by both kinds are matched here against the menu-only or
						// tree-only property set.
						if( bIsMenu )
						{
							Item item = (Item)leaf;
							// Separator is tested outside the chain that follows, so it is matched
							// independently of HoverImageUrl and Tag.
							if( propertyNode.Name == "Separator" )
								item.Separator = Convert.ToBoolean( propertyNode.InnerText );
							if( propertyNode.Name ==  "HoverImageUrl" ) 
								item.HoverImageUrl = propertyNode.InnerText;
							else if( propertyNode.Name == "Tag" ) 
								item.Tag = propertyNode.InnerText;
						}
						else
						{
							Node node = (Node)leaf;
							if( propertyNode.Name == "Title") 
								node.Title = propertyNode.InnerText;
							else if( propertyNode.Name == "HiliteClass") 
								node.HiliteClass = propertyNode.InnerText;
							else if( propertyNode.Name == "SelectedImageUrl") 
								node.SelectedImageUrl = propertyNode.InnerText;
							else if( propertyNode.Name == "Expanded" )
								node.Expanded = Convert.ToBoolean( propertyNode.InnerText );
							else if( propertyNode.Name == "ShowExpand" )
								node.ShowExpand = Convert.ToBoolean( propertyNode.InnerText );
							else if( propertyNode.Name == "Margin" )
								ParseMargin( propertyNode, node.Margin );
							else if( propertyNode.Name == "Padding" )
								ParsePadding( propertyNode, node.Padding );
							else if( propertyNode.Name == "DataKey" ) 
								node.DataKey = propertyNode.InnerText;
							else if( propertyNode.Name == "Tag") 
								node.Tag = propertyNode.InnerText;
						}
					}

					// process children
					if( propertyNode.Name == "Nodes" )
					{
						if( bIsMenu )
						{
							Item item = (Item)leaf;
							ParseItems( item.Items, propertyNode );
						}
						else 
						{
							Node node = (Node)leaf;
							ParseNodes( node.Nodes, propertyNode );
						}
					}

					propertyNode = propertyNode.NextSibling;
				}
				child = child.NextSibling;
			}
		}

		// styles
		public void ParseStyles( Styles styles, XmlNode xmlNodes )
		{
			XmlNode child = xmlNodes.FirstChild;
			while( child != null )
			{
				if( child.Name == "Style" )
				{
					// With a null target, ParseStyle creates a Style only if the element has
					// children.
					Style parsedStyle = ParseStyle( child, null  );
					
					// this conversion is necessary for properly referencing custom class with deriving from WebControls.Style
					Style style = new Style();
					style.CopyFrom( parsedStyle );
					// The entry is keyed by the CssClass read from the element, and the copy is
					// stored rather than the parsed object.
					styles.Add( parsedStyle.CssClass, style );
				}
				
				child = child.NextSibling;
			}
		}

		/// <summary>
		/// The target Style is created only once a child is seen. An empty element therefore
		/// returns whatever style was passed in, which may be null.
		/// </summary>
		public Infragistics.WebUI.Shared.Style ParseStyle( XmlNode xmlStyle, Infragistics.WebUI.Shared.Style style )
		{
			XmlNode child = xmlStyle.FirstChild;
			while( child != null )
			{
				if( style == null)
					// new
					style = new Style();

				if( child.Name == "CssClass" )
				{
					style.CssClass = child.InnerText;
				}
				else if( child.Name == "BackColor" )
				{
					// The text is a signed 32-bit ARGB value. For example, -16777216 is
					// 0xFF000000, opaque black, and -65536 is 0xFFFF0000, opaque red.
					style.BackColor = Color.FromArgb( Convert.ToInt32( child.InnerText ) );
				}
				else if( child.Name == "ForeColor" )
				{
					style.ForeColor = Color.FromArgb( Convert.ToInt32( child.InnerText ) );
				}
				else if( child.Name == "BorderColor" )
				{
					style.BorderColor = Color.FromArgb( Convert.ToInt32( child.InnerText ) );
				}
				else if( child.Name == "BorderWidth" )
				{
					// Unit parses text such as "1px" or "50%".
					style.BorderWidth = new Unit( child.InnerText );
				}
				else if( child.Name == "BorderStyle" )
				{
					string resultString = child.InnerText;
					// Only the nine listed names are recognised; any other text leaves BorderStyle
					// unchanged.
					if( resultString == "None" ) 
						style.BorderStyle = BorderStyle.None;
					if( resultString == "Dotted" ) 
						style.BorderStyle = BorderStyle.Dotted;
					if( resultString == "Dashed" ) 
						style.BorderStyle = BorderStyle.Dashed;
					if( resultString == "Solid" ) 
						style.BorderStyle = BorderStyle.Solid;
					if( resultString == "Double" ) 
						style.BorderStyle = BorderStyle.Double;
					if( resultString == "Groove" ) 
						style.BorderStyle = BorderStyle.Groove;
					if( resultString == "Ridge" ) 
						style.BorderStyle = BorderStyle.Ridge;
					if( resultString == "Inset" ) 
						style.BorderStyle = BorderStyle.Inset;
					if( resultString == "Outset" ) 
						style.BorderStyle = BorderStyle.Outset;
				}
				else if( child.Name == "BackgroundImage" )
				{
					style.BackgroundImage = child.InnerText;
				}
				else if( child.Name == "CustomRules" )
				{
					style.CustomRules = child.InnerText;
				}
				else if( child.Name == "Font" )
				{
					ParseFont( style, child );
				}
				else if( child.Name == "Height" )
				{
					style.Height = new Unit( child.InnerText );
				}
				else if( child.Name == "Width" )
				{
					style.Width = new Unit( child.InnerText );
				}
				else if( child.Name == "Margin" )
				{
					// The style's own Margin and Padding objects are filled in place.
					ParseMargin( child, style.Margin );
				}
				else if( child.Name == "Padding" )
				{
					ParsePadding( child, style.Padding );
				}
				else if( child.Name == "Cursor" )
				{	
					// Only NotSet, Default and Hand are recognised; other cursor names are
					// ignored.
					if( child.InnerText == "NotSet" )
						style.Cursor = Cursors.NotSet;
					else if( child.InnerText == "Default" )
						style.Cursor = Cursors.Default;
					else if( child.InnerText == "Hand" )
						style.Cursor = Cursors.Hand;
				}

				child = child.NextSibling;
			}

			return style;
		}

		/// <summary>
		/// An ExpandEffects object is created only when the element has children. An empty
		/// ExpandEffects element therefore returns null, and ParseProperties stores null into
		/// rp.ExpandEffects.
		/// </summary>
		public ExpandEffects ParseExpandEffects( XmlNode xmlEffects )
		{
			ExpandEffects effects = null;
			XmlNode child = xmlEffects.FirstChild;

			if( child != null )
			{
				effects = new ExpandEffects();
				
				while( child != null )
				{
					if( child.Name == "Type" ) 
					{
						string resultString = child.InnerText;
						// An unrecognised Type name leaves the new object's default type
						// unchanged.
						if( resultString == "Fade" ) 
							effects.Type = ExpandEffectType.Fade;
						if( resultString == "GradientWipe" ) 
							effects.Type = ExpandEffectType.GradientWipe;
						if( resultString == "Iris" ) 
							effects.Type = ExpandEffectType.Iris;
						if( resultString == "Pixelate" ) 
							effects.Type = ExpandEffectType.Pixelate;
						if( resultString == "RandomDissolve" ) 
							effects.Type = ExpandEffectType.RandomDissolve;
						if( resultString == "Slide" ) 
							effects.Type = ExpandEffectType.Slide;
					}
					else if( child.Name ==      "Duration"     )
						effects.Duration = Convert.ToInt32( child.InnerText );
					else if( child.Name ==      "Delay"        )
						effects.Delay = Convert.ToInt32( child.InnerText );
					else if( child.Name ==      "Opacity"      )
						effects.Opacity = Convert.ToInt32( child.InnerText );
					else if( child.Name ==      "ShadowColor"  )
						effects.ShadowColor = Color.FromArgb( Convert.ToInt32( child.InnerText ) );
					else if( child.Name ==      "ShadowWidth"  )
						effects.ShadowWidth = Convert.ToInt32( child.InnerText );

					child = child.NextSibling;
				}
			}

			return effects;
		}

		/// <summary>
		/// Fills the given Margin, or a new one if none is given. With an empty element it returns
		/// the argument unchanged, which may be null. Each side takes a Unit string, for example
		/// Top "4px".
		/// </summary>
		public Margin ParseMargin( XmlNode xmlMargin, Margin margin )
		{
			XmlNode child = xmlMargin.FirstChild;
			
			if( child != null )
			{
				if( margin == null )
					// new margin
					margin = new Margin();
				
				while( child != null )
				{
					if( child.Name == "Top")
						margin.Top = new Unit( child.InnerText );
					else if( child.Name == "Left")
						margin.Left = new Unit( child.InnerText );
					else if( child.Name == "Right")
						margin.Right = new Unit( child.InnerText );
					else if( child.Name == "Bottom")
						margin.Bottom = new Unit( child.InnerText );

					child = child.NextSibling;
				}
			}

			return margin;
		}

		/// <summary>
		/// Same as ParseMargin but for Padding: a new object is created only when the element has
		/// children and none was supplied.
		/// </summary>
		public Padding ParsePadding( XmlNode xmlPadding, Padding padding )
		{
			XmlNode child = xmlPadding.FirstChild;
			
			if( child != null )
			{		
	
				if( padding == null )
					// new
					padding = new Padding();
			
				while( child != null )
				{
					if( child.Name == "Top")
						padding.Top = new Unit( child.InnerText );
					else if( child.Name == "Left")
						padding.Left = new Unit( child.InnerText );
					else if( child.Name == "Right")
						padding.Right = new Unit( child.InnerText );
					else if( child.Name == "Bottom")
						padding.Bottom = new Unit( child.InnerText );

					child = child.NextSibling;
				}
			}
			
			return padding;
		}

		/// <summary>
		/// Font settings are written into style.Font in place. Unmatched child names and an empty
		/// Font element change nothing.
		/// </summary>
		public void ParseFont( Infragistics.WebUI.Shared.Style style, XmlNode xmlNode )
		{
			XmlNode child = xmlNode.FirstChild;
			if( child != null )
			{
				while( child != null )
				{
					if( child.Name == "Name" )
					{
						style.Font.Name = child.InnerText;
					}
					else if( child.Name == "Names" )
					{
						// Collects the text of every child of Names in order, whatever the child
						// elements are called. For example, two children holding Arial and Verdana
						// give the array {"Arial", "Verdana"}. An empty Names element leaves
						// Font.Names unchanged, because cnt stays 0.
						XmlNode node = child.FirstChild;
						int cnt = 0;
						ArrayList arrayList = new ArrayList();

						while( node != null)
						{
							arrayList.Add( node.InnerText );
							node = node.NextSibling;
							cnt++;
						}

						if( cnt > 0) 
						{
							string[] names = new string[cnt];
							arrayList.CopyTo( names );
							style.Font.Names = names;
						}
					}
					else if( child.Name == "Bold" )
					{
						style.Font.Bold = Convert.ToBoolean( child.InnerText );
					}
					else if( child.Name == "Italic" )
					{
						style.Font.Italic = Convert.ToBoolean( child.InnerText );
					}
					else if( child.Name == "Underline" )
					{
						style.Font.Underline = Convert.ToBoolean( child.InnerText );
					}
					else if( child.Name == "Overline" )
					{
						style.Font.Overline = Convert.ToBoolean( child.InnerText );
					}
					else if( child.Name == "Strikeout" )
					{
						style.Font.Strikeout = Convert.ToBoolean( child.InnerText );
					}
					else if( child.Name == "Size" )
					{
						// FontUnit accepts sizes such as "10pt" or named sizes such as "Large".
						style.Font.Size = new FontUnit( child.InnerText );
					}

					child = child.NextSibling;
				}
			}
		}

		// levels
		public void ParseLevels( Levels levels, XmlNode xmlNodes, bool bParseNodes )
		{
			XmlNode child = xmlNodes.FirstChild;
			while( child != null )
			{
				if( child.Name == "Level" )
				{
					XmlNode xmlNode = child.FirstChild;
					string sIndex = null, className = null, hoverClass = null, island = null;
					// clear vars
					string imageURL = null, nameCol = null, nameRel = null, hiliteClass = null;
					Level level = null;
					while( xmlNode != null )
					{
						if( xmlNode.Name == "Number" )
						{
							sIndex = xmlNode.InnerText;
							// The index is parsed as Int16 before indexing, so values outside
							// -32768 to 32767 throw OverflowException.
							int i = Convert.ToInt16( sIndex );

							level = levels[i];
							// Every buffered field is assigned here, including those not yet seen,
							// which sets them to null on the selected level.
							level.LevelClass = className;
							level.LevelHoverClass = hoverClass;
							level.LevelHiliteClass = hiliteClass;
							level.LevelImage = imageURL;
							level.LevelIslandClass = island;

							if( bParseNodes )
							{
								level.ColumnName = nameCol;
								level.RelationName = nameRel;
							}
						}
						else if( xmlNode.Name == "LevelClass" )
						{
							className = xmlNode.InnerText;
							if( level != null )
								level.LevelClass = className;
						}
						else if( xmlNode.Name == "IslandClass" )
						{
							island = xmlNode.InnerText;
							if( level != null)
								level.LevelIslandClass = island;
						}
						else if( xmlNode.Name == "LevelImage" )
						{
							imageURL = xmlNode.InnerText;
							if( level != null)
								level.LevelImage = imageURL;
						}
						else if( xmlNode.Name == "LevelHiliteClass" )
						{
							hiliteClass = xmlNode.InnerText;
							if( level != null)
								level.LevelHiliteClass = hiliteClass;
						}
						else if( xmlNode.Name == "LevelHoverClass" )
						{
							hoverClass = xmlNode.InnerText;
							if( level != null)
								level.LevelHoverClass = hoverClass;
						}
						else if( xmlNode.Name == "LevelCheckBoxes" )
						{
							if( level != null)
							{
								string resultString = xmlNode.InnerText;
								// The match is case-sensitive: "true" and "false" map to True and
								// False, and anything else, including "True", gives NotSet.
								if( resultString == "true" ) 
									level.LevelCheckBoxes = CheckBoxes.True;
								else if( resultString == "false" ) 
									level.LevelCheckBoxes = CheckBoxes.False;
								else 
									level.LevelCheckBoxes = CheckBoxes.NotSet;
							}
						}
						else if( xmlNode.Name == "ColumnName" && bParseNodes != false ) 
						{									
							nameCol = xmlNode.InnerText;
							if( level != null)
								level.ColumnName = nameCol;
						}
						else if( xmlNode.Name == "RelationName" )
						{		
							if( bParseNodes )
							{
								nameRel = xmlNode.InnerText;
								if( level != null)
									level.RelationName = nameRel;
							}
						}

						xmlNode = xmlNode.NextSibling;
					}
				}

				child = child.NextSibling;
			}
		}

		// apply an xslt transform
		internal void TransformXmlDocIn( string XslFile, string xmlSource, ProjectProps pp, RenderProps rp )
		{
			// Loads the stylesheet, reads the source into an XPathDocument with external
			// resolution disabled, transforms it, and passes the result to ReadXmlDoc. Only
			// ProjectProperties and Nodes are read from the result, because styles are not parsed.
			XslTransform xslTran = new XslTransform();

			try
			{
				xslTran.Load(XslFile);

				XmlTextReader sourceReader = new XmlTextReader(xmlSource);
				sourceReader.XmlResolver = null;
				XPathDocument xpd;
				try
				{
					xpd= new XPathDocument(sourceReader);
				}
				finally
				{
					// The source reader is closed once the XPathDocument is built or has failed,
					// before the transform runs.
					sourceReader.Close();
				}
				// No XSLT parameters are passed, because the argument list is null.
				XmlReader reader = xslTran.Transform( xpd, null);

				XmlDocument newDoc = new XmlDocument();
				newDoc.Load(reader);
				reader.Close();

				// The flags are nodes true and styles false, so TreeProperties, Styles and Levels
				// in the transform output are not read.
				ReadXmlDoc( true, false, newDoc, pp, rp );
			}
			catch( Exception e )
			{
				throw e;
			}

			return;
		}
		
	} // XmlRead
} // Infragistics.WebUI.UltraWebNavigator

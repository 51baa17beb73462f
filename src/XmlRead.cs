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
				while( child != null )
				{
					if( child.Name == "ProjectProperties" )
					{
						if( pp != null ) 
						{
							if( !rp.IsNavStudio )	// if true, watc out!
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
							ParseLevels( rp.Levels, child, bParseNodes );
							break;
						}
						child = child.NextSibling;
					}
				}

				// read nodes
				if( bParseNodes )
				{
					child = nodeIGTree.FirstChild;
					while( child != null )
					{
						if( child.Name == "Nodes" )
						{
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
				string msg = e.Message;
				throw e;
			}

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
				XmlNode nodeNodes = xmlDoc.SelectSingleNode( "descendant::Nodes" );
				while( null != nodeNodes )
				{
					if( nodeNodes.Name == "Nodes" )
					{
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
				string msg = e.Message;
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
				xmlReader.Close();
			}
		}

		public void ParseProjectProperties( ProjectProps pp, XmlNode xmlNodes )
		{
			XmlNode xmlNode = xmlNodes.FirstChild;
			while( xmlNode != null )
			{
				if( xmlNode.Name == (string) "HTMLFileName" ) 
					pp.HtmlFilename = xmlNode.InnerText.ToString();
				if( xmlNode.Name == (string) "ComponentTarget" ) 
				{
					string resultString = xmlNode.InnerText;
					if( resultString == (string) "HierarchicalTree" ) 
						pp.ComponentTarget = ComponentTarget.HierarchicalTree;
					if( resultString == (string) "ClassicTree" ) 
						pp.ComponentTarget = ComponentTarget.ClassicTree;
					if( resultString == (string) "HorizontalMenu" ) 
						pp.ComponentTarget = ComponentTarget.HorizontalMenu;
					if( resultString == (string) "VerticalMenu" ) 
						pp.ComponentTarget = ComponentTarget.VerticalMenu;
					if( resultString == (string) "PopupMenu" ) 
						pp.ComponentTarget = ComponentTarget.PopupMenu;
				}
				if( xmlNode.Name == (string) "BrowserTarget" ) 
				{
					string resultString = xmlNode.InnerText;
					if( resultString == (string) "Auto" ) 
						pp.BrowserTarget = BrowserTarget.Auto;
					if( resultString == (string) "UpLevel" ) 
						pp.BrowserTarget = BrowserTarget.UpLevel;
					if( resultString == (string) "DownLevel" ) 
						pp.BrowserTarget = BrowserTarget.DownLevel;
				}
				xmlNode = xmlNode.NextSibling;
			}
		}
		
		public void ParseProperties( bool bParseStyles, bool bParseNodes, RenderProps rp, XmlNode xmlNodes )
		{
			XmlNode xmlNode = xmlNodes.FirstChild;
			rp.Expandable = true;
			rp.RenderAnchors = false;
			rp.Editable = false;

			while( xmlNode != null )
			{
				if( bParseNodes && xmlNode.Name == (string) "Name" ) 
					rp.Name = xmlNode.InnerText.ToString();
				if( xmlNode.Name == (string) "TargetUrl" ) 
					rp.TargetUrl = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "TargetFrame" ) 
					rp.TargetFrame = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "Section508Compliant" ) 
					rp.Section508Compliant = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "LeafNodeImageUrl" ) 
					rp.LeafNodeImageUrl = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "RootNodeImageUrl" ) 
					rp.RootNodeImageUrl = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "ParentNodeImageUrl" ) 
					rp.ParentNodeImageUrl = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "InitialExpandDepth" )
					rp.InitialExpandDepth = Convert.ToInt32( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "MaxDataBindDepth" )
					rp.MaxDataBindDepth = Convert.ToInt32( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "Indentation" ) 
					rp.Indentation = (short)Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "ItemPaddingTop" )
					rp.ItemPaddingTop = (short)Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "ItemPaddingSubMenus" )
					rp.ItemPaddingSubMenus = (short)Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "CellPadding" ) 
				{
					rp.ItemPaddingTop = (short)Convert.ToInt16( xmlNode.InnerText );
					rp.ItemPaddingSubMenus = (short)Convert.ToInt16( xmlNode.InnerText );
				}
				else if( xmlNode.Name == (string) "Margin" )
				{
					Margin margin = ParseMargin( xmlNode, null );
					rp.NodeMargins = margin;
				}
				else if( xmlNode.Name == (string) "Padding" )
				{
					Padding padding = ParsePadding( xmlNode, null );
					rp.NodePaddings = padding;
				}
				else if( xmlNode.Name == (string) "ItemSpacingTop" )
					rp.ItemSpacingTop = (short)Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "ItemSpacingSubMenus" )
					rp.ItemSpacingSubMenus = (short)Convert.ToInt16( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "CellSpacing" )
				{
					rp.ItemSpacingTop = (short)Convert.ToInt16( xmlNode.InnerText );
					rp.ItemSpacingSubMenus = (short)Convert.ToInt16( xmlNode.InnerText );
				}
				else if( xmlNode.Name == (string) "Expandable" )
					rp.Expandable = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "CompactRendering" )
					rp.CompactRendering = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "SingleBranchExpand" )
					rp.SingleBranchExpand = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "RenderAnchors" )
					rp.RenderAnchors = Convert.ToBoolean( xmlNode.InnerText );
				else if( xmlNode.Name == (string) "TopAlignment" ) 
				{
					if( xmlNode.InnerText.ToString() == "Center" ) 
						rp.TopAlignment = TextAlignment.Center;
					else if( xmlNode.InnerText.ToString() == "Right" ) 
						rp.TopAlignment = TextAlignment.Right;
					else 
						rp.TopAlignment = TextAlignment.Left;
				}
				else if( xmlNode.Name == (string) "ExpandImage" ) 
				{
					if( xmlNode.InnerText.ToString() == "igNone" )
						rp.ExpandImage = null;	// none
					else 
					{
						rp.ExpandImage = xmlNode.InnerText.ToString();
						rp.SubMenuImage = xmlNode.InnerText.ToString();
					}
				}
				else if( xmlNode.Name == (string) "SubMenuImage" ) 
				{
					if( xmlNode.InnerText == null )
						rp.SubMenuImage = null;	// none
					else if( xmlNode.InnerText != null && xmlNode.InnerText.ToString() == "igNone" )	// none
						rp.SubMenuImage = null;
					else rp.SubMenuImage = xmlNode.InnerText.ToString();
				}
				else if( xmlNode.Name == (string) "TopSelectedClass" ) 
					rp.MenuProps.topSelectedClass = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "CollapseImage" ) 
					rp.CollapseImage = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "ImageDirectory" ) 
					rp.ImageDirectory = xmlNode.InnerText.ToString();
				else if( xmlNode.Name == (string) "Editable" ) 
					rp.Editable = true;
				else if( bParseStyles )
				{
					if( xmlNode.Name == (string) "CheckBoxes" )
						rp.CheckBoxes = true;
					else if( xmlNode.Name == (string) "DisabledClass" ) 
						rp.DisabledClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == (string) "WebMenuStyle" ) 
					{
						if( xmlNode.InnerText == "WinClient" ) 
							rp.MenuProps.WebMenuStyle = WebMenuStyle.WinClient;
						else if( xmlNode.InnerText == "XPClient" ) 
							rp.MenuProps.WebMenuStyle = WebMenuStyle.XPClient;
					}
					else if( xmlNode.Name == "ExpandEffects" ) 
						rp.ExpandEffects = ParseExpandEffects( xmlNode );
					else if( xmlNode.Name == "XPSpacerImage" ) 
						rp.MenuProps.XpSpacerImage = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "XPSpacerWidth" ) 
						rp.MenuProps.XpSpacerWidth = new Unit( xmlNode.InnerText );

					if( xmlNode.Name == "CssClass" ) 
						rp.CssClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "IslandClass" ) 
						rp.DefaultIslandClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "HiliteClass" ) 
						rp.HiliteClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "HoverClass" ) 
						rp.HoverClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "SeparatorClass" ) 
						rp.SeparatorClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "DefaultItemClass" ) 
						rp.DefaultItemClass = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "DefaultImage" ) 
						rp.DefaultImage = xmlNode.InnerText.ToString();
					else if( xmlNode.Name == "DefaultSelectedImage" ) 
						rp.TreeProps.DefaultSelectedImage = xmlNode.InnerText.ToString();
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
			ParseLeafs( nodes, xmlNodes, false );
		}

		public void ParseItems( Items nodes, XmlNode xmlNodes )
		{
			ParseLeafs( nodes, xmlNodes, true );
		}

		public void ParseLeafs( LeafCollection leafs, XmlNode xmlNodes, bool bIsMenu )
		{	
			XmlNode child = xmlNodes.FirstChild;
			while( child != null )
			{
				if( child.Name != (string) "Node" )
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

				XmlNode child2 = child.FirstChild;
				while( child2 != null )
				{
			
					if( child2.Name == "Text" ) 
						leaf.Text = child2.InnerText;
					else if( child2.Name == "Url" ) 
						leaf.TargetUrl = child2.InnerText;
					else if( child2.Name == "Target" ) 
						leaf.TargetFrame = child2.InnerText;
					else if( child2.Name == "Image" ) 
						leaf.ImageUrl = child2.InnerText;
					else if( child2.Name == "CssClass" ) 
						leaf.CssClass = child2.InnerText;
					else if( child2.Name == "IslandClass" ) 
						leaf.IslandClass = child2.InnerText;
					else if( child2.Name == "HoverClass" ) 
						leaf.HoverClass = child2.InnerText;
					else if( child2.Name == "CheckBox" )
					{
						if( child2.InnerText == "0" ) 
							leaf.CheckBox = CheckBoxes.False;
						else if( child2.InnerText == "1" ) 
							leaf.CheckBox = CheckBoxes.True;
					}
					else if( child2.Name == "Checked" )
						leaf.Checked = Convert.ToBoolean( child2.InnerText );
					else if( child2.Name == "Enabled" )
						leaf.Enabled = Convert.ToBoolean( child2.InnerText );
					else if( child2.Name == "Hidden" )
						leaf.Hidden = Convert.ToBoolean( child2.InnerText );
					else if( child2.Name == "Style" ) 
						ParseStyle( child2, leaf.Style );
					else 
					{
						if( bIsMenu )
						{
							Item item = (Item)leaf;
							if( child2.Name == "Separator" )
								item.Separator = Convert.ToBoolean( child2.InnerText );
							if( child2.Name ==  "HoverImageUrl" ) 
								item.HoverImageUrl = child2.InnerText;
							else if( child2.Name == "Tag" ) 
								item.Tag = child2.InnerText;
						}
						else
						{
							Node node = (Node)leaf;
							if( child2.Name == "Title") 
								node.Title = child2.InnerText;
							else if( child2.Name == "HiliteClass") 
								node.HiliteClass = child2.InnerText;
							else if( child2.Name == "SelectedImageUrl") 
								node.SelectedImageUrl = child2.InnerText;
							else if( child2.Name == "Expanded" )
								node.Expanded = Convert.ToBoolean( child2.InnerText );
							else if( child2.Name == "ShowExpand" )
								node.ShowExpand = Convert.ToBoolean( child2.InnerText );
							else if( child2.Name == "Margin" )
								ParseMargin( child2, node.Margin );
							else if( child2.Name == "Padding" )
								ParsePadding( child2, node.Padding );
							else if( child2.Name == "DataKey" ) 
								node.DataKey = child2.InnerText;
							else if( child2.Name == "Tag") 
								node.Tag = child2.InnerText;
						}
					}

					// process children
					if( child2.Name == "Nodes" )
					{
						if( bIsMenu )
						{
							Item item = (Item)leaf;
							ParseItems( item.Items, child2 );
						}
						else 
						{
							Node node = (Node)leaf;
							ParseNodes( node.Nodes, child2 );
						}
					}

					child2 = child2.NextSibling;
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
					Style myInfraStyle = (Style) ParseStyle( child, null  );
					
					// this conversion is necessary for properly referencing custom class with deriving from WebControls.Style
					Style style = new Style();
					style.CopyFrom( myInfraStyle );
					styles.Add( myInfraStyle.CssClass, style );
				}
				
				child = child.NextSibling;
			}
		}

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
					style.BorderWidth = new Unit( child.InnerText );
				}
				else if( child.Name == "BorderStyle" )
				{
					string resultString = child.InnerText;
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
					ParseMargin( child, style.Margin );
				}
				else if( child.Name == "Padding" )
				{
					ParsePadding( child, style.Padding );
				}
				else if( child.Name == "Cursor" )
				{	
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
						style.Font.Size = new FontUnit( child.InnerText );
					}

					child = child.NextSibling;
				}
			}
		}

		// leves
		public void ParseLevels( Levels levels, XmlNode xmlNodes, bool bParseNodes )
		{
			XmlNode child = xmlNodes.FirstChild;
			while( child != null )
			{
				if( child.Name == "Level" )
				{
					XmlNode xmlNode = child.FirstChild;
					string sInxdex = null, className = null, hoverClass = null, island = null;
					// clear vars
					string imageURL = null, nameCol = null, nameRel = null, hiliteClass = null;
					Level level = null;
					while( xmlNode != null )
					{
						if( xmlNode.Name == "Number" )
						{
							sInxdex = xmlNode.InnerText;
							int i = Convert.ToInt16( sInxdex );

							level = levels[i];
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
					sourceReader.Close();
				}
				XmlReader reader = xslTran.Transform( xpd, null);

				XmlDocument newDoc = new XmlDocument();
				newDoc.Load(reader);
				reader.Close();

				ReadXmlDoc( true, false, newDoc, pp, rp );
			}
			catch( Exception e )
			{
				string msg = e.Message;
				throw e;
			}

			return;
		}
		
	} // XmlRead
} // Infragistics.WebUI.UltraWebNavigator

/*
 * Serializes the navigator's project settings, render properties, styles, levels and node tree
 * into one XML document rooted at InfragisticsServerTree. WriteXmlFile opens a file writer and
 * hands it to WriteXmlText, which builds an XmlDocument through WriteXmlDoc and then streams it
 * out. WriteXmlDoc fans out to the section writers, and WriteStyle, WriteFont, WriteMargin and
 * WritePadding are reused wherever a style or box value appears. Most values are emitted only when
 * they differ from null, empty, Unit.Empty, Color.Empty or a fixed literal. Style, margin, padding
 * and expand-effect containers are attached only once they hold a child. The same XmlDocument is
 * threaded through every call because a node can only be appended inside the document that created
 * it.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Holds no fields, so one instance can be reused for any number of exports and every method
	/// works only through its arguments.
	/// </summary>
	public class XmlWrite
	{
		public XmlWrite()
		{
		}

		/// <summary>
		/// Writes the whole export to the file at filename, creating or overwriting it. The writer
		/// is given a null encoding, so XmlTextWriter uses UTF-8, which matches the declaration
		/// WriteXmlDoc adds. The finally block closes the file even when serialization throws, so
		/// the handle is not left open on failure.
		/// </summary>
		public void WriteXmlFile(bool bWriteNodes
			                     , bool bWriteStyles
			                     ,string filename
			                     ,ProjectProps pp
			                     ,RenderProps rp)
		{
			XmlTextWriter xml = new XmlTextWriter(filename, null);
			try
			{
				this.WriteXmlText(bWriteNodes, bWriteStyles, xml, pp, rp);
			}
			finally
			{
				xml.Close();
			}
		}

		/// <summary>
		/// Builds the complete document in memory first and only then streams it, so an exception
		/// while collecting properties leaves the writer untouched. The writer is flushed and
		/// closed here, so the caller cannot append more output to it afterwards.
		/// </summary>
		public void WriteXmlText(bool bWriteNodes
										 ,bool bWriteStyles
										 ,XmlTextWriter xmlTextWriter
										 ,ProjectProps pp
									 ,RenderProps rp)
		{
			XmlDocument xmlDoc = new XmlDocument();
			WriteXmlDoc(bWriteNodes, bWriteStyles, xmlDoc, pp, rp);
			xmlDoc.WriteContentTo(xmlTextWriter);
			xmlTextWriter.Flush();
			xmlTextWriter.Close();
		}

		

		/// <summary>
		/// Fills xmlDoc with the declaration, the InfragisticsServerTree root carrying XmlVersion,
		/// and a render element. Sections chosen by the two flags are then added under the render
		/// element. xmlDoc must start empty, because an XmlDocument accepts only one document
		/// element and appending a second root throws. With both flags false the result is just the
		/// declaration, the root and an empty render element.
		/// </summary>
		public void WriteXmlDoc(bool bWriteNodes
										 ,bool bWriteStyles
										 ,XmlDocument xmlDoc
										 ,ProjectProps pp
									 ,RenderProps rp)													
		{
			try
			{
				XmlNode xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
				xmlDoc.AppendChild(xmlDeclaration);   

				XmlNode rootElement = xmlDoc.CreateElement("", "InfragisticsServerTree", "");
				XmlAttribute xmlAttr = xmlDoc.CreateAttribute("XmlVersion");
				xmlAttr.Value = "1.0";
				rootElement.Attributes.Append(xmlAttr);
				xmlDoc.AppendChild(rootElement);

				// rp.Name becomes an element name, so it must be a legal XML name; CreateElement
				// rejects a null or empty name.
				XmlNode renderElement = xmlDoc.CreateElement("", rp.Name, "");
				rootElement.AppendChild(renderElement);

				// The style flag controls four sections, written in this fixed order as siblings
				// under the render element: project properties, tree properties, styles, then
				// levels.
				if (bWriteStyles)
				{
					WriteProjectProperties(pp, renderElement, xmlDoc);
					WriteTreeProperties(rp, renderElement, xmlDoc);
					WriteStyles(rp.Styles, renderElement, xmlDoc);
					WriteLevels(rp.Levels, renderElement, xmlDoc);
				}
				
				// Nodes are written after the style sections. pp.IsMenu() decides whether
				// WriteLeafs casts each leaf to Item or to Node, so it must agree with the actual
				// leaf types or the cast throws InvalidCastException.
				if (bWriteNodes)
				{
					WriteLeafs(rp.Leafs, rp.Styles, rp.Levels, renderElement, xmlDoc, pp.IsMenu() );
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// HTMLFileName is optional, while ComponentTarget and BrowserTarget are always written as
		/// the ToString text of their values.
		/// </summary>
		public void WriteProjectProperties(ProjectProps pp, XmlNode currNode, XmlDocument xmlDoc)
		{
			XmlNode projectPropsNode = xmlDoc.CreateElement("", "ProjectProperties", "");
			currNode.AppendChild(projectPropsNode);

			if (pp.HtmlFilename != null && pp.HtmlFilename.Length > 0)
			{
				XmlNode htmlFilenameNode = xmlDoc.CreateElement("", "HTMLFileName", "");
				htmlFilenameNode.InnerText = pp.HtmlFilename;
				projectPropsNode.AppendChild(htmlFilenameNode);
			}
			
			
			XmlNode compTargetNode = xmlDoc.CreateElement("", "ComponentTarget", "");
			compTargetNode.InnerText = pp.ComponentTarget.ToString();
			projectPropsNode.AppendChild(compTargetNode);
			
			XmlNode browserTargetNode = xmlDoc.CreateElement("", "BrowserTarget", "");
			browserTargetNode.InnerText = pp.BrowserTarget.ToString();
			projectPropsNode.AppendChild(browserTargetNode);
		}

		/// <summary>
		/// Writes TreeProperties as a flat list of child elements. Strings are written only when
		/// non-null and non-empty, and booleans in one direction only, for example Expandable only
		/// when false and CheckBoxes only when true. Numbers are written only when they differ from
		/// the literal each is compared with. Indentation and SubMenuImage are always present.
		/// </summary>
		public void WriteTreeProperties(RenderProps rp, XmlNode currNode, XmlDocument xmlDoc)
		{
			XmlNode propsNode = xmlDoc.CreateElement("", "TreeProperties", "");
			currNode.AppendChild(propsNode);
			
			if (rp.TargetUrl != null && rp.TargetUrl.Length > 0)
			{
				XmlNode urlNode = xmlDoc.CreateElement("", "TargetUrl", "");
				urlNode.InnerText = rp.TargetUrl;
				propsNode.AppendChild(urlNode);
			}
			
			if (rp.TargetFrame != null && rp.TargetFrame.Length > 0)
			{
				XmlNode frameNode = xmlDoc.CreateElement("", "TargetFrame", "");
				frameNode.InnerText = rp.TargetFrame;
				propsNode.AppendChild(frameNode);
			}

			if (rp.Section508Compliant == true)
			{
				XmlNode sect508Node = xmlDoc.CreateElement("", "Section508Compliant", "");
				sect508Node.InnerText = "true";
				propsNode.AppendChild(sect508Node);
			}

			if (rp.LeafNodeImageUrl != null && rp.LeafNodeImageUrl.Length > 0)
			{
				XmlNode leafImageNode = xmlDoc.CreateElement("", "LeafNodeImageUrl", "");
				leafImageNode.InnerText = rp.LeafNodeImageUrl;
				propsNode.AppendChild(leafImageNode);
			}

			if (rp.RootNodeImageUrl != null && rp.RootNodeImageUrl.Length > 0)
			{
				XmlNode rootImageNode = xmlDoc.CreateElement("", "RootNodeImageUrl", "");
				rootImageNode.InnerText = rp.RootNodeImageUrl;
				propsNode.AppendChild(rootImageNode);
			}

			if (rp.ParentNodeImageUrl != null && rp.ParentNodeImageUrl.Length > 0)
			{
				XmlNode parentImageNode = xmlDoc.CreateElement("", "ParentNodeImageUrl", "");
				parentImageNode.InnerText = rp.ParentNodeImageUrl;
				propsNode.AppendChild(parentImageNode);
			}

			
			// Zero and negative depths are omitted; only a depth of 1 or more produces an element.
			if (rp.InitialExpandDepth > 0)
			{
				XmlNode expandNode = xmlDoc.CreateElement("", "InitialExpandDepth", "");
				expandNode.InnerText = rp.InitialExpandDepth.ToString();
				propsNode.AppendChild(expandNode);
			}

			// Written for -1 and every larger value, so only values below -1 are left out: -1 and
			// 0 both produce an element, -2 does not.
			if (rp.MaxDataBindDepth >= -1)
			{
				XmlNode maxDataBindDepthNode = xmlDoc.CreateElement("", "MaxDataBindDepth", "");
				maxDataBindDepthNode.InnerText = rp.MaxDataBindDepth.ToString();
				propsNode.AppendChild(maxDataBindDepthNode);
			}
															
			if (rp.CssClass != null  && rp.CssClass.Length > 0)
			{
				XmlNode cssNode = xmlDoc.CreateElement("", "CssClass", "");
				cssNode.InnerText = rp.CssClass;
				propsNode.AppendChild(cssNode);
			}

			if (rp.DefaultIslandClass != null  && rp.DefaultIslandClass.Length > 0)
			{
				XmlNode islandNode = xmlDoc.CreateElement("", "IslandClass", "");
				islandNode.InnerText = rp.DefaultIslandClass;
				propsNode.AppendChild(islandNode);
			}

			if (rp.Name != null  && rp.Name.Length > 0)
			{
				XmlNode nameNode = xmlDoc.CreateElement("", "Name", "");
				nameNode.InnerText = rp.Name;
				propsNode.AppendChild(nameNode);
			}

			XmlNode indentNode = xmlDoc.CreateElement("", "Indentation", "");
			indentNode.InnerText = rp.Indentation.ToString();
			propsNode.AppendChild(indentNode);

			// Each of these four spacing values is compared with its own literal (2, 1, 2 and 0)
			// and written only when different. A top padding of 2 produces nothing, while 5
			// produces an ItemPaddingTop element with text 5.
			if (rp.ItemPaddingTop != 2)
			{
				XmlNode itemPadding = xmlDoc.CreateElement("", "ItemPaddingTop", "");
				itemPadding.InnerText = rp.ItemPaddingTop.ToString();
				propsNode.AppendChild(itemPadding);
			}

			if (rp.ItemSpacingTop != 1)
			{
				XmlNode itemPadding = xmlDoc.CreateElement("", "ItemSpacingTop", "");
				itemPadding.InnerText = rp.ItemSpacingTop.ToString();
				propsNode.AppendChild(itemPadding);
			}

			if (rp.ItemPaddingSubMenus != 2)
			{
				XmlNode itemPadding = xmlDoc.CreateElement("", "ItemPaddingSubMenus", "");
				itemPadding.InnerText = rp.ItemPaddingSubMenus.ToString();
				propsNode.AppendChild(itemPadding);
			}

			if (rp.ItemSpacingSubMenus != 0)
			{
				XmlNode itemPadding = xmlDoc.CreateElement("", "ItemSpacingSubMenus", "");
				itemPadding.InnerText = rp.ItemSpacingSubMenus.ToString();
				propsNode.AppendChild(itemPadding);
			}

			if (rp.ExpandImage != null && rp.ExpandImage.Length > 0)
			{
				XmlNode imageNode = xmlDoc.CreateElement("", "ExpandImage", "");
				imageNode.InnerText = rp.ExpandImage;
				propsNode.AppendChild(imageNode);
			}

			// SubMenuImage is always emitted: the configured image when one is set, otherwise the
			// literal text igNone. The element is therefore never missing, even for an empty
			// value.
			if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0)
			{
				XmlNode imageNode = xmlDoc.CreateElement("", "SubMenuImage", "");
				imageNode.InnerText = rp.SubMenuImage;
				propsNode.AppendChild(imageNode);
			}
			else
			{
				XmlNode imageNode = xmlDoc.CreateElement("", "SubMenuImage", "");
				imageNode.InnerText = "igNone";
				propsNode.AppendChild(imageNode);
			}

			if (rp.CollapseImage != null && rp.CollapseImage.Length > 0)
			{
				XmlNode imageNode = xmlDoc.CreateElement("", "CollapseImage", "");
				imageNode.InnerText = rp.CollapseImage;
				propsNode.AppendChild(imageNode);
			}

			if (rp.ImageDirectory != null && rp.ImageDirectory.Length > 0)
			{
				XmlNode directoryNode = xmlDoc.CreateElement("", "ImageDirectory", "");
				directoryNode.InnerText = rp.ImageDirectory;
				propsNode.AppendChild(directoryNode);
			}
			
			if (rp.HiliteClass != null  && rp.HiliteClass.Length > 0)
			{
				XmlNode hiliteNode = xmlDoc.CreateElement("", "HiliteClass", "");
				hiliteNode.InnerText = rp.HiliteClass;
				propsNode.AppendChild(hiliteNode);
			}

			if (rp.HoverClass != null && rp.HoverClass.Length > 0)
			{
				XmlNode hoverNode = xmlDoc.CreateElement("", "HoverClass", "");
				hoverNode.InnerText = rp.HoverClass;
				propsNode.AppendChild(hoverNode);
			}
		
			if (rp.SeparatorClass != null  && rp.SeparatorClass.Length > 0)
			{
				XmlNode separatorNode = xmlDoc.CreateElement("", "SeparatorClass", "");
				separatorNode.InnerText = rp.SeparatorClass;
				propsNode.AppendChild(separatorNode);
			}

			if (rp.DisabledClass != null  && rp.DisabledClass.Length > 0)
			{
				XmlNode disabledNode = xmlDoc.CreateElement("", "DisabledClass", "");
				disabledNode.InnerText = rp.DisabledClass;
				propsNode.AppendChild(disabledNode);
			}

			if (rp.DefaultItemClass != null  && rp.DefaultItemClass.Length > 0)
			{
				XmlNode itemNode = xmlDoc.CreateElement("", "DefaultItemClass", "");
				itemNode.InnerText = rp.DefaultItemClass;
				propsNode.AppendChild(itemNode);
			}

			if (rp.DefaultImage != null  && rp.DefaultImage.Length > 0)
			{
				XmlNode itemNode = xmlDoc.CreateElement("", "DefaultImage", "");
				itemNode.InnerText = rp.DefaultImage;
				propsNode.AppendChild(itemNode);
			}

			// The selected image is read from rp.TreeProps rather than from rp directly, yet this
			// check runs in both tree and menu mode.
			if (rp.TreeProps.DefaultSelectedImage != null && rp.TreeProps.DefaultSelectedImage.Length > 0) 
			{
				XmlNode selectedImageNode = xmlDoc.CreateElement("", "DefaultSelectedImage", "");
				selectedImageNode.InnerText = rp.TreeProps.DefaultSelectedImage;
				propsNode.AppendChild(selectedImageNode);
			}

			if (rp.Expandable == false)
			{
				XmlNode expandNode = xmlDoc.CreateElement("", "Expandable", "");
				expandNode.InnerText = "false";
				propsNode.AppendChild(expandNode);
			}

			if (rp.SingleBranchExpand == true)
			{
				XmlNode singleBranchExpandNode = xmlDoc.CreateElement("", "SingleBranchExpand", "");
				singleBranchExpandNode.InnerText = "true";
				propsNode.AppendChild(singleBranchExpandNode);
			}

			if (rp.CompactRendering == false)
			{
				XmlNode CompactRenderingNode = xmlDoc.CreateElement("", "CompactRendering", "");
				CompactRenderingNode.InnerText = "false";
				propsNode.AppendChild(CompactRenderingNode);
			}

			// There are three outcomes: nothing for Left, Center for Center, and Right for every
			// other alignment value.
			if (rp.TopAlignment != TextAlignment.Left)
			{
				XmlNode topAlignNode = xmlDoc.CreateElement("", "TopAlignment", "");
				if (rp.TopAlignment == TextAlignment.Center)
				{
					topAlignNode.InnerText = "Center";
				}
				else
				{
					topAlignNode.InnerText = "Right";
				}
				propsNode.AppendChild(topAlignNode);
			}

			if (rp.RenderAnchors == false)
			{
				XmlNode renderNode = xmlDoc.CreateElement("", "RenderAnchors", "");
				renderNode.InnerText = "false";
				propsNode.AppendChild(renderNode);
			}

			if (rp.CheckBoxes == true)
			{
				XmlNode checkboxesNode = xmlDoc.CreateElement("", "CheckBoxes", "");
				checkboxesNode.InnerText = "true";
				propsNode.AppendChild(checkboxesNode);
			}

			if (rp.Editable == true)
			{
				XmlNode editableNode = xmlDoc.CreateElement("", "Editable", "");
				editableNode.InnerText = "true";
				propsNode.AppendChild(editableNode);
			}

						
			// This ToString length check is only a first filter. WriteMargin and WritePadding also
			// drop their element when every side equals Unit.Empty, so an element appears only if
			// this check passes and at least one side is set.
			if (rp.NodeMargins.ToString().Length > 0)
			{
				this.WriteMargin(rp.NodeMargins, propsNode, xmlDoc);
			}
						
			if (rp.NodePaddings.ToString().Length > 0)
			{
				this.WritePadding(rp.NodePaddings, propsNode, xmlDoc);
			}

			// Menu-only settings are the non-standard WebMenuStyle, the expand effects, the top
			// selected class and the two XP spacer values. The spacer values are compared against
			// MenuRenderProps constants rather than literals.
			if (rp.IsMenu())
			{				
				if (rp.MenuProps.WebMenuStyle != WebMenuStyle.WebStandard)
				{
					XmlNode menuStyleNode = xmlDoc.CreateElement("", "WebMenuStyle", "");
					menuStyleNode.InnerText = rp.MenuProps.WebMenuStyle.ToString();
					propsNode.AppendChild(menuStyleNode);
				}

				this.WriteExpandEffects(rp.ExpandEffects, propsNode, xmlDoc);

				if (rp.MenuProps.topSelectedClass != null && rp.MenuProps.topSelectedClass.Length > 0) 
				{
					XmlNode topSelectedNode = xmlDoc.CreateElement("", "TopSelectedClass", "");
					topSelectedNode.InnerText = rp.MenuProps.topSelectedClass;
					propsNode.AppendChild(topSelectedNode);
				}
				
				if (rp.MenuProps.XpSpacerImage != MenuRenderProps.defaultXPSpacerImage)
				{
					XmlNode XPSpacerNode = xmlDoc.CreateElement("", "XPSpacerImage", "");
					XPSpacerNode.InnerText = rp.MenuProps.XpSpacerImage;
					propsNode.AppendChild(XPSpacerNode);
				}

				if (rp.MenuProps.XpSpacerWidth != MenuRenderProps.defaultXPSpacerWidth)
				{
					XmlNode XPSpacerNode = xmlDoc.CreateElement("", "XPSpacerWidth", "");
					XPSpacerNode.InnerText = rp.MenuProps.XpSpacerWidth.ToString();
					propsNode.AppendChild(XPSpacerNode);
				}
			}
			
			// The control's own Style is offered in both modes under the name Style, and
			// WriteStyle leaves it out entirely if no property is set.
			this.WriteStyle(rp.Style, propsNode, xmlDoc, "Style");

			// Tree-only per-state styles, each guarded by its Has flag so that unset styles are
			// skipped. Each one uses its property name as the element name.
			if (!rp.IsMenu())
			{
				if (rp.TreeProps.HasHoverNodeStyle)
				{
					this.WriteStyle(rp.TreeProps.HoverNodeStyle, propsNode, xmlDoc, "HoverNodeStyle");
				}

				if (rp.TreeProps.HasLeafNodeStyle)
				{
					this.WriteStyle(rp.TreeProps.LeafNodeStyle, propsNode, xmlDoc, "LeafNodeStyle");
				}

				if (rp.TreeProps.HasParentNodeStyle)
				{
					this.WriteStyle(rp.TreeProps.ParentNodeStyle, propsNode, xmlDoc, "ParentNodeStyle");
				}

				if (rp.TreeProps.HasRootNodeStyle)
				{
					this.WriteStyle(rp.TreeProps.RootNodeStyle, propsNode, xmlDoc, "RootNodeStyle");
				}

				if (rp.TreeProps.HasSelectedNodeStyle)
				{
					this.WriteStyle(rp.TreeProps.SelectedNodeStyle, propsNode, xmlDoc, "SelectedNodeStyle");
				}
			}
		}

		/// <summary>
		/// Writes one Nodes element under currNode and a Node child per leaf, recursing into each
		/// leaf's Leafs so the XML nesting mirrors the tree. Fields common to all leaves come
		/// first, then menu-only or tree-only ones depending on bIsMenu. The recursive call is made
		/// only when FirstLeaf is non-null, so a leaf without children gets no nested Nodes
		/// element.
		/// </summary>
		public void WriteLeafs(LeafCollection leafs
										,Styles styles
										,Levels levels
										,XmlNode currNode
			                            ,XmlDocument xmlDoc
		                                ,bool bIsMenu)
		{
			XmlNode leafsNode = xmlDoc.CreateElement("", "Nodes", "");
			currNode.AppendChild(leafsNode);
			
			for (int i = 0; i < leafs.Count; i++)
			{
				Leaf curLeaf = leafs.Index(i);
				
				XmlNode leafNode = xmlDoc.CreateElement("", "Node", "");
				leafsNode.AppendChild(leafNode);

				// Text is written unconditionally, unlike the optional fields that follow, so
				// every Node has a Text child.
				XmlNode textNode = xmlDoc.CreateElement("", "Text", "");
				textNode.InnerText = curLeaf.Text;
				leafNode.AppendChild(textNode);
				
				if (curLeaf.CssClass != null  && curLeaf.CssClass.Length > 0)
				{
					XmlNode cssNode = xmlDoc.CreateElement("", "CssClass", "");
					cssNode.InnerText = curLeaf.CssClass;
					leafNode.AppendChild(cssNode);
				}
				
				if (curLeaf.IslandClass != null  && curLeaf.IslandClass.Length > 0)
				{
					XmlNode islandNode = xmlDoc.CreateElement("", "IslandClass", "");
					islandNode.InnerText = curLeaf.IslandClass;
					leafNode.AppendChild(islandNode);
				}
				
				if (curLeaf.HoverClass != null  && curLeaf.HoverClass.Length > 0)
				{
					XmlNode hoverNode = xmlDoc.CreateElement("", "HoverClass", "");
					hoverNode.InnerText = curLeaf.HoverClass;
					leafNode.AppendChild(hoverNode);
				}
				
				// The leaf's TargetUrl and TargetFrame are stored under the shorter names Url and
				// Target, which differ from the element names used in TreeProperties.
				if (curLeaf.TargetUrl != null && curLeaf.TargetUrl.Length > 0)
				{
					XmlNode urlNode = xmlDoc.CreateElement("", "Url", "");
					urlNode.InnerText = curLeaf.TargetUrl;
					leafNode.AppendChild(urlNode);
				}
				
				if (curLeaf.TargetFrame != null && curLeaf.TargetFrame.Length > 0)
				{
					XmlNode targetNode = xmlDoc.CreateElement("", "Target", "");
					targetNode.InnerText = curLeaf.TargetFrame;
					leafNode.AppendChild(targetNode);
				}
				
				if (curLeaf.Enabled == false)
				{
					XmlNode disableNode = xmlDoc.CreateElement("", "Enabled", "");
					disableNode.InnerText = "false";
					leafNode.AppendChild(disableNode);
				}
				
				if (curLeaf.Hidden == true)
				{
					XmlNode visibleNode = xmlDoc.CreateElement("", "Hidden", "");
					visibleNode.InnerText = "true";
					leafNode.AppendChild(visibleNode);
				}
				
				// CheckBox is tri-state here: NotSet writes nothing, True writes 1 and any other
				// value writes 0. WriteLevels encodes the same enum as true and false instead.
				if (curLeaf.CheckBox != CheckBoxes.NotSet)
				{
					XmlNode checkBoxNode = xmlDoc.CreateElement("", "CheckBox", "");
					if (curLeaf.CheckBox == CheckBoxes.True)
					{
						checkBoxNode.InnerText = "1";
					}
					else
					{
						checkBoxNode.InnerText = "0";
					}
					leafNode.AppendChild(checkBoxNode);
				}

				if (curLeaf.Checked == true)
				{
					XmlNode checkedNode = xmlDoc.CreateElement("", "Checked", "");
					checkedNode.InnerText = "true";
					leafNode.AppendChild(checkedNode);
				}
				
				if (curLeaf.ImageUrl != null && curLeaf.ImageUrl.Length > 0)
				{
					XmlNode imageNode = xmlDoc.CreateElement("", "Image", "");
					imageNode.InnerText = curLeaf.ImageUrl;
					leafNode.AppendChild(imageNode);
				}

				// The per-leaf style goes through WriteStyle, which omits the Style element when
				// none of its properties are set.
				if (curLeaf.Style != null)
				{
					this.WriteStyle(curLeaf.Style, leafNode, xmlDoc, "Style");
				}

				// Tag and DataKey are stored as their ToString text, so only the string form of
				// these objects survives the export.
				if (curLeaf.Tag != null)
				{
					XmlNode tagNode = xmlDoc.CreateElement("", "Tag", "");
					tagNode.InnerText = curLeaf.Tag.ToString();
					leafNode.AppendChild(tagNode);
				}
				
				if (bIsMenu)
				{
					// In menu mode every leaf is expected to be an Item; a leaf of any other type
					// makes this cast throw InvalidCastException.
					Item item = (Item)curLeaf;
					
					if (item.Separator == true)
					{
						XmlNode separatorNode = xmlDoc.CreateElement("", "Separator", "");
						separatorNode.InnerText = "true";
						leafNode.AppendChild(separatorNode);
					}
				
					// Only null is excluded here, so an empty HoverImageUrl string still produces
					// an empty element, unlike the length-checked strings elsewhere.
					if (item.HoverImageUrl != null)
					{
						XmlNode hoverImageNode = xmlDoc.CreateElement("", "HoverImageUrl", "");
						hoverImageNode.InnerText = item.HoverImageUrl;
						leafNode.AppendChild(hoverImageNode);
					}
				}
				else
				{
					// In tree mode every leaf is expected to be a Node; any other type makes this
					// cast throw InvalidCastException.
					Node node = (Node)curLeaf;
					
					if (node.Title != null && node.Title.Length > 0)
					{
						XmlNode titleNode = xmlDoc.CreateElement("", "Title", "");
						titleNode.InnerText = node.Title;
						leafNode.AppendChild(titleNode);
					}
										
					if (node.HiliteClass != null  && node.HiliteClass.Length > 0)
					{
						XmlNode hiliteNode = xmlDoc.CreateElement("", "HiliteClass", "");
						hiliteNode.InnerText = node.HiliteClass;
						leafNode.AppendChild(hiliteNode);
					}
					
					if (node.SelectedImageUrl != null && node.SelectedImageUrl.Length > 0)
					{
						XmlNode selImageNode = xmlDoc.CreateElement("", "SelectedImageUrl", "");
						selImageNode.InnerText = node.SelectedImageUrl;
						leafNode.AppendChild(selImageNode);
					}
					
					if (node.Expanded == true)
					{
						XmlNode expandedNode = xmlDoc.CreateElement("", "Expanded", "");
						expandedNode.InnerText = "true";
						leafNode.AppendChild(expandedNode);
					}

					if (node.ShowExpand == true)
					{
						XmlNode showExpandNode = xmlDoc.CreateElement("", "ShowExpand", "");
						showExpandNode.InnerText = "true";
						leafNode.AppendChild(showExpandNode);
					}
					
					// Uses the same two-stage filter as the tree-level margins: the ToString check
					// here, then the helper drops the element if all sides are Unit.Empty.
					if (node.Margin.ToString().Length > 0)
					{
						this.WriteMargin(node.Margin, leafNode, xmlDoc);
					}
					
					if (node.Padding.ToString().Length > 0)
					{
						this.WritePadding(node.Padding, leafNode, xmlDoc);
					}						
					
					if (node.DataKey != null)
					{
						XmlNode dataKeyNode = xmlDoc.CreateElement("", "DataKey", "");
						dataKeyNode.InnerText = node.DataKey.ToString();
						leafNode.AppendChild(dataKeyNode);
					}
				}
				
				// Recursion depth equals tree depth. A node three levels deep is written as Nodes,
				// Node, Nodes, Node, Nodes, Node beneath the render element.
				if (curLeaf.FirstLeaf != null)
				{
					this.WriteLeafs(curLeaf.Leafs, styles, levels, leafNode, xmlDoc, bIsMenu);
				}
			}
		}

		/// <summary>
		/// The Styles element is always present, with one Style child per entry that has at least
		/// one property set. Empty entries vanish and no index is written, so the child count can
		/// be lower than styles.Count and positions are not recorded.
		/// </summary>
		public void WriteStyles(Styles styles, XmlNode currNode, XmlDocument xmlDoc)
		{
			XmlNode stylesNode = xmlDoc.CreateElement("", "Styles", "");
			currNode.AppendChild(stylesNode);
			
			for (int i=0; i<styles.Count; i++)
			{
				Style curStyle = styles[i];

				this.WriteStyle(curStyle, stylesNode, xmlDoc, "Style");
			}
		}

		/// <summary>
		/// Write ExpandEffects
		/// </summary>
		private void WriteExpandEffects(ExpandEffects expandEffects
			, XmlNode xmlParent
			, XmlDocument xmlDoc)
		{
			// The container is built detached and attached at the end only if it received a child.
			// A menu whose effects are NotSet, match every MenuRenderProps default and have an
			// empty shadow color therefore adds no ExpandEffects element.
			XmlNode expandEffectsNode = xmlDoc.CreateElement("", "ExpandEffects", "");

			if (expandEffects.Type != ExpandEffectType.NotSet)
			{
				XmlNode effectNode = xmlDoc.CreateElement("", "Type", "");
				effectNode.InnerText = expandEffects.Type.ToString();
				expandEffectsNode.AppendChild(effectNode);
			}
			if (expandEffects.Duration != MenuRenderProps.defExpandEffectDuration )
			{
				XmlNode effectNode = xmlDoc.CreateElement("", "Duration", "");
				effectNode.InnerText = expandEffects.Duration.ToString();
				expandEffectsNode.AppendChild(effectNode);
			}
			if (expandEffects.Delay != MenuRenderProps.defExpandEffectDelay )
			{
				XmlNode effectNode = xmlDoc.CreateElement("", "Delay", "");
				effectNode.InnerText = expandEffects.Delay.ToString();
				expandEffectsNode.AppendChild(effectNode);
			}
			if (expandEffects.Opacity != MenuRenderProps.defExpandEffectOpacity)
			{
				XmlNode effectNode = xmlDoc.CreateElement("", "Opacity", "");
				effectNode.InnerText = expandEffects.Opacity.ToString();
				expandEffectsNode.AppendChild(effectNode);
			}
			if (!expandEffects.ShadowColor.IsEmpty)
			{
				XmlNode effectNode = xmlDoc.CreateElement("", "ShadowColor", "");
				// Colors are stored as the signed integer returned by ToArgb; opaque red, for
				// example, becomes -65536.
				effectNode.InnerText = expandEffects.ShadowColor.ToArgb().ToString();
				expandEffectsNode.AppendChild(effectNode);
			}
			if (expandEffects.ShadowWidth != MenuRenderProps.defExpandEffectShadowWidth)
			{
				XmlNode effectNode = xmlDoc.CreateElement("", "ShadowWidth", "");
				effectNode.InnerText = expandEffects.ShadowWidth.ToString();
				expandEffectsNode.AppendChild(effectNode);
			}

			if (expandEffectsNode.FirstChild != null)
			{
				xmlParent.AppendChild(expandEffectsNode);
			}
		}

		
		/// <summary>
		/// Writes a Margin element holding only the sides that are not Unit.Empty, in Top, Left,
		/// Right, Bottom order. Unit values are stored through ToString, so a 4 pixel side becomes
		/// 4px. If no side is set, the element is never attached.
		/// </summary>
		public void WriteMargin(Margin margin
																	, XmlNode xmlParent
																	, XmlDocument xmlDoc)
		{
			XmlNode marginNode = xmlDoc.CreateElement("", "Margin", "");
			if (margin.Top != Unit.Empty)
			{
				XmlNode topNode = xmlDoc.CreateElement("", "Top", "");
				topNode.InnerText = margin.Top.ToString();
				marginNode.AppendChild(topNode);
			}

			if (margin.Left != Unit.Empty)
			{
				XmlNode leftNode = xmlDoc.CreateElement("", "Left", "");
				leftNode.InnerText = margin.Left.ToString();
				marginNode.AppendChild(leftNode);
			}

			if (margin.Right != Unit.Empty)
			{
				XmlNode rightNode = xmlDoc.CreateElement("", "Right", "");
				rightNode.InnerText = margin.Right.ToString();
				marginNode.AppendChild(rightNode);
			}

						
			if (margin.Bottom != Unit.Empty)
			{
				XmlNode bottomNode = xmlDoc.CreateElement("", "Bottom", "");
				bottomNode.InnerText = margin.Bottom.ToString();
				marginNode.AppendChild(bottomNode);
			}

			if (marginNode.FirstChild != null)
			{
				xmlParent.AppendChild(marginNode);
			}
		}

		/// <summary>
		/// Follows the same pattern and side order as WriteMargin, but for the Padding element.
		/// </summary>
		public void WritePadding(Padding padding
			, XmlNode xmlParent
			, XmlDocument xmlDoc)
		{
			XmlNode paddingNode = xmlDoc.CreateElement("", "Padding", "");
			if (padding.Top != Unit.Empty)
			{
				XmlNode topNode = xmlDoc.CreateElement("", "Top", "");
				topNode.InnerText = padding.Top.ToString();
				paddingNode.AppendChild(topNode);
			}

			if (padding.Left != Unit.Empty)
			{
				XmlNode leftNode = xmlDoc.CreateElement("", "Left", "");
				leftNode.InnerText = padding.Left.ToString();
				paddingNode.AppendChild(leftNode);
			}

			if (padding.Right != Unit.Empty)
			{
				XmlNode rightNode = xmlDoc.CreateElement("", "Right", "");
				rightNode.InnerText = padding.Right.ToString();
				paddingNode.AppendChild(rightNode);
			}

			if (padding.Bottom != Unit.Empty)
			{
				XmlNode bottomNode = xmlDoc.CreateElement("", "Bottom", "");
				bottomNode.InnerText = padding.Bottom.ToString();
				paddingNode.AppendChild(bottomNode);
			}

			if (paddingNode.FirstChild != null)
			{
				xmlParent.AppendChild(paddingNode);
			}
		}


		/// <summary>
		/// Builds an element named styleName and attaches it to xmlStyles only if at least one
		/// property was written, so callers can pass any style without checking it first. Margin
		/// and padding are always handed to their writers, which add nothing for empty sides.
		/// </summary>
		public void WriteStyle(Style style, XmlNode xmlStyles, XmlDocument xmlDoc, string styleName)
		{
			XmlNode styleNode = xmlDoc.CreateElement("", styleName, "");

			if (style.BackColor != Color.Empty)
			{
				XmlNode backgroundNode = xmlDoc.CreateElement("", "BackColor", "");
				// Uses the same ToArgb integer encoding for all three colors.
				backgroundNode.InnerText = style.BackColor.ToArgb().ToString();
				styleNode.AppendChild(backgroundNode);
			}
			
			if (style.ForeColor != Color.Empty)
			{
				XmlNode foreNode = xmlDoc.CreateElement("", "ForeColor", "");
				foreNode.InnerText = style.ForeColor.ToArgb().ToString();
				styleNode.AppendChild(foreNode);
			}

			if (style.BorderColor != Color.Empty)
			{
				XmlNode borderNode = xmlDoc.CreateElement("", "BorderColor", "");
				borderNode.InnerText = style.BorderColor.ToArgb().ToString();
				styleNode.AppendChild(borderNode);
			}

			if (style.BorderStyle != BorderStyle.NotSet)
			{
				XmlNode borderStyle = xmlDoc.CreateElement("", "BorderStyle", "");
				borderStyle.InnerText = style.BorderStyle.ToString();
				styleNode.AppendChild(borderStyle);
			}

			if (style.BackgroundImage != null && style.BackgroundImage.Length > 0)
			{
				XmlNode backImage = xmlDoc.CreateElement("", "BackgroundImage", "");
				backImage.InnerText = style.BackgroundImage;
				styleNode.AppendChild(backImage);
			}

			if (style.CustomRules != null && style.CustomRules.Length > 0)
			{
				XmlNode customRules = xmlDoc.CreateElement("", "CustomRules", "");
				customRules.InnerText = style.CustomRules;
				styleNode.AppendChild(customRules);
			}			

			if (style.BorderWidth != Unit.Empty)
			{
				XmlNode borderWidth = xmlDoc.CreateElement("", "BorderWidth", "");
				borderWidth.InnerText = style.BorderWidth.ToString();
				styleNode.AppendChild(borderWidth);
			}
			if (style.CssClass != null && style.CssClass.Length > 0)
			{
				XmlNode cssNode = xmlDoc.CreateElement("", "CssClass", "");
				cssNode.InnerText = style.CssClass;
				styleNode.AppendChild(cssNode);
			}
			// WriteFont attaches its Font element immediately. This guard therefore calls it only
			// when the font has a name, a non-empty size or one of the four flags set, so an empty
			// Font child is not left behind.
			if (style.Font != null)
			{
				if ((style.Font.Name != null && style.Font.Name.Length > 0) || 
					!style.Font.Size.IsEmpty ||
					style.Font.Bold || 
					style.Font.Italic ||
					style.Font.Overline ||
					style.Font.Underline)
				{
					this.WriteFont(style.Font, styleNode, xmlDoc);
				}
			}

			if (style.Height != Unit.Empty)
			{
				XmlNode heightNode = xmlDoc.CreateElement("", "Height", "");
				heightNode.InnerText = style.Height.ToString();
				styleNode.AppendChild(heightNode);
			}

			if (style.Width != Unit.Empty)
			{
				XmlNode widthNode = xmlDoc.CreateElement("", "Width", "");
				widthNode.InnerText = style.Width.ToString();
				styleNode.AppendChild(widthNode);
			}

			this.WriteMargin(style.Margin, styleNode, xmlDoc);
			this.WritePadding(style.Padding, styleNode, xmlDoc);

			if (style.Cursor != Cursors.NotSet)
			{
				XmlNode cursorNode = xmlDoc.CreateElement("", "Cursor", "");
				cursorNode.InnerText = style.Cursor.ToString();
				styleNode.AppendChild(cursorNode);
			}

			if (styleNode.FirstChild != null)
			{
				xmlStyles.AppendChild(styleNode);
			}
		}

		/// <summary>
		/// Unlike the other helpers, this attaches the Font element before filling it. Flags are
		/// written with Boolean.ToString, which gives True rather than the lowercase true used
		/// elsewhere in the document.
		/// </summary>
		public void WriteFont(FontInfo font, XmlNode xmlStyle, XmlDocument xmlDoc)
		{
			XmlNode fontNode = xmlDoc.CreateElement("", "Font", "");
			xmlStyle.AppendChild(fontNode);

			if (font.Name != null && font.Name.Length > 0)
			{
				XmlNode nameNode = xmlDoc.CreateElement("", "Name", "");
				nameNode.InnerText = font.Name;
				fontNode.AppendChild(nameNode);
			}

			// The whole Names array is written as nested Name elements in array order, in addition
			// to the single Name element above.
			if (font.Names != null && font.Names.Length > 0)
			{
				XmlNode namesNode = xmlDoc.CreateElement("", "Names", "");
				fontNode.AppendChild(namesNode);
				for (int i=0; i<font.Names.GetLength(0); i++)
				{
					XmlNode nameNode = xmlDoc.CreateElement("", "Name", "");
					nameNode.InnerText = font.Names[i];
					namesNode.AppendChild(nameNode);
				}
			}

			if (font.Size != 0)
			{
				XmlNode sizeNode = xmlDoc.CreateElement("", "Size", "");
				sizeNode.InnerText = font.Size.ToString();
				fontNode.AppendChild(sizeNode);
			}

			if (font.Bold)
			{
				XmlNode boldNode = xmlDoc.CreateElement("", "Bold", "");
				boldNode.InnerText = font.Bold.ToString();
				fontNode.AppendChild(boldNode);
			}

			if (font.Italic)
			{
				XmlNode italicNode = xmlDoc.CreateElement("", "Italic", "");
				italicNode.InnerText = font.Italic.ToString();
				fontNode.AppendChild(italicNode);
			}

			if (font.Underline)
			{
				XmlNode underlineNode = xmlDoc.CreateElement("", "Underline", "");
				underlineNode.InnerText = font.Underline.ToString();
				fontNode.AppendChild(underlineNode);
			}

			if (font.Overline)
			{
				XmlNode overlineNode = xmlDoc.CreateElement("", "Overline", "");
				overlineNode.InnerText = font.Overline.ToString();
				fontNode.AppendChild(overlineNode);
			}
		}

		/// <summary>
		/// The Levels element is always present, with one Level child per level whose IsNull() is
		/// false. Number records the position in the collection, so skipped levels leave gaps: with
		/// levels 0 and 2 set and level 1 null, the output holds Number 0 and Number 2.
		/// </summary>
		public void WriteLevels(Levels levels, XmlNode currNode, XmlDocument xmlDoc)
		{
			XmlNode levelsNode = xmlDoc.CreateElement("", "Levels", "");
			currNode.AppendChild(levelsNode);

			for (int i = 0; i < levels.Count; i++)
			{
				Level level = levels[i];

				if (!level.IsNull())
				{
					XmlNode levelNode = xmlDoc.CreateElement("", "Level", "");
					levelsNode.AppendChild(levelNode);

					XmlNode numberNode = xmlDoc.CreateElement("", "Number", "");
					numberNode.InnerText = i.ToString();
					levelNode.AppendChild(numberNode);
				
					if (level.LevelCheckBoxes != CheckBoxes.NotSet)
					{
						XmlNode itemCheckBoxesNode = xmlDoc.CreateElement("", "LevelCheckBoxes", "");
						if (level.LevelCheckBoxes == CheckBoxes.True)
						{
							itemCheckBoxesNode.InnerText = "true";
						}
						else
						{
							itemCheckBoxesNode.InnerText = "false";
						}
						levelNode.AppendChild(itemCheckBoxesNode);
					}
                
					// Level strings are tested after Trim, so whitespace-only values are skipped,
					// but the untrimmed value is what gets written.
					if (level.LevelClass != null  && level.LevelClass.Trim().Length > 0)
					{
						XmlNode cssNode = xmlDoc.CreateElement("", "LevelClass", "");
						cssNode.InnerText = level.LevelClass;
						levelNode.AppendChild(cssNode);
					}
                
					if (level.LevelImage != null  && level.LevelImage.Trim().Length > 0)
					{
						XmlNode imageNode = xmlDoc.CreateElement("", "LevelImage", "");
						imageNode.InnerText = level.LevelImage;
						levelNode.AppendChild(imageNode);
					}
                
					if (level.LevelIslandClass != null  && level.LevelIslandClass.Trim().Length > 0)
					{
						// The island class is stored under IslandClass, without the Level prefix
						// used by the neighbouring elements.
						XmlNode islandNode = xmlDoc.CreateElement("", "IslandClass", "");
						islandNode.InnerText = level.LevelIslandClass;
						levelNode.AppendChild(islandNode);
					}
                
					if (level.LevelHoverClass != null  && level.LevelHoverClass.Trim().Length > 0)
					{
						XmlNode hoverNode = xmlDoc.CreateElement("", "LevelHoverClass", "");
						hoverNode.InnerText = level.LevelHoverClass;
						levelNode.AppendChild(hoverNode);
					}
                
					if (level.LevelHiliteClass != null  && level.LevelHiliteClass.Trim().Length > 0)
					{
						XmlNode hiliteNode = xmlDoc.CreateElement("", "LevelHiliteClass", "");
						hiliteNode.InnerText = level.LevelHiliteClass;
						levelNode.AppendChild(hiliteNode);
					}
					
					if (level.ColumnName != null && level.ColumnName.Trim().Length > 0)
					{
						XmlNode colNode = xmlDoc.CreateElement("", "ColumnName", "");
						colNode.InnerText = level.ColumnName;
						levelNode.AppendChild(colNode);
					}

					if (level.RelationName != null && level.RelationName.Trim().Length > 0)
					{
						XmlNode relNode = xmlDoc.CreateElement("", "RelationName", "");
						relNode.InnerText = level.RelationName;
						levelNode.AppendChild(relNode);
					}
				}
			}
		}
	}
}

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region Using Directives

	using System;
	using System.Drawing.Design;
	using System.IO;
	using System.Text;
	using Infragistics.WebUI.Shared;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;


	#endregion // Using Directives
	
	#region NavRendererBase Class
	/// <summary>
	/// NavRendererBase Class.
	/// </summary>
	public abstract class NavRendererBase : RendererBase
	{
		#region Member Variables
		internal RenderProps rp = null;
		/// <summary>
		/// IDFromNode reads indexes 0 through _level, so the depth is limited to 50 levels.
		/// </summary>
		internal int[] levelCounters = new int[50];
		/// <summary>
		/// An empty alt attribute is inserted into the expand and collapse images when
		/// Section508Compliant is set.
		/// </summary>
		internal string _altText = "";
		internal bool bControlRender = true;
		#endregion // Member Variables
		
		#region Constructor

		internal NavRendererBase(RenderProps rp)
		{
			this.rp = rp;
			this.Indentation = rp.Indentation;
			if(rp.Section508Compliant)
			{
				_altText="alt='' ";
				
			}
			
		}
		#endregion // Constructor
				
		#region Methods

		#region Public Methods

		#region Abstract Methods
		public abstract void RenderNodes();
		public abstract string RenderGeneralJavaScript();
		public abstract string RenderSpecificJavaScript();
		#endregion //Abstract Methods
		public bool ControlRender
		{
			set
			{
				this.bControlRender=value;
			}
		}

		/// <summary>
		/// This is not idempotent. Each rule written here extends its class name with the style's
		/// own CssClass, so a second call appends that class again. Menu rules are used when
		/// rp.IsMenu() is true, and tree rules only otherwise.
		/// </summary>
		public string RenderStyleClasses()
		{
			string sHtml = "";

			int count = rp.styles.Count;
			Infragistics.WebUI.Shared.Style style;
			
			// The HTML comment markers wrap the rules inside the style element.
			sHtml +=  "<style type=\"text/css\">" + this.newLine
				+ "<!--" + this.newLine ;

			// Each entry becomes ".CssClass { ... }" using its own class name unchanged.
			for(int i=0;i<count;i++)
			{
				style = rp.styles[i];
				
				sHtml += "." + style.CssClass + " {" + this.newLine;
			
				sHtml += writeStyles(style, this.newLine, rp.ImageDirectory);
								
				sHtml += " }" + this.newLine;
			}
			
			//render Menu specific Classes
			if (rp.IsMenu() && rp.MenuProps != null)
			{
				// render MouseHover Style
				if (rp.MenuProps.HasHoverItemStyle)
				{
					sHtml += "." 
						+ rp.MenuProps.HoverItemClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.MenuProps.HoverItemStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;
					// The rule above uses the generated class name alone. The user's CssClass is
					// appended afterwards so elements carry both, for example "hov" and "myHover"
					// give "hov myHover". Every block below follows the same order.
					if(rp.MenuProps.HoverItemStyle.CssClass!=null&&rp.MenuProps.HoverItemStyle.CssClass.Length>0)
					{
						rp.MenuProps.HoverItemClass += " "+rp.MenuProps.HoverItemStyle.CssClass;
					}
				}
				// render Disabled Item Style
				if (rp.MenuProps.HasDisabledStyle)
				{
					sHtml += "." 
						+ rp.MenuProps.DisabledClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.MenuProps.DisabledStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;
					if(rp.MenuProps.DisabledStyle.CssClass!=null&&rp.MenuProps.DisabledStyle.CssClass.Length>0)
					{
						rp.MenuProps.DisabledClass += " "+rp.MenuProps.DisabledStyle.CssClass;
					}
				}
				// render Island Style
				if (rp.MenuProps.HasIslandStyle)
				{
					sHtml += "." 
						+ rp.MenuProps.IslandClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.MenuProps.IslandStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.MenuProps.IslandStyle.CssClass!=null&&rp.MenuProps.IslandStyle.CssClass.Length>0)
					{
						rp.MenuProps.IslandClass += " "+rp.MenuProps.IslandStyle.CssClass;
					}
				}
				// render ItemStyle
				if (rp.MenuProps.HasItemStyle)
				{
					sHtml += "." 
						+ rp.MenuProps.ItemClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.MenuProps.ItemStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;
					if(rp.MenuProps.ItemStyle.CssClass!=null&&rp.MenuProps.ItemStyle.CssClass.Length>0)
					{
						rp.MenuProps.ItemClass += " "+rp.MenuProps.ItemStyle.CssClass;
					}
				}
				// render SeparatorStyle				
				if (rp.MenuProps.HasSeparatorStyle)
				{
					sHtml += "." 
						+ rp.MenuProps.SeparatorClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.MenuProps.SeparatorStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.MenuProps.SeparatorStyle.CssClass!=null&&rp.MenuProps.SeparatorStyle.CssClass.Length>0)
					{
						rp.MenuProps.SeparatorClass += " "+rp.MenuProps.SeparatorStyle.CssClass;
					}
				}
				// render TopSeletedStyle
				if (rp.MenuProps.HasTopSelectedStyle)
				{
					sHtml += "." 
						+ rp.MenuProps.TopSelectedStyleClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.MenuProps.TopSelectedStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.MenuProps.TopSelectedStyle.CssClass!=null&&rp.MenuProps.TopSelectedStyle.CssClass.Length>0)
					{
						rp.MenuProps.TopSelectedStyleClass += " "+rp.MenuProps.TopSelectedStyle.CssClass;
					}
				}

			}
			//render Tree specific Classes
			else if (rp.TreeProps != null)
			{
				// Selected nodes without a user class get navy text background with white text,
				// but only for colors that are still unset. This happens before the
				// SelectedNodeStyle rule is written below.
				if(rp.Selectable)
				{
					if(rp.TreeProps.SelectedNodeStyle.CssClass == null ||rp.TreeProps.SelectedNodeStyle.CssClass.Length == 0)
					{
						if(rp.TreeProps.SelectedNodeStyle.BackColor == Color.Empty)
						{
							rp.TreeProps.SelectedNodeStyle.BackColor = Color.Navy;
						}
						if(rp.TreeProps.SelectedNodeStyle.ForeColor == Color.Empty)
						{
							rp.TreeProps.SelectedNodeStyle.ForeColor = Color.White;
						}
					}
				}
				// render MouseHover Style
				if (rp.TreeProps.HasHoverNodeStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.HoverNodeClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.HoverNodeStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.HoverNodeStyle.CssClass!=null&&rp.TreeProps.HoverNodeStyle.CssClass.Length>0)
					{
						rp.TreeProps.HoverNodeClass += " "+rp.TreeProps.HoverNodeStyle.CssClass;
					}
				}
				// render SelectedNodeStyle
				if (rp.TreeProps.HasSelectedNodeStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.SelectedNodeClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.SelectedNodeStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.SelectedNodeStyle.CssClass!=null&&rp.TreeProps.SelectedNodeStyle.CssClass.Length>0)
					{
						rp.TreeProps.SelectedNodeClass += " "+rp.TreeProps.SelectedNodeStyle.CssClass;
					}
				}
				// render RootNodeStyle
				if (rp.TreeProps.HasRootNodeStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.RootNodeClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.RootNodeStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.RootNodeStyle.CssClass!=null&&rp.TreeProps.RootNodeStyle.CssClass.Length>0)
					{
						rp.TreeProps.RootNodeClass += " "+rp.TreeProps.RootNodeStyle.CssClass;
					}
				}
				// render ParentNodeStyle				
				if (rp.TreeProps.HasParentNodeStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.ParentNodeClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.ParentNodeStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;
					if(rp.TreeProps.ParentNodeStyle.CssClass!=null&&rp.TreeProps.ParentNodeStyle.CssClass.Length>0)
					{
						rp.TreeProps.ParentNodeClass += " "+rp.TreeProps.ParentNodeStyle.CssClass;
					}
				}
				// render LeafNodeStyle
				if (rp.TreeProps.HasLeafNodeStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.LeafNodeClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.LeafNodeStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.LeafNodeStyle.CssClass!=null&&rp.TreeProps.LeafNodeStyle.CssClass.Length>0)
					{
						rp.TreeProps.LeafNodeClass += " "+rp.TreeProps.LeafNodeStyle.CssClass;
					}
				}
				// render NodeStyle
				if (rp.TreeProps.HasNodeStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.NodeClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.NodeStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.NodeStyle.CssClass!=null&&rp.TreeProps.NodeStyle.CssClass.Length>0)
					{
						rp.TreeProps.NodeClass += " "+rp.TreeProps.NodeStyle.CssClass;
					}
				}
				// render Island Style
				if (rp.TreeProps.HasIslandStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.IslandClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.IslandStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.IslandStyle.CssClass!=null&&rp.TreeProps.IslandStyle.CssClass.Length>0)
					{
						rp.TreeProps.IslandClass += " "+rp.TreeProps.IslandStyle.CssClass;
					}
				}
				// render NodeEdit Style
				if (rp.TreeProps.HasNodeEditStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.NodeEditClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.NodeEditStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;
					if(rp.TreeProps.NodeEditStyle.CssClass!=null&&rp.TreeProps.NodeEditStyle.CssClass.Length>0)
					{
						rp.TreeProps.NodeEditClass +=" "+rp.TreeProps.NodeEditStyle.CssClass;
					}
				}
				// render Disabled Node Style
				if (rp.TreeProps.HasDisabledStyle)
				{
					sHtml += "." 
						+ rp.TreeProps.DisabledClass 
						+ " {" + this.newLine;
					sHtml += writeStyles(rp.TreeProps.DisabledStyle, this.newLine, rp.ImageDirectory);
					sHtml += " }" + this.newLine;	
					if(rp.TreeProps.DisabledStyle.CssClass!=null&&rp.TreeProps.DisabledStyle.CssClass.Length>0)
					{
						rp.TreeProps.DisabledClass += " "+rp.TreeProps.DisabledStyle.CssClass;
					}
				}
			
			
			}

			sHtml += "-->" + this.newLine + "</style>" + this.newLine;
			
			return sHtml;
		}


		public void Render(HtmlTextWriter output)
		{
			
			base.Render(output);

		}
		
		public override void VisitObjects(HtmlTextWriter output)
		{
			
			
			// Nothing is rendered without render properties.
			if (this.rp==null)
			{
				return;
			}
			//renderObjects
			this.RenderNodes();
		}

		
		protected virtual string WriteNodeText(Leaf node)
		{
			StringBuilder sbHtml = new StringBuilder();
			
			// An anchor is written only when anchors are on, the node is enabled and a URL exists.
			// A non-null rp.TargetUrl counts even when it is empty. The node's URL and frame
			// override the ones in rp.
			if (rp.RenderAnchors)
			{
				if(rp.TargetUrl!=null || (node.TargetUrl!=null && node.TargetUrl.Length>0))
				{
					if (node.Enabled)
					{
						string targetUrl = null;
						string targetFrame = null;
						//determine the target url if the node specifies one use it
						if(node.TargetUrl!=null && node.TargetUrl.Length>0)
						{
							targetUrl = node.TargetUrl;
						}
						//otherwise set url to the render properties target url
						else
						{
							targetUrl = rp.TargetUrl;
						}
						//determine the target Frame if the node specifies one use it
						if(node.TargetFrame!=null && node.TargetFrame.Length>0)
						{
							targetFrame = node.TargetFrame;	
						}
							//otherwise set frame to the render properties target frame
						else if(rp.TargetFrame!=null)
						{
							targetFrame = rp.TargetFrame;
						}

						sbHtml.Append("<a href=\"");
						sbHtml.Append(targetUrl);
						sbHtml.Append("\"");
						// The target attribute is left out when neither the node nor rp supplies a
						// frame.
						if(targetFrame!=null && targetFrame.Length>0)
						{
							sbHtml.Append(" target=\"");
							sbHtml.Append(targetFrame);
							sbHtml.Append("\" ");
						}
						sbHtml.Append(">");
						sbHtml.Append(node.Text);
						sbHtml.Append("</a>");
					}
					else
					{
						sbHtml.Append(node.Text);	
					}
				}
				else
				{
					sbHtml.Append(node.Text);
				}
			}
			else
			{
				sbHtml.Append(node.Text);
			}

			return sbHtml.ToString();
		}

		protected virtual string WriteNodeImage(Leaf leaf,int level)
		{
			string sHtml = "";
			string image=null;
			
			//write the image
			image = this.getLeafImage(leaf,level);

			// A value of "None" suppresses the image, the same as a missing one.
			if(image==null || image.Length==0 || image == "None")
			{
				return sHtml;
			}

			sHtml+="<img /*style='margin-right:4px'*/ align='absmiddle' src='"+this.resolveImage(image)+"'>" ;
			
			
			return sHtml;
		}


		#endregion // Public Methods

		#region Internal Methods
		/// <summary>
		/// Search order: the leaf image, the image for the given level, then, for trees only, the
		/// root image (leaf.Level 0), the parent image or the leaf-node image, then DefaultImage.
		/// Returns null when none applies. The level lookup uses the argument while the root test
		/// uses leaf.Level.
		/// </summary>
		internal string getLeafImage(Leaf leaf,int level)
		{
			if(leaf.ImageUrl!=null && leaf.ImageUrl.Length>0)
			{
				return leaf.ImageUrl;
			}
			else if(rp.Levels[level].LevelImage!=null && rp.Levels[level].LevelImage.Length>0)
			{
				return rp.Levels[level].LevelImage;
			}
			else if(!rp.IsMenu() && leaf.Level == 0 && rp.RootNodeImageUrl != null && rp.RootNodeImageUrl.Length > 0)
			{
				return rp.RootNodeImageUrl;
			}
			else if(!rp.IsMenu() && leaf.HasLeafs && rp.ParentNodeImageUrl != null && rp.ParentNodeImageUrl.Length > 0)
			{
				return rp.ParentNodeImageUrl;
			}
			else if(!rp.IsMenu() && !(leaf.HasLeafs) && rp.LeafNodeImageUrl != null && rp.LeafNodeImageUrl.Length > 0)
			{
				return rp.LeafNodeImageUrl;
			}
			else if(rp.DefaultImage!=null && rp.DefaultImage.Length>0)
			{
				return rp.DefaultImage;
			}

			return null;
		}
		/// <summary>
		/// Null gives "" so callers can concatenate the result straight into a src attribute.
		/// </summary>
		internal string resolveImage(string image)
		{
			if(image == null)
			{
				return "";
			}

			// A "~" anywhere in the path sends it through Page.ResolveUrl of the owning control.
			// With neither control set, the path is returned unchanged.
			if(image.IndexOf("~")!=-1)
			{
				if (rp.IsMenu() && rp.webMenu != null)
				{
					return rp.webMenu.Page.ResolveUrl(image);
				}
				else if (rp.webTree != null)
				{
					return rp.webTree.Page.ResolveUrl(image);
				}
			}
			else
			{
				if (rp.ImageDirectory != null && rp.ImageDirectory.Length>0)
				{
					//we only do this for non absolute image paths, we assume is a relative path
					if(image.IndexOf(Path.DirectorySeparatorChar) == -1 && image.IndexOf("/") == -1)
					{
						return rp.ImageDirectory + image;
					}
				}
			}

			return image;
		}
		/// <summary>
		/// With a null leaf, the top island uses Levels[0]. Otherwise the choice is the leaf's own
		/// island class, then the child level's class, then the Menu or Tree IslandClass. A value
		/// of "None" skips to the next choice.
		/// </summary>
		internal string writeLevelIslandClass(Leaf leaf)
		{
			string sHtml = "";

			if (leaf == null)
			{
				if (rp.Levels[0].LevelIslandClass != null && rp.Levels[0].LevelIslandClass.Length > 0 && rp.Levels[0].LevelIslandClass !="None")
				{
					string className = rp.Levels[0].LevelIslandClass;

					sHtml += " class=\"" + className + "\" ";
				}
				//otherwise use the overall Menu/Tree IslandClass
			
				else if (rp.IsMenu())
				{
					if (rp.MenuProps.IslandClass != null && rp.MenuProps.IslandClass.Length > 0)
					{
						sHtml += "class=\"" + rp.MenuProps.IslandClass + "\" ";
					}
				}
				else
				{
					if (rp.TreeProps.IslandClass != null && rp.TreeProps.IslandClass.Length > 0)
					{
						sHtml += "class=\"" + rp.TreeProps.IslandClass + "\" ";
					}
				}

				return sHtml;
			}

			//first preference goes to the IslandClass on the Leaf
			if (leaf.IslandClass != null && leaf.IslandClass.Length > 0 && leaf.IslandClass !="None")
			{
				sHtml += " class=\"" + leaf.IslandClass + "\" ";
			}
			else
			{
				int level = leaf.Level;
				//if the IslandClass on the Leaf is null or empty
				//second preference goes to the IslandClass on the
				//child level, which it will typically be the level
				//that houses the list of child leafs 
				if (rp.Levels[level+1].LevelIslandClass != null && rp.Levels[level+1].LevelIslandClass.Length > 0 && rp.Levels[level+1].LevelIslandClass !="None")
				{
					string className = rp.Levels[level+1].LevelIslandClass;

					sHtml += " class=\"" + className + "\" ";
				}
				//otherwise use the overall Menu/Tree IslandClass
				else if (rp.IsMenu())
				{
					if (rp.MenuProps.IslandClass != null && rp.MenuProps.IslandClass.Length > 0)
					{
						sHtml += "class=\"" + rp.MenuProps.IslandClass + "\" ";
					}
				}
				else
				{
					if (rp.TreeProps.IslandClass != null && rp.TreeProps.IslandClass.Length > 0)
					{
						sHtml += "class=\"" + rp.TreeProps.IslandClass + "\" ";
					}
				}
			}

			return sHtml;
		}

		/// <summary>
		/// The leaf's class is used first, then the level's. Nothing is written when neither is
		/// set. writeHoverClass follows the same rule.
		/// </summary>
		internal void writeHiliteClass(Leaf leaf)
		{
			string className = null;

			if (leaf.HiliteClass != null && leaf.HiliteClass.Length > 0)
			{
				className = leaf.HiliteClass;
			}
			else
			{
				int level = leaf.Level;

				Infragistics.WebUI.UltraWebNavigator.Level levelProps = rp.Levels[level];

				if (levelProps != null)
				{
					if (levelProps.LevelHiliteClass != null && levelProps.LevelHiliteClass.Length > 0)
					{
						className = levelProps.LevelHiliteClass;
					}
				}
			}

			if (className != null)
			{
				w(" HiliteClass='" + className + "'");
			}
		}

		internal void writeHoverClass(Leaf leaf)
		{
			string className = null;

			if (leaf.HoverClass != null && leaf.HoverClass.Length > 0)
			{
				className = leaf.HoverClass;
			}
			else
			{
				int level = leaf.Level;

				Infragistics.WebUI.UltraWebNavigator.Level levelProps = rp.Levels[level];

				if (levelProps != null)
				{
					if (levelProps.LevelHoverClass != null && levelProps.LevelHoverClass.Length > 0)
					{
						className = levelProps.LevelHoverClass;
					}
				}
			}

			if (className != null)
			{
				w(" HoverClass='" + className + "'");
			}
		}

		internal string writeCollapseImage()
		{
			string sHtml = "";
			
			sHtml += "<img ";
			sHtml +=this._altText;
			
			sHtml +="src=\"";
			// A custom image is prefixed with ImageDirectory, but the default file name is not, so
			// the default resolves relative to the page.
			if(rp.CollapseImage!=null && rp.CollapseImage.Length>0)
			{
				sHtml +=rp.ImageDirectory;
				sHtml +=rp.CollapseImage;				
			}
			else
			{
				sHtml +="minus.gif";
			}
			sHtml+="\" imgType='exp'>";
			sHtml += "<span style=\"width:5px;\">&nbsp;</span>";

			return sHtml;
		}

		internal string writeExpandImage()
		{
			string sHtml = "";

			sHtml += "<img ";
			sHtml +=this._altText;
			sHtml +="src=\"";
			if(rp.ExpandImage!=null && rp.ExpandImage.Length>0)
			{
				sHtml +=rp.ImageDirectory;
				sHtml +=rp.ExpandImage;				
			}
			else
			{
				sHtml +="ig_treeplus.gif";
			}
			sHtml+="\" imgType='exp'>";

			sHtml += "<span style=\"width:5px;\">&nbsp;</span>";

			return sHtml;
		}

		/// <summary>
		/// The node argument is not read. The ID comes from levelCounters at positions 0 through
		/// _level, for example counters 0, 2, 1 at _level 2 give "_0_2_1". Callers must keep the
		/// counters in step with the traversal.
		/// </summary>
		internal string IDFromNode(Leaf node)
		{
			string strID = "";
			for(int i=0;i<=this._level;i++)
			{
				strID += "_";
				strID += this.levelCounters[i].ToString();
			}
			return strID;
		}

		/// <summary>
		/// This returns true if this leaf should render a checkbox.
		/// </summary>
		/// <param name="leaf"></param>
		/// <returns></returns>
		public bool HasCheckBox(Leaf leaf)
		{
			// Order: the leaf's explicit True or False, then the current level's setting (looked
			// up by _level, not leaf.Level), then rp.CheckBoxes. Returns false when none of these
			// applies.
			bool hasCheckBox = false;
			//first determine the CheckBox state of the leaf
			if (leaf.CheckBox==CheckBoxes.True)
			{
				hasCheckBox = true;
			}
				//next, if the leaf checkbox is false return
			else if (leaf.CheckBox==CheckBoxes.False)
			{
				hasCheckBox = false;
			}
				//otherwise get the level of the Leaf
				//and check to see if the level has a 
				//checkbox property(LevelCheckBoxes) that is true
			else if (!rp.Levels[this._level].IsNull() && rp.Levels[this._level].LevelCheckBoxes==CheckBoxes.True)
			{
				hasCheckBox = true;
			}
				//else if the level has a checkbox property of false
				//then return false
			else if (!rp.Levels[this._level].IsNull() && rp.Levels[this._level].LevelCheckBoxes==CheckBoxes.False)
			{
				hasCheckBox = false;
			}
				//otherwise, if the checkbox property of the navigator itself
				//(rp.CheckBoxes) is true then return true
			else if (rp.CheckBoxes)
			{
				hasCheckBox = true;
			}

			return hasCheckBox;
		}


		/// <summary>
		/// Returns inline style text for design time rather than a class attribute, or "" when no
		/// style is found. Disabled leaves use the tree or menu DisabledStyle depending on whether
		/// they are Nodes.
		/// </summary>
		internal string writeDesignTimeCssClassStyles(Leaf leaf)
		{
			
			string className = null;
			//at node level first find out if disabled
			if (!leaf.Enabled)
			{
				if (leaf is Node)
				{
					return this.writeStyles(rp.TreeProps.DisabledStyle, "", rp.ImageDirectory);
				}
				else
				{
					return this.writeStyles(rp.MenuProps.DisabledStyle, "", rp.ImageDirectory);
				}
			}
				//if there is a css class at the node level use that
			else
			{
				if (leaf.CssClass	!= null	&& leaf.CssClass.Length	> 0 && leaf.CssClass !="None")
				{
					className = leaf.CssClass;
				}
					//else, if this is a node...
				else if (leaf is Node)
				{
					//first check to see if this is a Root node and NodeStyle was set
					if (leaf.Level == 0 && rp.TreeProps.RootNodeClass != null)
					{
						return this.writeStyles(rp.TreeProps.RootNodeStyle, "", rp.ImageDirectory);
					}						
						//else if this node has children and ParentNodeStyle was set
					else if (leaf.HasLeafs && rp.TreeProps.ParentNodeClass != null)
					{
						return this.writeStyles(rp.TreeProps.ParentNodeStyle, "", rp.ImageDirectory);
					}
						//else if this node has no children and LeafNodeStyle was set
					else if (!leaf.HasLeafs && rp.TreeProps.LeafNodeClass != null)
					{
						return this.writeStyles(rp.TreeProps.LeafNodeStyle, "", rp.ImageDirectory);
					}
						//else If all above fail, ee if NodeStyle was set
					else if (rp.TreeProps.NodeClass != null)
					{
						return this.writeStyles(rp.TreeProps.NodeStyle, "", rp.ImageDirectory);
					}

					//lastly we resort back to the LevelProps
					int level = leaf.Level;
					//if the level class name is not null, not empty string, and 
					//  not none, then use the classname
					if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 && rp.Levels[level].LevelClass !="None")
					{
						className = rp.Levels[level].LevelClass;

						// A level class with no matching style falls through and the method
						// returns "".
						Infragistics.WebUI.Shared.Style levelStyle = rp.Styles.Lookup(className);
						if (levelStyle != null)
						{
							return this.writeStyles(levelStyle, "", rp.ImageDirectory);
						}
					}
				}
					//if this leaf is not a node
				else
				{
					//find the class name of the leaf from
					//the node level finally. we are now at a MenuItem
					// that has an empty CssClass. Lets try to find a class above the native
					//css class name
					int level = leaf.Level;
					//if the level class name is not null, not empty string, and 
					//not none then use that class name
					if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 && rp.Levels[level].LevelClass !="None")
					{
						className = rp.Levels[level].LevelClass;
					}
						//otherwise, if the default item class is not null,
						//not empty string, and not none use the Default
						//item class name
					else if (rp.DefaultItemClass != null && rp.DefaultItemClass.Length > 0 && rp.DefaultItemClass != "None")
					{
						className = rp.DefaultItemClass;
					}

				
				}
			}

			//if we got a classname write that, otherwise, we are done
			if (className != null)
			{
				Infragistics.WebUI.Shared.Style style = rp.Styles.Lookup(className);
				if (style != null)
				{
					return this.writeStyles(style, "", rp.ImageDirectory);
				}
			}
			return "";
		}

		protected override string writeColor(Color color)
		{
			//Base class will return the color as is:
			string cssColor = base.writeColor(color);

			// Netscape targets and non-system colors are written as hex. Otherwise system colors
			// map to CSS system color keywords.
			if (rp.Browser=="Nav6" || rp.Browser=="Nav4" || !color.IsSystemColor)
			{
				//render color as hex value instead of name
				cssColor = "#" + this.tohex(color.ToArgb());
			}
			else
			{
				// handle IE colors
				switch(color.Name)
				{
					case "ActiveBorder":
						cssColor = "activeborder";
						break;
					case "ActiveCaption":
						cssColor = "activecaption";
						break;
					case "ActiveCaptionText":
						cssColor = "captiontext";
						break;
					case "AppWorkspace":
						cssColor = "appworkspace";
						break;
					case "Control":
						cssColor = "threedface";
						break;
					case "ControlDark":
						cssColor = "threedshadow";
						break;
					case "ControlDarkDark":
						cssColor = "threeddarkshadow";
						break;
					case "ControlLight":
						cssColor = "threedlightshadow";
						break;
					case "ControlLightLight":
						cssColor = "threedhighlight";
						break;
					case "ControlText":
						cssColor = "buttontext";
						break;
					case "Desktop":
						cssColor = "background";
						break;
					case "GrayText":
						cssColor = "graytext";
						break;
					case "Highlight":
						cssColor = "highlight";
						break;
					case "HighlightText":
						cssColor = "highlighttext";
						break;
					// This color has no CSS keyword, so hex is used. Unlisted system colors keep
					// the base result.
					case "HotTrack":
						cssColor = "#" + this.tohex(color.ToArgb());
						break;
					case "InactiveBorder":
						cssColor = "inactiveborder";
						break;
					case "InactiveCaption":
						cssColor = "inactivecaption";
						break;
					case "InactiveCaptionText":
						cssColor = "inactivecaptiontext";
						break;
					case "Info":
						cssColor = "infobackground";
						break;
					case "InfoText":
						cssColor = "infotext";
						break;
					case "Menu":
						cssColor = "menu";
						break;
					case "MenuText":
						cssColor = "menutext";
						break;
					case "Scrollbar":
						cssColor = "scrollbar";
						break;
					case "Window":
						cssColor = "window";
						break;
					case "WindowFrame":
						cssColor = "windowframe";
						break;
					case "WindowText":
						cssColor = "windowtext";
						break;
				}
			}
			return cssColor;
		}

		#endregion // Internal Methods

		#endregion //  Methods
	}
	#endregion // NavRendererBase Class
}

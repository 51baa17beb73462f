/*
 * Extends the Windows Forms tree node with a property object: menu nodes get an
 * ItemPropertyObject, all others a NodePropertyObject, and its Text is copied from the node text.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	/// <summary>
	/// Summary description for IGNode.
	/// </summary>
	public class IGNode : System.Windows.Forms.TreeNode, IDisposable
	{
		private PropertyObject tag = null;
		
		public IGNode(string text, int imageIndex, int selectedImageIndex, bool isMenu) : base(text, imageIndex, selectedImageIndex)
		{
			if(isMenu)
				tag = new ItemPropertyObject();
			else
				tag = new NodePropertyObject();
			tag.Text = text;
		}

		public int Level
		{
			get
			{
				int level = 0;
				IGNode node = this;
				// Counts parent links up to the root, so a root is level 0 and a grandchild level
				// 2; every ancestor must be an IGNode or the cast throws.
				while(node.Parent != null)
				{
					node = (IGNode)node.Parent;
					level++;
				}
				return level;
			}
		}
		
		public PropertyObject Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}




		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}

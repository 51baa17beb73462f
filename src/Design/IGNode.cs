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
		
		public IGNode(string t, int i, int j, bool isMenu) : base(t, i, j)
		{
			if(isMenu)
				tag = new ItemPropertyObject();
			else
				tag = new NodePropertyObject();
			tag.Text = t;
		}

		public int Level
		{
			get
			{
				int l = 0;
				IGNode c = this;
				while(c.Parent != null)
				{
					c = (IGNode)c.Parent;
					l++;
				}
				return l;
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

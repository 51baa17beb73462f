using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebNavigator
{

	internal class Utility
	{

		/// <summary>
		/// Read position in the state string, kept between calls and across recursion levels.
		/// </summary>
		int loadIndex = 0;

		/// <summary>
		/// Rebuilds a tree from entries like "0_1=Home|1&lt;%;". The count of '_' parts is the
		/// entry's depth: deeper than level nests it under the last node here, equal adds it here,
		/// shallower climbs to an ancestor and returns false.
		/// </summary>
		bool LoadNodes(Nodes nodes, string state, int level, ArrayList arrayList, Nodes topNodes)
		{
			for (;;)
			{
				string addressComponents = getAddressComponents(state, arrayList);
				if (addressComponents == null)
					return false; // exit immediately

				string[] node = addressComponents.Split('|');

				string text = null;
				string expanded = null;

				if(node.Length == 2)
				{
					text = node[0];
					expanded = node[1];
				}

				Node newNode = new Node(text, (Infragistics.WebUI.Shared.Style)null);

				// Set Node.Expanded property
				if (expanded == "1")
					newNode.Expanded = true; 
				else
					newNode.Expanded = false; 

			
				// this assumes if arraylist.Count == level there is a valid existing sibling ref to add node to
				if (arrayList.Count > level)
				{
					int count = nodes.Count;
					if(count == 0)
					{
						// trying to load child node with no preceding sibling
						throw new Exception();
					}
					else
					{
						Node sibling = nodes[count-1];
						sibling.Nodes.Add(newNode);

						if (LoadNodes(sibling.Nodes, state, level+1, arrayList, topNodes))
						{
							continue;
						}
						else
						{
							if (arrayList.Count >= level)
							{
								// lvl up safe, keep going ...
								continue;
							}
							else
							{
								return false;
							}
						} // end if(loadNodes())
					}
				}
				else if (arrayList.Count < level)
				{
					// All we know here is that we're at the top of a new branch.

					// number of levels to set expected parent
					int levels = level - arrayList.Count;
					Nodes n = nodes;

					for (int i=1; i<=levels; i++)
					{ 
						Node parentNode = n.OwnerNode.Parent;
						if (parentNode == null) 
						{				
							// our parent node is top level tree!
							n = topNodes; 

						}
						else // parentNode != null
							n = parentNode.Nodes;

					}// end for

					n.Add(newNode);
					return false;
				}
				else
				{
					nodes.Add(newNode);	
				}
			}
		}



		string getAddressComponents(string state, ArrayList arrayList)
		{
			// For "0_1=Home|1<%;" the keys fill arrayList with two parts and "Home|1" is returned,
			// leaving loadIndex at 13, past the three-character terminator.
			int ind = state.IndexOf("=", loadIndex);
			if ( ind == -1)
				return null;
			arrayList.Clear();
			
			// create key array from substring
			string keys = state.Substring(loadIndex, ind-loadIndex);
			string[] pathKeys = keys.Split('_');
			arrayList.AddRange(pathKeys);

			// get text or index component
			loadIndex = state.IndexOf("<%;", loadIndex);
			if ( loadIndex == -1)
				return null;

			int startSubstr = 0;

			ind = ind + 1;
			startSubstr = ind;
			string text = state.Substring(startSubstr, loadIndex-startSubstr);
			loadIndex = loadIndex + 3;
			return text;

		}

		protected Node NodeFromAddress(string address, Nodes topNodes)
		{			
			// The first part is skipped and the rest are 1-based, so "0_2_1" gives
			// topNodes[1].Nodes[0]; a one-part address or any out-of-range index returns null.
			string[] nums = address.Split('_');
			int sz = nums.Length;

			Nodes nodes = topNodes;
			Node node = null;
			for (int i = 1; i<sz; i++)
			{
				int index = Convert.ToInt16(nums[i])-1;
				if (index<0 || index >= nodes.Count)
					return null; 
				node = nodes[index];
                if(node == null)
				{
					return null;
				}
				nodes = node.Nodes;
			}
			// if unsuccesful, returns null
			return node;
		}

	}

}

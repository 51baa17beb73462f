/*
 * Fills an UltraWebTree's Nodes or an UltraWebMenu's Items from a data source, using settings
 * taken per level from rp.Levels. DataBind picks the path by source type: a DataView goes to
 * BindDataSet, a SqlDataReader or OleDbDataReader to BindDataReader, and anything else to
 * BindList. In the last two paths the dataMember argument serves as the column name. Only the
 * DataView path nests, following each level's DataRelation through BindLevel while bindLevel
 * tracks depth against rp.MaxDataBindDepth. Every new leaf is added, filled, then passed to
 * OnNodeBound or OnMenuItemBound.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebNavigator
{
	class DataBinding
	{
		/// <summary>
		/// The owning control. It is cast to UltraWebTree when filling Nodes and to UltraWebMenu
		/// when filling Items, so the collection type must match the owner.
		/// </summary>
		private WebControl serverTree;
		/// <summary>
		/// Render properties shared with the owner. The owner must be a tree or a menu, since rp is
		/// left null otherwise and every bind path reads rp.Levels.
		/// </summary>
		internal RenderProps rp;
		/// <summary>
		/// Nesting depth of BindLevel calls: raised on entry, lowered on exit, and 0 while
		/// BindDataSet handles top rows. Example with MaxDataBindDepth 1: top rows see 0 &lt; 1, so
		/// their children bind at depth 1, where 1 &lt; 1 fails and grandchildren are skipped. Any
		/// value of -1 or less removes the limit.
		/// </summary>
		private int bindLevel;
		/// <summary>
		/// Node id strings whose nodes get their children bound under LoadOnDemand.Automatic. It is
		/// set only by the four-argument DataBind and kept for later calls on this instance.
		/// </summary>
		ArrayList expandList = null;
		internal DataBinding(WebControl serverTree)
		{
			this.serverTree = serverTree;
			if (serverTree is UltraWebTree)
			{
				this.rp = ((UltraWebTree)serverTree).rp;
			}
			else if (serverTree is UltraWebMenu)
			{
				this.rp = ((UltraWebMenu)serverTree).rp;
			}
			this.bindLevel = 0;
		}

		/// <summary>
		/// Dispatch is by runtime type, checked in this order, and each path returns after binding,
		/// so only one path runs.
		/// </summary>
		internal void DataBind(IEnumerable dataSource, string dataMember, LeafCollection leafs)
		{
			if (dataSource is DataView )
			{
				BindDataSet ((DataView)dataSource, dataMember, leafs);
				return ;
			}
			// Readers are enumerated as DbDataRecord rows by BindDataReader, which produces a flat
			// list with no nesting.
			if (dataSource is System.Data.SqlClient.SqlDataReader || dataSource is System.Data.OleDb.OleDbDataReader )
			{
				BindDataReader (dataSource, dataMember, leafs);
				return ;
			}
			BindList (dataSource, dataMember, leafs);
		}
		
		/// <summary>
		/// Stores the list before binding, so BindDataSet and BindLevel see it throughout the
		/// recursion.
		/// </summary>
		internal void DataBind(IEnumerable dataSource, string dataMember, LeafCollection leafs, ArrayList expandList)
		{
			this.expandList = expandList;
			DataBind ( dataSource, dataMember, leafs);
		}

		/// <summary>
		/// Binds the view's rows at the level after the owner leaf's, e.g. 0 for a root collection
		/// and 3 for children of a level-2 node, then recurses into related child rows.
		/// </summary>
		internal void BindDataSet(DataView dataSource, string dataMember, LeafCollection leafs)
		{
			int currentLevel = 0;
			if (leafs.OwnerLeaf != null)
			{
				currentLevel = leafs.OwnerLeaf.Level+1;
			}
			string[] keys = null;
			string keystring = null;
			// LevelKeyField is a comma list. "ID" gives one key whose cell becomes DataKey, while
			// "ID,Name" gives two keys and an object[2] DataKey. Here keystring gets the whole
			// field in both cases, but the multi-key test below is checked first, so it wins.
			if (rp.Levels[currentLevel].LevelKeyField != null)
			{
				keys = rp.Levels[currentLevel].LevelKeyField.Split(',');
				if (keys != null && keys.Length == 1)
				{
					keystring = rp.Levels[currentLevel].LevelKeyField;
				}
				else
				{
					keystring = rp.Levels[currentLevel].LevelKeyField;
				}
			}
			// Rows arrive in the DataView's current sort and filter order, which sets the order of
			// the leaves.
			foreach (System.Data.DataRowView v in dataSource)
			{
				System.Data.DataRow r = v.Row;
				//get column names from level properties
				string ColName = rp.Levels[currentLevel].ColumnName;
				string TargetUrlName = rp.Levels[currentLevel].TargetUrlName;
				string TargetFrameName = rp.Levels[currentLevel].TargetFrameName;
				string ImageColName = rp.Levels[currentLevel].ImageColumnName;
				string RelationName = rp.Levels[currentLevel].RelationName;
				string CheckboxColumnName = rp.Levels[currentLevel].CheckboxColumnName;

				object o;
				// With no ColumnName the first column supplies the leaf text.
				if (ColName == null) 
				{
					o = r[0];
				}
				else
				{
					o = r[ColName];
				}
				// A DataRow cell without a value returns DBNull rather than null, so such rows
				// still create a leaf with an empty string as text.
				if (o != null)
				{
					if (leafs is Nodes) //leaf = node node belongs to tree, so event handler is available for OnNodeBound
					{
						UltraWebTree webTree = (UltraWebTree)serverTree;
						Node node = null;
						Nodes ns = (Nodes)leafs;
						node = ns.Add(new Node(o.ToString(), null));
						if (keys != null && keys.Length>1)
						{
							node.DataKey = new object[keys.Length];
							for (int counter=0; counter<keys.Length; counter++)
							{
								((object[])node.DataKey)[counter] = r[keys[counter]];
							}
						}
						else if (keystring != null)
						{
							node.DataKey = r[keystring];
						}
						// Checkbox cells map by type: a string is checked only when it equals
						// "true" ignoring case, an int when nonzero, and a bool as is. Any other
						// type, including DBNull, leaves Checked unchanged.
						if (CheckboxColumnName != null) 
						{
							object c = r[CheckboxColumnName];
							try
							{
								if (c != null && c is string)
								{
									string checkval = (string)c;
									node.Checked = checkval.ToLower() == "true" ? true : false;
								}
								else if (c != null && c is int)
								{
									int number = (int)c;
									node.Checked = number == 0 ? false : true;
								}
								else if (c != null && c is bool)
								{
									node.Checked = (bool)c;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						// In this branch only string cells set TargetUrl; other types are skipped
						// without a cast.
						if (TargetUrlName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetUrlName];
							try
							{
								if (urlo != null && urlo is string)
								{
									node.TargetUrl = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (TargetFrameName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetFrameName];
							try
							{
								if (urlo != null && urlo is string)
								{
									node.TargetFrame = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (ImageColName != null)
						{
							//this is got from internal images.columnName
							object io = r[ImageColName];
							try
							{
								if (io != null && io is string)
								{
									node.ImageUrl = (string)io;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						
						// The bound callback runs before child rows are bound, so handlers see the
						// node without its children.
						webTree.OnNodeBound(node);
						// Child rows are followed only when the level names a relation and depth
						// allows. bindLevel is still 0 here, so a MaxDataBindDepth of 0 binds the
						// top rows alone.
						if (RelationName != null && RelationName.Length > 0 && (rp.MaxDataBindDepth <= -1 || bindLevel < rp.MaxDataBindDepth))
						{
							//get all child rows for the specified relation
							System.Data.DataRow[] childRows = r.GetChildRows(RelationName);
							if (childRows != null && childRows.Length > 0)
							{
								// Under LoadOnDemand.Automatic the node always shows an expander.
								// Its children are bound now only if some expandList entry ends
								// with the node's id string, so with expandList null none are
								// bound here.
								if (webTree.LoadOnDemand == LoadOnDemand.Automatic  )
								{
									string idString = node.GetIdString();
									bool expand = false;
									if (expandList != null)
									{
										foreach (string checkString in expandList)
										{
											if (checkString.EndsWith(idString))						
											{
												expand = true;
											}
										}
									}
									node.ShowExpand = true;
									if (expand == true)
									{
										BindLevel(node.Nodes, childRows, currentLevel+1);
									}
								}
								else
								{
									BindLevel(node.Nodes, childRows, currentLevel+1);
								}
							}
						}
					}
					else //leaf = item, item belongs to menu
					{
						// The menu branch maps fields as the tree branch does, but reports to
						// OnMenuItemBound and has no load-on-demand handling.
						Item item = null;
						Items it = (Items)leafs;
						UltraWebMenu uwMenu = (UltraWebMenu)serverTree;
						
						item = it.Add(new Item(o.ToString(), null));
						if (keys != null && keys.Length>1)
						{
							item.DataKey = new object[keys.Length];
							for (int counter=0; counter<keys.Length; counter++)
							{
								((object[])item.DataKey)[counter] = r[keys[counter]];
							}
						}
						else if (keystring != null)
						{
							item.DataKey = r[keystring];
						}
						if (CheckboxColumnName != null) 
						{
							object c = r[CheckboxColumnName];
							try
							{
								if (c != null && c is string)
								{
									string checkval = (string)c;
									item.Checked = checkval.ToLower() == "true" ? true : false;
								}
								else if (c != null && c is int)
								{
									int number = (int)c;
									item.Checked = number == 0 ? false : true;
								}
								else if (c != null && c is bool)
								{
									item.Checked = (bool)c;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						// Here any non-null cell is cast to string. A non-string value such as
						// DBNull throws InvalidCastException, which is caught and leaves TargetUrl
						// unset.
						if (TargetUrlName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetUrlName];
							try
							{
								if (urlo != null)
								{
									item.TargetUrl = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (TargetFrameName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetFrameName];
							try
							{
								if (urlo != null && urlo is string)
								{
									item.TargetFrame = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (ImageColName != null)
						{
							//this is got from internal images.columnName
							object io = r[ImageColName];
							try
							{
								if (io != null && io is string)
								{
									item.ImageUrl = (string)io;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						uwMenu.OnMenuItemBound(item);
						// Menus bind related rows at once whenever the depth limit allows.
						if (RelationName != null && RelationName.Length > 0)
						{
							if (rp.MaxDataBindDepth <= -1 || bindLevel < rp.MaxDataBindDepth)
							{
								//get all child rows for the specified relation

								System.Data.DataRow[] childRows = r.GetChildRows(RelationName);
								if (childRows != null && childRows.Length > 0)
								{
									BindLevel(item.Items, childRows, currentLevel+1);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Binds the child rows of one relation at the given level, reading that level's settings
		/// once up front, and calls itself for deeper relations. Its branches repeat BindDataSet's
		/// mapping except where noted.
		/// </summary>
		private void BindLevel(LeafCollection leafs, DataRow[] rows, int level)
		{
			// Raised before the depth checks below, so the first nesting compares 1 against
			// MaxDataBindDepth.
			bindLevel ++;
			string ColName = rp.Levels[level].ColumnName;
			string TargetUrlName = rp.Levels[level].TargetUrlName;
			string TargetFrameName = rp.Levels[level].TargetFrameName;
			string ImageColName = rp.Levels[level].ImageColumnName;
			string CheckboxColumnName = rp.Levels[level].CheckboxColumnName;
			string RelationName = rp.Levels[level].RelationName;
			string[] keys = null;
			string keystring = null;
			// Unlike BindDataSet, keystring stays null for multi-column keys; the keys array alone
			// covers that case.
			if (rp.Levels[level].LevelKeyField != null)
			{
				keys = rp.Levels[level].LevelKeyField.Split(',');
				if (keys != null && keys.Length == 1)
				{
					keystring = rp.Levels[level].LevelKeyField;
				}
			}
			foreach (DataRow r in rows)
			{
				object o;
				if (ColName == null) 
				{
					o = r[0];
				}
				else
				{
					o = r[ColName];
				}
				if (o != null)
				{
					if (leafs is Nodes) //leaf = node
					{
						UltraWebTree webTree = (UltraWebTree)serverTree;
						Nodes ns = (Nodes)leafs;
						Node node = null;
						node = ns.Add(new Node(o.ToString(), null));
						if (keys != null && keys.Length>1)
						{
							node.DataKey = new object[keys.Length];
							for (int counter=0; counter<keys.Length; counter++)
							{
								((object[])node.DataKey)[counter] = r[keys[counter]];
							}
						}
						else if (keystring != null)
						{
							node.DataKey = r[keystring];
						}
						if (CheckboxColumnName != null) 
						{
							object c = r[CheckboxColumnName];
							try
							{
								if (c != null && c is string)
								{
									string checkval = (string)c;
									node.Checked = checkval.ToLower() == "true" ? true : false;
								}
								else if (c != null && c is int)
								{
									int number = (int)c;
									node.Checked = number == 0 ? false : true;
								}
								else if (c != null && c is bool)
								{
									node.Checked = (bool)c;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (TargetFrameName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetFrameName];
							try
							{
								if (urlo != null && urlo is string)
								{
									node.TargetFrame = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (ImageColName != null)
						{
							//this is got from internal images.columnName
							object io = r[ImageColName];
							try
							{
								if (io != null && io is string)
								{
									node.ImageUrl = (string)io;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						// TargetUrl is read last here and casts any non-null cell, so DBNull or
						// other non-strings throw and are caught, leaving it unset.
						if (TargetUrlName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetUrlName];
							try
							{
								if (urlo != null)
								{
									node.TargetUrl = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}

						webTree.OnNodeBound(node);
						if (RelationName != null && RelationName.Length > 0 && (rp.MaxDataBindDepth <= -1 || bindLevel < rp.MaxDataBindDepth))
						{
							//get all child rows for the specified relation
							System.Data.DataRow[] childRows = r.GetChildRows(RelationName);
							if (childRows != null && childRows.Length > 0)
							{
								// This branch also needs a non-null expandList. Without one,
								// children bind eagerly at every depth, whereas BindDataSet binds
								// none of them for the top rows.
								if (webTree.LoadOnDemand == LoadOnDemand.Automatic && expandList != null )
								{
									string idString = node.GetIdString();
									bool expand = false;
									if (expandList != null)
									{
										foreach (string checkString in expandList)
										{
											if (checkString.EndsWith(idString))
											{
												expand = true;
											}
										}
									}
									node.ShowExpand = true;
									if (expand == true)
									{
										BindLevel(node.Nodes, childRows, level+1);
									}
								}
								else
								{
									BindLevel(node.Nodes, childRows, level+1);
								}
							}
						}
					}
					else //leaf = item
					{
						UltraWebMenu uwMenu = (UltraWebMenu)serverTree;
						Items it = (Items)leafs;
						Item item = null;
						item = it.Add(new Item(o.ToString(), null));
						if (keys != null && keys.Length>1)
						{
							item.DataKey = new object[keys.Length];
							for (int counter=0; counter<keys.Length; counter++)
							{
								((object[])item.DataKey)[counter] = r[keys[counter]];
							}
						}
						else if (keystring != null)
						{
							item.DataKey = r[keystring];
						}
						if (CheckboxColumnName != null) 
						{
							object c = r[CheckboxColumnName];
							try
							{
								if (c != null && c is string)
								{
									string checkval = (string)c;
									item.Checked = checkval.ToLower() == "true" ? true : false;
								}
								else if (c != null && c is int)
								{
									int number = (int)c;
									item.Checked = number == 0 ? false : true;
								}
								else if (c != null && c is bool)
								{
									item.Checked = (bool)c;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (TargetFrameName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetFrameName];
							try
							{
								if (urlo != null && urlo is string)
								{
									item.TargetFrame = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (ImageColName != null)
						{
							//this is got from internal images.columnName
							object io = r[ImageColName];
							try
							{
								if (io != null && io is string)
								{
									item.ImageUrl = (string)io;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						if (TargetUrlName != null)
						{
							//this is got from internalActions.columnName
							object urlo = r[TargetUrlName];
							try
							{
								if (urlo != null)
								{
									item.TargetUrl = (string)urlo;
								}
							}
							catch (InvalidCastException)
							{
								
							}
						}
						// As at the top level, menu items get their related rows bound
						// immediately, limited only by depth.
						uwMenu.OnMenuItemBound(item);
						if (RelationName != null && RelationName.Length > 0)
						{
							if (rp.MaxDataBindDepth <= -1 || bindLevel < rp.MaxDataBindDepth)
							{
								//get all child rows for the specified relation
								System.Data.DataRow[] childRows = r.GetChildRows(RelationName);
								if (childRows != null && childRows.Length > 0)
								{
									BindLevel(item.Items, childRows, level+1);
								}
							}
						}
					}
				}
			}
			// Pairs with the increment above, so siblings at the caller's level compare against
			// the same depth.
			bindLevel --;

		}

		/// <summary>
		/// Binds a flat sequence, one leaf per non-null element, with no nesting. With no column
		/// name the element's ToString gives the text. Otherwise the property of that name, found
		/// through TypeDescriptor, gives it, e.g. columnName "Name" on objects with a Name
		/// property.
		/// </summary>
		private void BindList(IEnumerable datasource, string columnName, LeafCollection leafs)
		{
			int currentLevel = 0;
			if (leafs.OwnerLeaf != null)
			{
				currentLevel = leafs.OwnerLeaf.Level+1;
			}
			// Here the key field names a property on each element rather than a data column.
			string keyField = rp.Levels[currentLevel].LevelKeyField;
			foreach (object itemValue in datasource)
			{
				if (itemValue != null)
				{
					// Without a column name no key is read, even if LevelKeyField is set.
					if (columnName == null) 
					{
						if (leafs is Nodes) 
						{
							Nodes ns = (Nodes)leafs;
							Node node = null;
							node = new Node(itemValue.ToString(), null);
							ns.Add(node);
							((UltraWebTree)serverTree).OnNodeBound(node);
						}
						else
						{
							Items ins = (Items)leafs;
							Item item = null;
							item = new Item(itemValue.ToString(), null);
							ins.Add(item);
							((UltraWebMenu)serverTree).OnMenuItemBound(item);
						}
					}
					else
					{
						PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(itemValue);
						PropertyDescriptor pd = pdc[columnName];
						PropertyDescriptor pdKey = null;
						if (keyField != null)
						{
							pdKey = pdc[keyField];
						}
						if (leafs is Nodes) 
						{
							Nodes ns = (Nodes)leafs;
							Node node = null;
							// Convert.ToString turns a null property value into an empty string.
							node = new Node(Convert.ToString(pd.GetValue(itemValue)), null);
							ns.Add(node);
							// DataKey is set only when the element has a property named by
							// LevelKeyField; a missing property leaves it unset.
							if (pdKey != null)
							{
								node.DataKey = pdKey.GetValue(itemValue);
							}

							((UltraWebTree)serverTree).OnNodeBound(node);
						}
						else
						{
							Items ins = (Items)leafs;
							Item item = null;
							item = new Item(Convert.ToString(pd.GetValue(itemValue)), null);
							ins.Add(item);
							if (pdKey != null)
							{
								item.DataKey = pdKey.GetValue(itemValue);
							}
							((UltraWebMenu)serverTree).OnMenuItemBound(item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Binds each reader record as one leaf, flat with no nesting. Enumerating the reader
		/// yields DbDataRecord rows whose columns TypeDescriptor exposes as properties.
		/// </summary>
		private void BindDataReader(IEnumerable datasource, string columnName, LeafCollection leafs)
		{
			int currentLevel = 0;
			if (leafs.OwnerLeaf != null)
			{
				currentLevel = leafs.OwnerLeaf.Level+1;
			}

			string keyField = rp.Levels[currentLevel].LevelKeyField;
			foreach (System.Data.Common.DbDataRecord row in datasource)
			{
				if (row != null)
				{
					PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(row);
					PropertyDescriptor pd;
					// With no column name the first column supplies the text, as in BindDataSet.
					if (columnName == null) 
					{
						pd = pdc[0];
					}
					else
					{
						pd = pdc[columnName];
					}
					PropertyDescriptor pdKey = null;
					if (keyField != null)
					{
						pdKey = pdc[keyField];
					}
					if (leafs is Nodes) 
					{
						Nodes ns = (Nodes)leafs;
						Node node = null;
						// Text comes from ToString on the column value, so a DBNull column yields
						// an empty string.
						node = new Node(pd.GetValue(row).ToString(), null);
						ns.Add(node);
						// A key column absent from the record leaves DataKey unset.
						if (pdKey != null)
						{
							node.DataKey = pdKey.GetValue(row);
						}

						((UltraWebTree)serverTree).OnNodeBound(node);
					}
					else
					{
						Items ins = (Items)leafs;
						Item item = null;
						item = new Item(pd.GetValue(row).ToString(), null);
						ins.Add(item);
						if (pdKey != null)
						{
							item.DataKey = pdKey.GetValue(row);
						}
						((UltraWebMenu)serverTree).OnMenuItemBound(item);
					}
				}
			}
		}
	}
}

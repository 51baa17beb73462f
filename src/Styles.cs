using System.Collections;
using System.Web.UI;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Specifies a list of styles used by controls.
	/// </summary>
	public class Styles : CollectionBase, IStateManager
	{
		/// <summary>
		/// Default constructor for the Styles collection class
		/// </summary>
		public Styles()
		{
		}

		/// <summary>
		/// Gets the style for a specified cssClass
		/// </summary>
		/// <param name="key">The cssClass to search by</param>
		/// <returns>The style with the specified cssClass</returns>
		public Style StyleFromKey(string key)
		{
			// The first match wins, using == (ordinal, case-sensitive). Lookup does the same.
			for (int i=0;i<this.Count;i++)
			{
				Style style=(Style)this.List[i];

				if (style.CssClass == key)
				{
					return style;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns a specific style based on its index
		/// </summary>
		public Style this[int index]
		{
			get
			{
				// An out-of-range index gives null rather than throwing.
				if (index >= Count || index < 0) return null;
				else return (Style)this.List[index];
			}
		}

		/// <summary>
		/// Adds a style to the collection of Styles.
		/// </summary>
		/// <param name="key">The cssClass of the style used to look it up.</param>
		/// <param name="style">The style instance to add</param>
		/// <returns>The Style instance added to the collection.</returns>
		public Style Add(string key, Style style)
		{
			// The key overwrites the style's own CssClass. Nothing checks for duplicates, so a
			// second Add with the same key leaves StyleFromKey returning the earlier style.
			style.CssClass = key;
			this.List.Add(style);
			// A style added after tracking started is tracked at once, so its later changes are
			// saved. Styles already present are tracked by TrackViewState.
			if(_isTrackingViewState)
			{
				((IStateManager)style).TrackViewState();
			}

			return style;
		}

		/// <summary>
		/// Adds a style to the collection of Styles
		/// </summary>
		/// <param name="style">The style instance to add to the collection</param>
		public void Add(Style style)
		{
			this.List.Add(style);
			if(_isTrackingViewState)
			{
				((IStateManager)style).TrackViewState();
			}
		}

		/// <summary>
		/// Removes all the Styles with the given name.
		/// </summary>
		/// <param name="key">The cssClass of the style used to look it up.</param>
		public void Remove(string key)
		{
			// Removes every style with that CssClass, not just the first.
			for (int i=0;i<this.Count;i++)
			{
				Style style=(Style)this.List[i];

				if (style.CssClass == key)
				{
					this.List.Remove(style);
					// Step back so the item that shifted into slot i is checked as well.
					i--;
				}
			}
		}

		/// <summary>
		/// Retrieves the index of a specific Style object in a collection
		/// </summary>
		/// <param name="value">The Style instance to retrieve the index for</param>
		/// <returns>The (int) index of the Style in the collection.</returns>
		private int IndexOf(Style value)
		{
			return ((IList)this).IndexOf(value);
		}
	
		private void Remove(Style value)
		{
			((IList)this).Remove(value);
		}

		private void Insert(int index, Style value)
		{
			;
		}

		/// <summary>
		/// Copies the specified styles to the collection. This method is not recommended - use Add instead.
		/// </summary>
		public void CopyTo(Style[] styles, int index)
		{
			((ICollection)this.List).CopyTo(styles, index);
		}

		/// <summary>
		/// Determines whether the specified style exists in the collection.
		/// </summary>
		public bool Contains(Style style)
		{
			return this.List.Contains(style);
		}

		/// <summary>
		/// Gets the style for a specified cssClass
		/// </summary>
		/// <param name="cssStyle">The cssClass to search by</param>
		/// <returns>The style with the specified cssClass</returns>
		public Style Lookup(string cssStyle)
		{
			Style style;
			int cnt = this.Count;
			for (int i=0;i<cnt;i++)
			{
				style = (Style)this.List[i];

				if (style.CssClass == cssStyle)
					return style;
			}
			
			return null;
		}

		#region GetUniqueStyleName

		/// <summary>
		/// Accepts a base name which is used to create a unique style name 
		/// </summary>
		/// <param name="baseName">The name that is used to create the unique style name</param>
		/// <returns>A unique style name based on the passed in baseName</returns>
		public string GetUniqueStyleName(string baseName)
		{
			// Suffixes start at 1 and count up until no style has that CssClass. For example, with
			// "Node1" and "Node2" taken, "Node" gives "Node3".
			int count=1;
			Style style;
			int cnt = this.Count;
			bool unique = true;
			while (true) 
			{
				string curName =  baseName + count.ToString();
				for (int i=0;i<cnt;i++)
				{
					style = (Style)this.List[i];

					if (style.CssClass == curName)
					{
						unique = false;
						break;
					}
				}

				if (unique)
					return curName;
				
				count++;
				unique = true;
			} 
		}

		#endregion //GetUniqueStyleName

		bool System.Web.UI.IStateManager.IsTrackingViewState 
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{
			if (savedState != null)
			{
				// Expects the ArrayList built by SaveViewState, one entry per style in index
				// order.
				ArrayList styleStateList = (ArrayList)savedState;
				
				int cnt = styleStateList.Count;
				for(int i=0; i<cnt; i++)
				{
					Style style = new Style();
					((IStateManager)style).LoadViewState(styleStateList[i]);
					// Restored styles are matched by CssClass. A match is updated in place;
					// otherwise the style is appended, and Add tracks it if tracking is on.
					Style currentStyle = Lookup(style.CssClass);
					if(currentStyle != null)
					{
						currentStyle.CopyFrom(style);
					}
					else
					{
						Add(style);
					}
				}
			}
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;

			foreach(Style style in this.InnerList)
			{
				((IStateManager)style).TrackViewState();
			}
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			// An empty collection saves null, which LoadViewState treats as nothing to restore.
			if (this.InnerList.Count == 0) return null;
			
			ArrayList saveViewStateList = new ArrayList(Count);
			for(int i=0; i<Count; i++)
			{
				Style style = (Style)this.List[i];
				// LoadViewState matches entries by CssClass, so each saved entry has to carry it.
				style.CssClass = style.CssClass;
				object styleState = ((IStateManager)style).SaveViewState();
				saveViewStateList.Add(styleState);
			}

			return saveViewStateList;
		}

		#region Private Members
		private bool _isTrackingViewState;
		#endregion
	}
}

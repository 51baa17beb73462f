using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Appearance and data-binding settings shared by every node or item on one level.
	/// </summary>
	public class Level : IStateManager
	{
		private StateBag viewState = new StateBag();
		private int index;

		/// <summary>
		/// Creates an empty level.
		/// </summary>
		public Level()
		{
		}

		/// <summary>
		/// The zero-based level number.
		/// </summary>
		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		/// <summary>
		/// True when no setting of the level is set.
		/// </summary>
		public bool IsNull()
		{
			return this.viewState.Count == 0;
		}

		private string GetString(string key)
		{
			return (string)this.viewState[key];
		}

		/// <summary>
		/// Whether the nodes of this level show check boxes.
		/// </summary>
		[DefaultValue(CheckBoxes.NotSet)]
		public CheckBoxes LevelCheckBoxes
		{
			get
			{
				object temp = this.viewState["LevelCheckBoxes"];
				// A level whose check-box setting was never set reads as NotSet.
				return temp == null ? CheckBoxes.NotSet : (CheckBoxes)temp;
			}
			set { this.viewState["LevelCheckBoxes"] = value; }
		}

		/// <summary>
		/// The CSS class of the nodes of this level.
		/// </summary>
		public string LevelClass
		{
			get { return this.GetString("LevelClass"); }
			set { this.viewState["LevelClass"] = value; }
		}

		/// <summary>
		/// The CSS class of the selected node of this level.
		/// </summary>
		public string LevelHiliteClass
		{
			get { return this.GetString("LevelHiliteClass"); }
			set { this.viewState["LevelHiliteClass"] = value; }
		}

		/// <summary>
		/// The CSS class of a node of this level under the mouse.
		/// </summary>
		public string LevelHoverClass
		{
			get { return this.GetString("LevelHoverClass"); }
			set { this.viewState["LevelHoverClass"] = value; }
		}

		/// <summary>
		/// The image shown beside the nodes of this level.
		/// </summary>
		public string LevelImage
		{
			get { return this.GetString("LevelImage"); }
			set { this.viewState["LevelImage"] = value; }
		}

		/// <summary>
		/// The CSS class of the island that holds the nodes of this level.
		/// </summary>
		public string LevelIslandClass
		{
			get { return this.GetString("LevelIslandClass"); }
			set { this.viewState["LevelIslandClass"] = value; }
		}

		/// <summary>
		/// The key column, or comma-separated columns, that data binding stores in each node's DataKey.
		/// </summary>
		public string LevelKeyField
		{
			get { return this.GetString("LevelKeyField"); }
			set { this.viewState["LevelKeyField"] = value; }
		}

		/// <summary>
		/// The column that data binding takes the node text from.
		/// </summary>
		public string ColumnName
		{
			get { return this.GetString("ColumnName"); }
			set { this.viewState["ColumnName"] = value; }
		}

		/// <summary>
		/// The data relation that leads from this level's rows to the next level's.
		/// </summary>
		public string RelationName
		{
			get { return this.GetString("RelationName"); }
			set { this.viewState["RelationName"] = value; }
		}

		/// <summary>
		/// The column that data binding takes the node's TargetUrl from.
		/// </summary>
		public string TargetUrlName
		{
			get { return this.GetString("TargetUrlName"); }
			set { this.viewState["TargetUrlName"] = value; }
		}

		/// <summary>
		/// The column that data binding takes the node's TargetFrame from.
		/// </summary>
		public string TargetFrameName
		{
			get { return this.GetString("TargetFrameName"); }
			set { this.viewState["TargetFrameName"] = value; }
		}

		/// <summary>
		/// The column that data binding takes the node's image from.
		/// </summary>
		public string ImageColumnName
		{
			get { return this.GetString("ImageColumnName"); }
			set { this.viewState["ImageColumnName"] = value; }
		}

		/// <summary>
		/// The column that data binding takes the node's Checked value from.
		/// </summary>
		public string CheckboxColumnName
		{
			get { return this.GetString("CheckboxColumnName"); }
			set { this.viewState["CheckboxColumnName"] = value; }
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)this.viewState).IsTrackingViewState; }
		}

		/// <summary>
		/// All of a level's settings live in one StateBag, so saving and loading the level is the
		/// same as saving and loading that bag.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.viewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)this.viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)this.viewState).TrackViewState();
		}
	}

	/// <summary>
	/// The levels of a tree or menu. Asking for a level that is not there yet adds it.
	/// </summary>
	public class Levels : CollectionBase, IStateManager
	{
		private bool _isTrackingViewState;

		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public Levels()
		{
		}

		/// <summary>
		/// The level with the given number, added with the levels before it when missing.
		/// </summary>
		public Level this[int index]
		{
			get
			{
				// Reading past the end grows the list. For example, with Count 1, this[3] adds
				// levels with Index 1, 2 and 3, and Count becomes 4. A negative index adds
				// nothing, and List then throws.
				while (this.Count <= index)
				{
					Level level = new Level();
					// Index always equals the list position for levels created here. Add depends
					// on this when it puts a level at its Index.
					level.Index = this.Count;
					if (_isTrackingViewState)
					{
						((IStateManager)level).TrackViewState();
					}
					this.List.Add(level);
				}
				return (Level)this.List[index];
			}
		}

		/// <summary>
		/// Puts a level, such as one declared in a page, at the place its Index names.
		/// </summary>
		public void Add(Level level)
		{
			// asking for the place grows the list up to it
			Level replaced = this[level.Index];
			// The new level replaces a placeholder that may already be tracking, so it has to
			// start tracking too.
			if (_isTrackingViewState)
			{
				((IStateManager)level).TrackViewState();
			}
			// The placeholder is dropped together with any state it held. The new level keeps its
			// own Index.
			this.List[level.Index] = level;
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return _isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			ArrayList states = savedState as ArrayList;
			if (states != null)
			{
				// State is restored by position. Null entries leave the level untouched, and the
				// indexer creates any level that does not exist yet.
				for (int i = 0; i < states.Count; i++)
				{
					if (states[i] != null)
					{
						((IStateManager)this[i]).LoadViewState(states[i]);
					}
				}
			}
		}

		object IStateManager.SaveViewState()
		{
			// One entry is kept per level, nulls included, so that positions line up on load. If
			// no level has state, null is returned and nothing is stored.
			ArrayList states = new ArrayList(this.Count);
			bool any = false;
			foreach (Level level in this.InnerList)
			{
				object state = ((IStateManager)level).SaveViewState();
				any |= state != null;
				states.Add(state);
			}
			return any ? states : null;
		}

		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;
			foreach (Level level in this.InnerList)
			{
				((IStateManager)level).TrackViewState();
			}
		}
	}
}

// The short Windows Forms program that plays Visual Studio's part for the controls' design-time code:
// a PropertyGrid on an UltraWebTree and an UltraWebMenu (its "..." buttons call their [Editor] types),
// a design-mode site of its own on which UltraTreeDesigner is initialized, its verbs as buttons,
// and the design-time HTML it returns.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Infragistics.WebUI.UltraWebNavigator;

namespace UltraWebNavigator.Designer
{
	/// <summary>
	/// A site in design mode for one control, as Visual Studio's designer host gives it.
	/// </summary>
	public class DesignSite : ISite, IComponentChangeService
	{
		/// <summary>
		/// The control is reached through Component; the name is only reported back by Name.
		/// </summary>
		private IComponent component;
		private string name;

		public DesignSite(IComponent component, string name)
		{
			this.component = component;
			this.name = name;
			// Assigning the site makes the control report design mode, and gives designers and
			// editors the change service through GetService.
			component.Site = this;
		}

		public IComponent Component { get { return this.component; } }
		/// <summary>
		/// The site stands alone, so anything that asks it for a container gets null.
		/// </summary>
		public IContainer Container { get { return null; } }
		public bool DesignMode { get { return true; } }
		public string Name { get { return this.name; } set { this.name = value; } }

		/// <summary>
		/// Counts the changes that designers and editors announce.
		/// </summary>
		public int Changes;

		public object GetService(Type serviceType)
		{
			// Only the change service is offered; any other service asked of the site gets null.
			return serviceType == typeof(IComponentChangeService) ? this : null;
		}

		/// <summary>
		/// Only ComponentChanged keeps its handlers; these events accept and drop them, so their
		/// subscribers are never called.
		/// </summary>
		public event ComponentEventHandler ComponentAdded { add { } remove { } }
		public event ComponentEventHandler ComponentAdding { add { } remove { } }
		public event ComponentChangedEventHandler ComponentChanged;
		public event ComponentChangingEventHandler ComponentChanging { add { } remove { } }
		public event ComponentEventHandler ComponentRemoved { add { } remove { } }
		public event ComponentEventHandler ComponentRemoving { add { } remove { } }
		public event ComponentRenameEventHandler ComponentRename { add { } remove { } }

		/// <summary>
		/// Every announced change is counted, whether or not anyone listens to ComponentChanged.
		/// </summary>
		public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			this.Changes++;
			if (this.ComponentChanged != null)
				this.ComponentChanged(this, new ComponentChangedEventArgs(component, member, oldValue, newValue));
		}

		public void OnComponentChanging(object component, MemberDescriptor member)
		{
		}
	}

	/// <summary>
	/// The window: choose the tree or the menu, edit it in the grid or through a verb, read its design-time HTML.
	/// </summary>
	public class DesignerWindow : Form
	{
		public readonly UltraWebTree Tree = new UltraWebTree();
		public readonly UltraWebMenu Menu = new UltraWebMenu();
		/// <summary>
		/// The designers start uninitialized and get their controls in the constructor, once the
		/// controls are sited.
		/// </summary>
		public readonly UltraTreeDesigner TreeDesigner = MakeDesigner();
		public readonly UltraTreeDesigner MenuDesigner = MakeDesigner();
		private PropertyGrid grid = new PropertyGrid();
		private FlowLayoutPanel verbs = new FlowLayoutPanel();
		private TextBox html = new TextBox();
		private ComboBox choice = new ComboBox();
		private System.Windows.Forms.Timer refresh = new System.Windows.Forms.Timer();

		public DesignerWindow()
		{
			this.Tree.ID = "UltraWebTree1";
			this.Menu.ID = "UltraWebMenu1";
			// Each control is sited before its designer's Initialize, so the designer receives a
			// component already in design mode.
			new DesignSite(this.Tree, this.Tree.ID);
			new DesignSite(this.Menu, this.Menu.ID);
			this.TreeDesigner.Initialize(this.Tree);
			this.MenuDesigner.Initialize(this.Menu);

			this.Text = "UltraWebNavigator designer";
			this.ClientSize = new Size(900, 600);
			this.choice.SetBounds(8, 8, 300, 24);
			this.choice.DropDownStyle = ComboBoxStyle.DropDownList;
			this.choice.Items.AddRange(new object[] { "UltraWebTree1", "UltraWebMenu1" });
			this.choice.SelectedIndexChanged += new EventHandler(this.Show);
			this.grid.SetBounds(8, 40, 300, 552);
			this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.verbs.SetBounds(316, 8, 576, 64);
			this.verbs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.html.SetBounds(316, 80, 576, 512);
			this.html.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.html.Multiline = true;
			this.html.ReadOnly = true;
			this.html.ScrollBars = ScrollBars.Both;
			this.Controls.AddRange(new Control[] { this.choice, this.grid, this.verbs, this.html });
			// Setting the index raises SelectedIndexChanged, which fills the grid, the verb
			// buttons and the HTML pane; it comes after the controls are added so they exist when
			// Show runs.
			this.choice.SelectedIndex = 0;
			// the pane follows the control after any edit, also one that the grid announces to no one (Mono's collection editors)
			this.refresh.Interval = 500;
			this.refresh.Tick += new EventHandler(this.ShowHtml);
			this.refresh.Start();
		}

		/// <summary>
		/// Makes a designer as the host does. Mono's web ControlDesigner constructor throws NotImplementedException,
		/// so the designer is made without running constructors; Initialize then gives it its control.
		/// </summary>
		public static UltraTreeDesigner MakeDesigner()
		{
			// No field initializer or constructor of UltraTreeDesigner or its bases runs, so every
			// field holds its default until Initialize sets it.
			return (UltraTreeDesigner)FormatterServices.GetUninitializedObject(typeof(UltraTreeDesigner));
		}

		/// <summary>
		/// The designer of the control chosen now.
		/// </summary>
		public UltraTreeDesigner Current
		{
			// Index 0 is the tree; any other index gives the menu.
			get { return this.choice.SelectedIndex == 0 ? this.TreeDesigner : this.MenuDesigner; }
		}

		private void Show(object sender, EventArgs e)
		{
			this.grid.SelectedObject = this.Current.Component;
			// Disposing a control removes it from its parent, so the count drops and the loop
			// ends.
			while (this.verbs.Controls.Count > 0)
			{
				this.verbs.Controls[0].Dispose();
			}
			foreach (DesignerVerb verb in this.Current.Verbs)
			{
				Button button = new Button();
				button.AutoSize = true;
				button.Text = verb.Text;
				// Each button keeps its own copy, so its handler invokes its own verb even where
				// the foreach variable is shared across iterations.
				DesignerVerb invoked = verb;
				// After a verb the pane is redrawn at once instead of on the next tick.
				button.Click += delegate { invoked.Invoke(); this.ShowHtml(null, null); };
				this.verbs.Controls.Add(button);
			}
			this.ShowHtml(null, null);
		}

		private string shown;

		private void ShowHtml(object sender, EventArgs e)
		{
			string text = this.Current.GetDesignTimeHtml();
			// The text box is rewritten only when the HTML changes, so the tick every 500 ms does
			// not reset its scroll position.
			if (text != this.shown)
				this.html.Text = this.shown = text;
		}

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			// as Visual Studio does, an exception thrown by an editor or a verb is shown, and the designer goes on
			Application.ThreadException += delegate (object sender, ThreadExceptionEventArgs e)
			{
				MessageBox.Show(e.Exception.Message, "UltraWebNavigator designer");
			};
			Application.Run(new DesignerWindow());
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace UltraWebNavigator.Tests
{
	/// <summary>
	/// What a property grid hands an [Editor]: the edited object, the editor service, and a count of the
	/// changes announced. A drop-down picks the item numbered Pick; a dialog is answered by the act given to Answer.
	/// </summary>
	public class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
	{
		/// <summary>
		/// Counts calls to OnComponentChanged.
		/// </summary>
		public int Changes;
		/// <summary>
		/// Index handed to the drop-down ListBox. -1 leaves nothing selected.
		/// </summary>
		public int Pick;
		private object instance;

		public EditorContext(object instance)
		{
			this.instance = instance;
		}

		/// <summary>
		/// Runs act on the next dialog opened on this thread, once it shows; a dialog that act leaves open is cancelled.
		/// </summary>
		public static void Answer(Action<Form> act)
		{
			// A Windows Forms timer ticks on the message loop that ShowDialog runs, so act runs
			// inside the modal dialog. It polls every 50 ms until a form is open and visible.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (Application.OpenForms.Count == 0)
					return;
				// The form opened last is taken to be the dialog.
				Form form = Application.OpenForms[Application.OpenForms.Count - 1];
				if (!form.Visible)
					return;
				// The timer stops before act runs, so a dialog that act opens is not answered
				// again by this timer.
				timer.Stop();
				try
				{
					act(form);
				}
				finally
				{
					// Runs even if act throws, so ShowDialog returns and the test does not hang.
					if (form.DialogResult == DialogResult.None)
						form.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Clicks the button of that name on a form.
		/// </summary>
		public static void Click(Form form, string name)
		{
			((Button)form.Controls.Find(name, true)[0]).PerformClick();
		}

		public IContainer Container { get { return null; } }
		public object Instance { get { return this.instance; } }
		public PropertyDescriptor PropertyDescriptor { get { return null; } }
		public void OnComponentChanged() { this.Changes++; }
		public bool OnComponentChanging() { return true; }

		public object GetService(Type serviceType)
		{
			// Only the editor service is offered. Any other service is null.
			return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
		}

		/// <summary>
		/// Nothing to close, because DropDownControl returns at once.
		/// </summary>
		public void CloseDropDown() { }

		/// <summary>
		/// Drop-downs are assumed to be ListBoxes. The pick is made without any user input.
		/// </summary>
		public void DropDownControl(Control control)
		{
			ListBox list = (ListBox)control;
			list.SelectedIndex = this.Pick;
		}

		public DialogResult ShowDialog(Form dialog)
		{
			return dialog.ShowDialog();
		}
	}
}

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	public partial class NodeEditorForm
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
	}
}

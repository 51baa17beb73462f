namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	public partial class ItemEditor
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
	}
}

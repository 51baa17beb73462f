namespace Infragistics.WebUI.UltraWebNavigator
{
}

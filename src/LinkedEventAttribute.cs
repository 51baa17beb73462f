/*
 * Attribute carrying an event name for a property; one property may carry several, and overriding
 * properties do not inherit them.
 */
using System;

namespace Infragistics.WebUI.UltraWebNavigator 
{	
	[AttributeUsageAttribute(System.AttributeTargets.Property,Inherited=false, AllowMultiple=true)]
	internal sealed class LinkedEventAttribute : Attribute
	{
		internal string eventName;
		internal LinkedEventAttribute(string eventName)
		{
			this.eventName = eventName;
		}
		internal string EventName 
		{
			get {return this.eventName;}
		}
	}
}

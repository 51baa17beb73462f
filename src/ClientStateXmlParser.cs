/*
 * Applies client-posted state held in an XML element to an object graph through component-model
 * reflection and records the tree events it implies. Each attribute names a property of the
 * current object, and its URL-decoded value is converted from text and set. Checked, Expanded and
 * Text changes also append an entry to the caller's event list; for checks and edits that entry
 * holds the node and its value before the change. Each child element names a property whose
 * current value becomes the target of a recursive call, so nesting in the XML follows the nesting
 * of properties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Web.UI;
using System.Web;


namespace Infragistics.WebUI.UltraWebNavigator
{
	internal class ClientStateXmlParser
	{
		/// <summary>
		/// Matches attribute and element names to property names case-sensitively.
		/// </summary>
		public static void ProcessXmlData(UltraWebTree webTree, XmlNode xmlNode, object currentObj, ArrayList eventList)
		{
			ProcessXmlData(webTree, xmlNode, currentObj, false, eventList);
		}
			
		public static void ProcessXmlData(UltraWebTree webTree, XmlNode xmlNode, object currentObj, bool ignoreCase, ArrayList eventList)
		{	
			if (xmlNode == null || currentObj == null)
			{	
				return;
			}

			object newVal;
			foreach(XmlAttribute attrib in xmlNode.Attributes)
			{				
				PropertyDescriptor propInfo = TypeDescriptor.GetProperties(currentObj).Find(attrib.Name, ignoreCase);				

				if (propInfo != null)
				{				
					newVal = HttpUtility.UrlDecode(attrib.Value);					

					// A property whose converter cannot parse a string is skipped unless it is
					// typed as object, in which case it receives the decoded string unconverted.
					if (propInfo.Converter.CanConvertFrom(typeof(string)) || propInfo.PropertyType == typeof(object))
					{																	
						if (propInfo.PropertyType != typeof(object))
							newVal = propInfo.Converter.ConvertFromString((string)newVal);

						if(attrib.Name == "Checked")
						{
							// These branches cast the target to Node, so a Checked, Expanded or
							// Text attribute on any other object type throws InvalidCastException.
							Node treeNode = (Node)currentObj;
							bool checkVal = treeNode.Checked;
							propInfo.SetValue(currentObj, newVal);

							Triplet triplet = new Triplet( EventType.CheckNode, 
								treeNode,
								checkVal);
							eventList.Add(triplet);
						}
						if (attrib.Name == "Expanded")
						{						
							Node treeNode = (Node)currentObj;
							propInfo.SetValue(currentObj, newVal);
							
							if (newVal is System.Boolean)
							{
								bool val = (System.Boolean)newVal;
								if(val)
								{
									// An expand entry carries the XML element name as its third
									// item rather than a prior value.
									Triplet triplet = new Triplet( EventType.ExpandNode, 
										treeNode, 
										xmlNode.Name);
									eventList.Add(triplet);
								}
								else
								{
									Pair pair = new Pair( EventType.CollapseNode, 
										treeNode);
									eventList.Add(pair);
								}
						
							}
						}

						if (attrib.Name == "Text")
						{			
							Node treeNode = (Node)currentObj;
							// keep the previous text so the edit event can report it
							string textVal = treeNode.Text;
							propInfo.SetValue(currentObj, newVal);

							Triplet triplet = new Triplet( EventType.EditNode, 
								 treeNode, textVal);
							eventList.Add(triplet);
						}
						else if  (attrib.Name == "CssClass")
						{			
							Node treeNode = (Node)currentObj;
							treeNode.CssClass = (string)newVal;						
							treeNode.Style.CssClass = (string)newVal;	
						}
						else
						{
							propInfo.SetValue(currentObj, newVal);												
						}
					}	

				}
			}

			// Element names that match no property are ignored, and a null property value ends
			// that branch through the guard at the top.
			foreach(XmlNode nextChildXmlNode in xmlNode.ChildNodes)
			{					
				PropertyDescriptor propInfo = TypeDescriptor.GetProperties(currentObj).Find(nextChildXmlNode.Name, ignoreCase);		
		
				if (propInfo != null)
				{			
					ProcessXmlData(webTree, nextChildXmlNode, propInfo.GetValue(currentObj), ignoreCase, eventList);					
				}

			}
		}		
	}	
}

/*
 * Keeps the player's eight item slots as static prefab references loaded by name from
 * Resources/Items, and writes or reads them as attributes Item0 to Item7 on an XML node, with
 * "none" marking an empty slot.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Xml;
using System.Xml.Serialization;
public class GlobalInventary : MonoBehaviour
{
  [System.NonSerialized]
  public static GameObject[] ItemsPlayer =  new GameObject[8] ;

  int i;



  /// <summary>
  /// Fills slots from index 0 with each name that loads and skips misses, so {"a","missing","b"}
  /// fills slots 0 and 1; later slots keep their earlier contents.
  /// </summary>
  public static void  LoadInventary(string[] NamesItems)
  {
      int  slot = 0;
	 for(int a = 0;a<NamesItems.Length;a++)
	   {
			 if(Resources.Load("Items/"+NamesItems[a]) as GameObject != null)
			 {
			    ItemsPlayer[slot] = Resources.Load("Items/"+NamesItems[a]) as GameObject;
			    slot++;
			 }
	    }
  }
  /// <summary>
  /// Appends the eight attributes to the given node and returns that same node.
  /// </summary>
  public XmlNode Save(XmlDocument MapDocument, XmlNode userNode)
	{
		for(i = 0;i<8;i++)
		{
        XmlAttribute xmlAttr = MapDocument.CreateAttribute("Item"+i);
        if (ItemsPlayer[i] != null)xmlAttr.Value = ItemsPlayer[i].name;else 	xmlAttr.Value = "none";
        userNode.Attributes.Append(xmlAttr);
		}	

        return userNode;
	}
	public void Load(XmlDocument MapDocument)
	{
		XmlNode NodeGen=MapDocument.SelectNodes("/Player/Inventary")[0];

        for(i = 0;i<8;i++)
        {
            // Slots marked "none" are emptied; a missing Inventary node or attribute throws.
            if(NodeGen.Attributes["Item"+i].Value !="none")ItemsPlayer[i] = Resources.Load("Items/"+NodeGen.Attributes["Item"+i].Value) as GameObject;else ItemsPlayer[i] = null;
        }
	}	

 
}

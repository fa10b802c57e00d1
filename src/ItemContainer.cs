/*
 * Deserializes an XML text asset into a list of Item objects, expecting an ItemCollection root
 * holding Items/Item elements.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Xml.Serialization.XmlRootAttribute("ItemCollection")]
public class ItemContainer
{
	[System.Xml.Serialization.XmlArray("Items")]
	[System.Xml.Serialization.XmlArrayItem("Item")]
	public List<Item>items = new List<Item>();

    public static ItemContainer Load(string path)
    {
        // The path is relative to a Resources folder without extension, and the asset must exist
        // before its text is read.
        var _xml = Resources.Load<TextAsset>(path);
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ItemContainer));
        System.IO.StringReader reader = new System.IO.StringReader(_xml.text);
        var collection = serializer.Deserialize(reader) as ItemContainer;
        reader.Close();
		return collection;
    }
}

/*
 * Loads the "items" XML when the object starts and prints each item's name to the console.
 */
using UnityEngine;

public class ItemLoader : MonoBehaviour {

	public const string path = "items";

	// Use this for initialization
	void Start () {
        var items = ItemContainer.Load(path);
        foreach(var item in items.items)
		{
            print(item.name);
		}
	}

}

using UnityEngine;

public class Item
{
	public string name;
}

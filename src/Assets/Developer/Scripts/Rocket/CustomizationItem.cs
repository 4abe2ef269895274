using UnityEngine;

public class CustomizationItem
{
	public string Name;
	public Color Color;
}

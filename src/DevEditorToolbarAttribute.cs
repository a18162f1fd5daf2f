/*
 * Property attribute that holds a title string, as used on FoodShopManager's infoPanel field.
 */
using UnityEngine;
public class DevEditorToolbarAttribute : PropertyAttribute
{
	public readonly string title;

	public DevEditorToolbarAttribute(string title)
	{
		this.title = title;
	}
}

using System;
/// <summary>
/// Carries a class header, as in [DevClassHeader("Coins Manager", true, "icon_v2")], for an editor
/// inspector to show.
/// </summary>
public class DevClassHeaderAttribute : Attribute
{
	public readonly string header;
	public readonly bool openClose;
	public readonly string iconName;
	public readonly bool useHelpBox;
	public readonly string helpBoxText;

	public DevClassHeaderAttribute(string header, bool openClose = true, string iconName = "", bool useHelpBox = false, string helpBoxText = "")
	{
		this.header = header;
		this.openClose = openClose;
		this.iconName = iconName;
		this.useHelpBox = useHelpBox;
		this.helpBoxText = helpBoxText;
	}
}

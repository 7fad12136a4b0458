using System.ComponentModel;

namespace DraneNia.Skin
{
	/// <summary>
	/// Theme-wide options that forms set on their theme component. A base class of its own, since a
	/// class named Theme cannot declare a member named Theme.
	/// </summary>
	[ToolboxItem(false)]
	public class ThemeComponent : Component
	{
		/// <summary>
		/// Name of the theme variant.
		/// </summary>
		public string Theme { get; set; }

		public string GlobalFont { get; set; }

		public bool PreferVectorIcons { get; set; }
	}
}

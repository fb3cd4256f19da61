// Stand-in for the Unity engine (a host that is not rebuilt): the immediate-mode GUI. Nothing is
// drawn on a screen; what OnGUI draws is kept in Host.Drawn, and a button is true on the pass
// after the host clicked inside its Rect.
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName) { return customStyles.FirstOrDefault(s => s.name == styleName); }
	}

	public enum ScaleMode { ScaleToFit = 2 }

	public static class GUI
	{
		public static GUISkin skin { get; set; }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Host.Drawn.Add(new Drawn(position, style == null ? null : style.name, null));
			return Host.click != null && position.Contains(Host.click.Item1, Host.click.Item2);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Host.Drawn.Add(new Drawn(position, null, image == null ? null : image.name));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}
	}

	/// One thing that OnGUI drew: a button with its style's name, or a texture with its name.
	public class Drawn
	{
		public readonly Rect rect;
		public readonly string style, texture;

		public Drawn(Rect rect, string style, string texture) { this.rect = rect; this.style = style; this.texture = texture; }
	}
}

// Stand-in for NGUI's BMFont and BMFontReader (asset-store plug-in code). It is compiled into the
// game's assembly because its glyph list holds the game's own BMGlyph (MyFont.cs).
// BMFontReader reads the text .fnt format: the "common" line's scaleW/scaleH and one "char" line per glyph.
using System.Collections.Generic;
using System.Text;

public class BMFont
{
	public List<BMGlyph> glyphs = new List<BMGlyph>();
	public int texWidth;
	public int texHeight;
}

public static class BMFontReader
{
	public static void Load(BMFont font, string name, byte[] bytes)
	{
		font.glyphs.Clear();
		foreach (string raw in Encoding.UTF8.GetString(bytes).Split('\n'))
		{
			string line = raw.Trim();
			Dictionary<string, int> v = Values(line);
			if (line.StartsWith("common "))
			{
				font.texWidth = Get(v, "scaleW");
				font.texHeight = Get(v, "scaleH");
			}
			else if (line.StartsWith("char "))
			{
				font.glyphs.Add(new BMGlyph
				{
					index = Get(v, "id"),
					x = Get(v, "x"),
					y = Get(v, "y"),
					width = Get(v, "width"),
					height = Get(v, "height"),
					offsetX = Get(v, "xoffset"),
					offsetY = Get(v, "yoffset"),
					advance = Get(v, "xadvance"),
					channel = Get(v, "chnl"),
				});
			}
		}
	}

	static Dictionary<string, int> Values(string line)
	{
		var values = new Dictionary<string, int>();
		foreach (string part in line.Split(' '))
		{
			int eq = part.IndexOf('=');
			if (eq > 0 && int.TryParse(part.Substring(eq + 1), out int n)) values[part.Substring(0, eq)] = n;
		}
		return values;
	}

	static int Get(Dictionary<string, int> values, string key)
	{
		int n;
		return values.TryGetValue(key, out n) ? n : 0;
	}
}

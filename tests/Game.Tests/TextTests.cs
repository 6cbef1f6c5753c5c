// Labels come from the language table for the system language.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextTests : GameTest
{
	public override void Dispose()
	{
		// Restores the system language so later tests start from the simplified Chinese default.
		Application.systemLanguage = SystemLanguage.ChineseSimplified;
		base.Dispose();
	}

	[Fact]
	public void LabelShowsTheTableTextForTheSystemLanguage()
	{
		new GameObject("otherInfo").AddComponent<otherInfo>();
		// Set before the label is created, so TextShow reads the Japanese column for textID 606.
		Application.systemLanguage = SystemLanguage.Japanese;
		var label = new GameObject("label");
		label.AddComponent<Text>();
		label.AddComponent<TextShow>().textID = 606;
		EngineHost.Tick();

		Assert.Equal("テキスト606", label.GetComponent<Text>().text);
	}

	[Fact]
	public void ABitmapFontGlyphIsMappedTheRightWayUp()
	{
		// A one-glyph bitmap font on a 256 by 256 texture: glyph 49 at x=10, y=32, 16 wide and 24
		// high.
		System.IO.File.WriteAllText(System.IO.Path.Combine(DataPath, "digits.fnt"),
			"common lineHeight=32 base=26 scaleW=256 scaleH=256\nchar id=49 x=10 y=32 width=16 height=24 xoffset=1 yoffset=2 xadvance=18\n");
		string shipped = Resources.Root;
		// Root points at DataPath only for the load, so the written file is found and later loads
		// see the shipped root again.
		Resources.Root = DataPath;
		TextAsset data = Resources.Load<TextAsset>("digits");
		Resources.Root = shipped;
		MyFont font = new GameObject("font").AddComponent<MyFont>();
		font.m_data = data;
		font.m_myFont = new Font();
		EngineHost.Tick();

		// The glyph's top row is at uv.y; both rectangles run down from their top edge.
		CharacterInfo info = font.m_myFont.characterInfo[0];
		// Top row y=32 counted down from the top of a 256-high texture gives 1 - 32/256 = 0.875,
		// and a height of 24 pixels gives -24/256.
		Assert.Equal(0.875f, info.uv.y);
		Assert.Equal(-24f / 256, info.uv.height);
		Assert.Equal(-24f, info.vert.height);
	}
}

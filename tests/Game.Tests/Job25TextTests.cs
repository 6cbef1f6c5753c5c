// Job 25: labels come from the language table for the system language.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job25TextTests : GameTest
{
	public override void Dispose()
	{
		Application.systemLanguage = SystemLanguage.ChineseSimplified;
		base.Dispose();
	}

	[Fact]
	public void LabelShowsTheTableTextForTheSystemLanguage()
	{
		new GameObject("otherInfo").AddComponent<otherInfo>();
		Application.systemLanguage = SystemLanguage.Japanese;
		var label = new GameObject("label");
		label.AddComponent<Text>();
		label.AddComponent<TextShow>().textID = 606;
		EngineHost.Tick();

		Assert.Equal("テキスト606", label.GetComponent<Text>().text);
	}
}

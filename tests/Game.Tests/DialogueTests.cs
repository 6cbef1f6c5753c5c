// A talk shows its sentences in order and calls back at its end, its choice saves the pick
// and opens the branch, a tip shows its text; and the rules they rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogueTests : GameTest
{
	/// <summary>
	/// The system language is static on Application, so the Japanese setting from the fallback test
	/// would otherwise carry into later tests.
	/// </summary>
	public override void Dispose()
	{
		Application.systemLanguage = SystemLanguage.ChineseSimplified;
		base.Dispose();
	}

	[Fact]
	public void TalkChoiceAndTip()
	{
		// These are the roots that the talk, choice and tip panels are instantiated under.
		EngineHost.Place("Canvas_talk/Root");
		EngineHost.Place("Canvas_ui/Root");
		new GameObject("GameTIshi").AddComponent<GameTIshi>();
		int calls = 0;
		// calls counts how many times the talk's end callback runs.
		GameManager.GetInstance().showTalk("1", () => calls++);
		EngineHost.Run(0.2f);
		var talk = EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)").GetComponent<readMessagePanel>();
		GameObject next = talk.nextBtn.gameObject;
		Assert.Equal("对话1", talk.talkText.text);
		EngineHost.Click(next);
		Assert.Equal("对话2", talk.talkText.text);
		// Two more clicks after sentence 2 end the talk, and the callback has run exactly once.
		EngineHost.Click(next);
		EngineHost.Click(next);
		Assert.Equal(1, calls);

		// When the talk ends, the choice panel appears with option1 as its first button.
		Transform option = EngineHost.Find("Canvas_talk/Root/selePanel(Clone)/option1").transform;
		Assert.Equal("选项1", option.Find("Text").GetComponent<Text>().text);
		EngineHost.Click(option.gameObject);
		EngineHost.Run(0.2f);
		// Picking the option saves "1" under the selection's viewed key, and the branch then opens
		// on sentence 4.
		Assert.Equal("1", SQLManager.GetInstance().GetOtherInfo("1SelectionAViewed"));
		Assert.Equal("对话4", EngineHost.Find("Canvas_talk/Root/talkPanel(Clone)").GetComponent<readMessagePanel>().talkText.text);

		GameManager.GetInstance().showTip(8);
		Assert.Equal("提示8", EngineHost.Find("Canvas_ui/Root/tipPanel(Clone)").GetComponent<showTipPanel>().tipText.text);
		// The tip panel removes itself within 2.1 seconds.
		EngineHost.Run(2.1f);
		Assert.Null(EngineHost.Find("Canvas_ui/Root/tipPanel(Clone)"));
	}

	[Fact]
	public void ACheckpointGatesTalkVariantsAndOptionsUntilItsSentencesAreViewed()
	{
		// Before sentence 2 is viewed, selection 1 offers one option and talk 2 starts at sentence
		// 3.
		var selection = SelectionManager.Instance.GetSelection("1");
		Assert.Equal(new[] { "选项1" }, selection.SelectionTextList);
		Assert.Equal(3, TalkManager.Instance.GetTalk("2").StartSentence.ID);

		// Viewing sentence 2 passes the checkpoint, which adds the second option and moves talk 2
		// to sentence 4.
		SentenceManager.Instance.GetSentence(2).View();
		Assert.Equal(new[] { "选项1", "选项2" }, selection.SelectionTextList);
		Assert.Equal(4, TalkManager.Instance.GetTalk("2").StartSentence.ID);

		// Deleting level 1's checkpoints sets talk 2 back to sentence 3.
		CheckpointManager.Instance.DeleteLevelCheckpoint(1);
		Assert.Equal(3, TalkManager.Instance.GetTalk("2").StartSentence.ID);
	}

	[Fact]
	public void EmptyTranslationsFallBackFromChineseToEnglishToJapanese()
	{
		// With the language set to Japanese, sentence 1 and option 1 come back in English and
		// sentence 2 in Chinese.
		Application.systemLanguage = SystemLanguage.Japanese;
		Assert.Equal("Talk 1", SentenceManager.Instance.GetSentence(1).Text);
		Assert.Equal("对话2", SentenceManager.Instance.GetSentence(2).Text);
		Assert.Equal(new[] { "Option 1" }, SelectionManager.Instance.GetSelection("1").SelectionTextList);
	}
}

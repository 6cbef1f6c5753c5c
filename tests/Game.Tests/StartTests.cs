/*
 * Tests that a launch adds one to startTimes and that home shows the saved goldCount. A start with
 * two earlier launches must show a messageBox.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartCountsTheLaunchAndHomeShowsTheSavedGold()
	{
		PlayerPrefs.SetInt("goldCount", 42);
		Program.Start();
		EngineHost.Run(1.5f);

		Assert.Equal(1, PlayerPrefs.GetInt("startTimes"));
		Assert.Equal("42", EngineHost.Find("homePanel/root/Gold/Text").GetComponent<Text>().text);
	}

	[Fact]
	public void TheThirdLaunchAsksForARating()
	{
		PlayerPrefs.SetInt("startTimes", 2);
		Program.Start();
		EngineHost.Run(0.5f);

		Assert.NotNull(EngineHost.Find("Canvas_ui/Root/messageBox(Clone)"));
	}
}

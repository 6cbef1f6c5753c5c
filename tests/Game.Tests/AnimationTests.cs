/*
 * Runs three timed scene scripts through the engine clock and checks when they switch on the
 * objects in their 完成后要打开的物体列表. It covers a colorChange fading an Image's alpha, a heitolight
 * flashing and then removing its object, and a playani that opens nothing while
 * PanelManager.isUiShow is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationTests : GameTest
{
	// A scene object made as the scene holds it: inactive until its script is set up, then switched on.
	static T Make<T>(string name, System.Action<T> setUp) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		setUp(script);
		go.SetActive(true);
		return script;
	}

	/// <summary>
	/// An inactive object for a script to switch on, so its activeSelf shows whether and when that
	/// happened.
	/// </summary>
	static GameObject Closed(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	[Fact]
	public void AFadeRunsItsTimeThenOpensWhatItOpens()
	{
		GameObject door = Closed("door");
		Image shade = new GameObject("shade").AddComponent<Image>();
		Make<colorChange>("fade", c =>
		{
			c.changeImage = shade;
			c.startValue = 0f;
			c.EndValue = 1f;
			c.time = 1f;
			c.完成后要打开的物体列表 = new[] { door };
		});

		// Halfway through the 1 s fade, the door is still shut and the alpha is only loosely
		// checked. After 1.1 s the fade must end exactly at 1 with the door open.
		EngineHost.Run(0.5f);
		Assert.False(door.activeSelf);
		Assert.InRange(shade.color.a, 0.2f, 0.8f);
		EngineHost.Run(0.6f);
		Assert.True(door.activeSelf);
		Assert.Equal(1f, shade.color.a);
	}

	[Fact]
	public void AFlashFadesInHoldsFadesOutAndRemovesItself()
	{
		GameObject flash = new GameObject("flash");
		Image image = flash.AddComponent<Image>();
		image.color = new Color(0, 0, 0, 0);
		flash.AddComponent<heitolight>();

		// After 1 s the image is fully opaque. After 1.5 s more the object is expected to have
		// been destroyed.
		EngineHost.Run(1f);
		Assert.Equal(1f, image.color.a);
		EngineHost.Run(1.5f);
		Assert.True(flash == null);
	}

	[Fact]
	public void ATimedStepOpensOnlyWhenNoPanelCoversTheScene()
	{
		GameObject door = Closed("door");
		PanelManager.isUiShow = true;
		playani wait = Make<playani>("wait", p =>
		{
			p.time = 1f;
			p.完成后要打开的物体列表 = new[] { door };
		});

		// With a panel showing, 1.5 s is longer than the 1 s step, and still the door stays shut.
		EngineHost.Run(1.5f);
		Assert.False(door.activeSelf);

		PanelManager.isUiShow = false;
		// The step is restarted by switching its object off and on after the flag clears.
		wait.gameObject.SetActive(false);
		wait.gameObject.SetActive(true);
		EngineHost.Run(1.5f);
		Assert.True(door.activeSelf);
	}
}

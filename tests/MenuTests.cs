// The menu, the way to the collection, and mute.
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	[Fact]
	public void MenuStartsWithMusicAnimationsDandelionsAndWind()
	{
		Start("Menu");
		Do("wait 0.05");
		float icon = Find("icon1").transform.position.y;
		float rope = Find("rope1").transform.eulerAngles.z;
		Do("wait 2.1");
		Assert.Contains("music gift_audio", Heard);
		Assert.NotEqual(icon, Find("icon1").transform.position.y);
		Assert.NotEqual(rope, Find("rope1").transform.eulerAngles.z);
		// Made at 0, 1 and 2 s, each gone 2 s after it appeared.
		GameObject[] dandelions = All("boconganh(Clone)");
		Assert.InRange(dandelions.Length, 1, 3);
		Assert.All(dandelions, d => Assert.True(d.transform.position.y > -6));
		// A puff every 0.1 s, each gone after 0.5 s, drifting right of where it started.
		GameObject[] puffs = All("wind(Clone)");
		Assert.InRange(puffs.Length, 3, 6);
		Assert.All(puffs, p => Assert.True(p.transform.position.x > -9));
		Do("click 8 4", "wait 1.5");
		Assert.Contains("scene Collection", Heard);
		Assert.NotNull(Find("Fps"));
	}

	[Fact]
	public void GiftIconFadesThenOpensCollectionComingFromMenu()
	{
		Start("Menu", ("Comefrom", 3));
		Do("wait 0.1", "click 8 4", "wait 0.4");
		Assert.InRange(Find("MenuController").GetComponent<Fading>().Level, 0.3f, 0.9f);
		Assert.DoesNotContain("scene Collection", Heard);
		Do("wait 0.6");
		Assert.Contains("scene Collection", Heard);
		Assert.Equal(0, PlayerPrefs.GetInt("Comefrom"));
	}

	[Fact]
	public void MuteSilencesEveryScene()
	{
		foreach (string scene in new[] { "Menu", "Collection", "Game1_BeXepChu", "Game2", "Game3", "Game4" })
		{
			Start(scene, ("mute", 1));
			Do("wait 3");
			Assert.DoesNotContain(Heard, l => l.StartsWith("sound") || l.StartsWith("music"));
		}
	}
}

// Game 2, bathing an animal.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the bathing game. Each test loads a scene through Start and drives it with command
/// strings. It then checks the printed lines in Heard and the objects it finds by name or tag. Soap
/// and Wipe both use Spots, so each tool reaches the same three points where the test counts dirt.
/// </summary>
public class Game2Tests : Session
{
	// The animal stands at (0, -2) with dirt spots at these points; soap at (-8, 0), shower at
	// (8, 0.5), wiper at (-8, -3).
	static readonly string[] Spots = { "-1.2 -1.4", "1.1 -2.4", "0 -3.3" };

	/// <summary>
	/// Builds one drag from the soap at (-8, 0) per spot, for example "drag -8 0 -1.2 -1.4", and
	/// runs all three in order.
	/// </summary>
	void Soap() { Do(Spots.Select(s => "drag -8 0 " + s).ToArray()); }

	void Shower()
	{
		// Holds the shower down. It then sweeps along y = 1 from x = -2.5 to 1.5 in steps of 0.5,
		// waiting 0.4 s at each of the nine stops, about 3.6 s in all. The sweep passes over the x
		// of every spot (-1.2, 0 and 1.1) before the release.
		Do("down 8 0.5");
		foreach (string x in new[] { "-2.5", "-2", "-1.5", "-1", "-0.5", "0", "0.5", "1", "1.5" }) Do("move " + x + " 1", "wait 0.4");
		Do("up 1.5 1", "wait 1");
	}

	/// <summary>
	/// Uses the same three spots as Soap, but each drag starts at the wiper at (-8, -3).
	/// </summary>
	void Wipe() { Do(Spots.Select(s => "drag -8 -3 " + s).ToArray()); }

	static int Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	static string Sprite(GameObject g) { return g.GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void MenuSecondGameButtonOpensGame2()
	{
		// Clicks the second game button. No Game2_Index pref is set here, and the test expects the
		// bear to come first.
		Start("Menu");
		Do("wait 0.1", "click -2 0.5", "wait 1");
		Assert.Contains("scene Game2", Heard);
		Assert.Contains("music game2_background", Heard);
		Assert.NotNull(Find("bear(Clone)"));
	}

	[Fact]
	public void WashedAnimalShowsItsNameScoresAndTheNextComes()
	{
		// Index 29 shows the zebra. After the win the test expects Game2_Index = 0, so the list
		// wraps back to the start.
		Start("Game2", ("Game2_Index", 29));
		Do("wait 0.1");
		Assert.NotNull(Find("zebra(Clone)"));
		Assert.Equal(3, Tagged("dirty"));
		Soap();
		// Soaping clears all three dirty tags. It leaves one soapbublesdestroy per spot and more
		// than three soapbubbles.
		Assert.Equal(0, Tagged("dirty"));
		Assert.Equal(3, Tagged("soapbublesdestroy"));
		Assert.True(Tagged("soapbubbles") > 3);
		// A short press at x = -1.2 checks the water sound and the drops before the button goes
		// up. The full Shower pass then rinses everything.
		Do("down 8 0.5", "move -1.2 1", "wait 0.5");
		Assert.Contains("sound water", Heard);
		Assert.NotEmpty(All("drop(Clone)"));
		Do("up -1.2 1");
		Shower();
		Assert.Equal(0, Tagged("soapbubbles") + Tagged("soapbublesdestroy"));
		Assert.Equal(3, Tagged("water"));
		// Clears the log, so the sound order checked below counts only what follows the wipe.
		Forget();
		Wipe();
		Assert.Equal(0, Tagged("water"));
		Assert.NotEmpty(All("star(Clone)"));
		Do("wait 3");
		Assert.Equal("ZEBRA", string.Concat(All("button(Clone)").Select(Sprite)));
		// Substring(6) drops "sound " (six characters), so "sound ZEBRA" becomes "ZEBRA". The name
		// must sound, then the clap, then the name again.
		Assert.Equal(new[] { "ZEBRA", "clap", "ZEBRA" }, Heard.Where(l => l == "sound ZEBRA" || l == "sound clap").Select(l => l.Substring(6)));
		Assert.Equal("smile1", Sprite(Find("smile")));
		// Two seconds later the zebra is still shown. After two more seconds the prefs are written
		// and the bear has taken its place.
		Do("wait 2");
		Assert.NotNull(Find("zebra(Clone)"));
		Do("wait 2");
		Assert.Contains("pref Game2_Index = 0", Heard);
		Assert.Contains("pref score = 1", Heard);
		Assert.NotNull(Find("bear(Clone)"));
		Assert.Null(Find("zebra(Clone)"));
		Assert.Empty(All("button(Clone)"));
	}

	[Fact]
	public void AnimalPlaysItsSoundAndSpeakerSaysItsName()
	{
		// Index 2 is the cat. Clicking the animal at (0, -1) plays its sound, and the speaker at
		// (-6.5, 5) says its name.
		Start("Game2", ("Game2_Index", 2));
		Do("wait 0.1", "click 0 -1");
		Assert.Equal("sound sound_cat", Heard.Last());
		Do("click -6.5 5");
		Assert.Equal("sound CAT", Heard.Last());
	}

	[Fact]
	public void IdleHintCarriesSoapToDirtUntilAToolIsGrabbed()
	{
		Start("Game2");
		// After 4.9 s idle there is no hint, but by 5.9 s there is one. Its x lies between -7 and
		// -1.2, on the way from the soap to the first spot.
		Do("wait 4.9");
		Assert.Null(Find("cusor(Clone)"));
		Do("wait 1");
		GameObject hint = Find("cusor(Clone)");
		Assert.Equal("useicon_soap", Sprite(Find("cusor_icon")));
		Assert.InRange(hint.transform.position.x, -7, -1.2f);
		// Pressing on the wiper removes the hint at once. The button is then released so no drag
		// stays open.
		Do("down -8 -3");
		Assert.Null(Find("cusor(Clone)"));
		Do("up -8 -3");
	}

	[Fact]
	public void HintTurnsToShowerForBubblesThenWiperForPuddles()
	{
		Start("Game2");
		Soap();
		// Once the soap is on, the hint shows the shower. Once the bubbles are rinsed, it shows
		// the wiper.
		Do("wait 5.5");
		Assert.Equal("useicon_shower", Sprite(Find("cusor_icon")));
		Shower();
		Do("wait 5");
		Assert.Equal("useicon_wiper", Sprite(Find("cusor_icon")));
	}

	[Fact]
	public void FourthWinDropsGiftThenNextAnimalWithScoreZero()
	{
		// Score 3 makes this the fourth win. The gift then lands at y = -5, checked to two
		// decimals, in place of the next animal.
		Start("Game2", ("score", 3));
		Soap();
		Shower();
		Wipe();
		Do("wait 4");
		Assert.Contains("pref IsGame = 1", Heard);
		Assert.Equal(-5, Find("gift(Clone)").transform.position.y, 2);
		Assert.Null(Find("bear(Clone)"));
		// Only one gift pref may be written by the first tap.
		Do("click 0 0", "wait 2.5");
		Assert.Single(Heard, l => l.StartsWith("pref gift"));
		// The gift flies to the icon, then the name and the gift shrink in turn.
		Do("click 0 0", "wait 0.6");
		Assert.NotNull(Find("name"));
		Do("wait 1");
		Assert.Contains("pref score = 0", Heard);
		Assert.DoesNotContain(Heard, l => l.StartsWith("error"));
		Do("wait 1");
		Assert.Contains("pref Game2_Index = 1", Heard);
		Assert.Null(Find("gift(Clone)"));
		Assert.NotNull(Find("bird(Clone)"));
		Assert.Equal("smile0", Sprite(Find("smile")));
	}

	[Fact]
	public void BackOpensMenuAndGiftIconOpensCollectionThatReturnsHere()
	{
		Start("Game2");
		// The back button at (-8.5, 5) leads to the menu. After a fresh Start, the gift icon at
		// (8.5, 5) records Comefrom = 2, and the collection's back button returns to this game.
		Do("wait 0.1", "click -8.5 5", "wait 1");
		Assert.Contains("scene Menu", Heard);
		Start("Game2");
		Do("wait 0.1", "click 8.5 5", "wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("Comefrom"));
		Assert.Contains("scene Collection", Heard);
		Do("click -8.5 5", "wait 1.5");
		Assert.Equal("scene Game2", Heard.Last(l => l.StartsWith("scene")));
	}
}

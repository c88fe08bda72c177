// Game 3, counting pictures.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the counting game. Each round shows ten pencil-tagged copies of one picture and a
/// remaining count in "totalnumber". Tapping a copy counts it, and ten counts end the round.
/// </summary>
public class Game3Tests : Session
{
	/// <summary>
	/// Unlike the Game2 helper, this one returns the objects themselves, so tests can tap or
	/// inspect them.
	/// </summary>
	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	/// <summary>
	/// Formats with the invariant culture so decimals use a point whatever the machine's culture;
	/// 1.5 is sent as "1.5", not "1,5".
	/// </summary>
	void Tap(GameObject g)
	{
		Vector3 p = g.transform.position;
		Do("click " + p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture));
	}

	void CountAll()
	{
		// Taps the first pencil-tagged object ten times, once for each copy a round shows.
		for (int i = 0; i < 10; i++) Tap(Tagged("pencil")[0]);
	}

	[Fact]
	public void MenuThirdButtonOpensGame3()
	{
		Start("Menu");
		Do("wait 0.1", "click 2 0.5", "wait 1.5");
		Assert.Contains("scene Game3", Heard);
		Assert.Contains("music background", Heard);
	}

	[Fact]
	public void RoundCountsTenCopiesThenSpellsTheWordAndMovesToTheNextPicture()
	{
		// Index 2 shows ten cat copies on a single background. The "done" marker sits at (6.5, 5)
		// and the count starts at 10.
		Start("Game3", ("Game3_Index", 2));
		Do("wait 0.1");
		Assert.Single(Engine.Objects(), g => g.name.StartsWith("bg") && g.name.EndsWith("(Clone)"));
		Assert.Equal(10, Tagged("pencil").Count(g => g.name == "cat(Clone)"));
		Vector3 reference = Tagged("done").Single().transform.position;
		Assert.Equal(new Vector3(6.5f, 5, 0), reference);
		Assert.Equal("10", Sprite("totalnumber"));

		// A click at (0, -5.5) hits no copy, so nothing sounds and all ten copies remain.
		Do("click 0 -5.5", "wait 0.1");
		Assert.DoesNotContain(Heard, l => l.StartsWith("sound"));
		Assert.Equal(10, Tagged("pencil").Length);

		// The first tap sounds "1" and drops the count to 9. It places a "nothing" marker at (-5,
		// -6), and the second tap places the next one 1 to the right, at (-4, -6).
		Tap(Tagged("pencil")[0]);
		Do("wait 0.3");
		Assert.Contains("sound 1", Heard);
		Assert.NotNull(Find("1(Clone)"));
		Assert.Equal("9", Sprite("totalnumber"));
		Assert.Equal(new Vector3(-5, -6, 0), Tagged("nothing").Single().transform.position);
		Tap(Tagged("pencil")[0]);
		Do("wait 0.3");
		Assert.Contains(Tagged("nothing"), g => g.transform.position == new Vector3(-4, -6, 0));

		for (int i = 0; i < 8; i++) Tap(Tagged("pencil")[0]);
		Assert.Contains("sound 10", Heard);
		// 1.1 s after the tenth count the letters C, A and T show as buttons. One copy remains,
		// doubled in scale at (0, -2), and its z angle changes over the next 1.5 s.
		Do("wait 1.1");
		Assert.Equal(new[] { "C", "A", "T" }, All("button(Clone)").Select(t => t.GetComponent<SpriteRenderer>().sprite.name));
		GameObject big = Tagged("pencil").Single();
		Assert.Equal(new Vector3(0, -2, 0), big.transform.position);
		Assert.Equal(2, big.transform.localScale.x);
		float angle = big.transform.eulerAngles.z;
		Do("wait 1.5");
		Assert.NotEqual(angle, big.transform.eulerAngles.z);
		Assert.Contains("sound CAT", Heard);
		Assert.Contains("sound clap", Heard);
		Assert.Equal("smile1", Sprite("smile"));
		// Four seconds later the score and index are saved, and a new round shows ten ducks with
		// the count back at 10.
		Do("wait 4");
		Assert.Contains("pref score = 1", Heard);
		Assert.Contains("pref Game3_Index = 3", Heard);
		Assert.Equal(10, Tagged("pencil").Count(g => g.name == "duck(Clone)"));
		Assert.Equal("10", Sprite("totalnumber"));
	}

	[Fact]
	public void NextPictureWrapsAfterTheLast()
	{
		// Index 4 is the last picture. Winning it saves index 0 and brings back the apples.
		Start("Game3", ("Game3_Index", 4));
		Do("wait 0.1");
		CountAll();
		Do("wait 6.5");
		Assert.Contains("pref Game3_Index = 0", Heard);
		Assert.Equal(10, Tagged("pencil").Count(g => g.name == "apple(Clone)"));
	}

	[Fact]
	public void IdleHintPulsesOneUncountedCopyUntilTheNextTap()
	{
		Start("Game3");
		// No copy is scaled at 4.9 s idle, but by 5.3 s exactly one is. After another copy is
		// tapped, the test expects the hinted copy at scale 0.8.
		Do("wait 4.9");
		Assert.All(Tagged("pencil"), g => Assert.Equal(1, g.transform.localScale.x));
		Do("wait 0.4");
		GameObject hinted = Tagged("pencil").Single(g => g.transform.localScale.x != 1);
		Tap(Tagged("pencil").First(g => g != hinted));
		Do("wait 0.6");
		Assert.Equal(0.8f, hinted.transform.localScale.x, 3);
	}

	[Fact]
	public void IdleHintReturnsInTheNextRound()
	{
		Start("Game3");
		Do("wait 0.1");
		CountAll();
		// 6.1 s after the last count, in the new round, no copy is scaled. 5.3 s later exactly one
		// pulses, so the idle wait starts again.
		Do("wait 6.1");
		Assert.All(Tagged("pencil"), g => Assert.Equal(1, g.transform.localScale.x));
		Do("wait 5.3");
		Assert.Single(Tagged("pencil"), g => g.transform.localScale.x != 1);
	}

	[Fact]
	public void FourthWinDropsTheGiftThatFliesToTheIconThenANewRound()
	{
		// A fourth win sets IsGame = 2 and drops the gift to exactly y = -5.
		Start("Game3", ("score", 3));
		Do("wait 0.1");
		CountAll();
		Do("wait 3.6");
		Assert.Contains("pref IsGame = 2", Heard);
		Assert.Equal(-5, Find("gift(Clone)").transform.position.y);
		Do("click 0 0", "wait 1.5");
		Assert.Contains(Heard, l => l.StartsWith("pref gift"));
		Assert.NotNull(Find("name"));
		// The second tap sends the gift; after 0.6 s gift_ricive sits at the gift icon's position.
		Do("click 0 0", "wait 0.6");
		Assert.Equal(Find("gifticon").transform.position, Find("gift_ricive").transform.position);
		Do("wait 1");
		Assert.Contains("pref score = 0", Heard);
		Assert.Null(Find("gift(Clone)"));
		Do("wait 1.1");
		Assert.Contains("pref Game3_Index = 1", Heard);
		Assert.Equal(10, Tagged("pencil").Count(g => g.name == "ball(Clone)"));
		Assert.Equal("smile0", Sprite("smile"));
	}

	[Fact]
	public void BackOpensMenuAndGiftIconOpensCollectionWhoseBackReturnsHere()
	{
		Start("Game3");
		Do("wait 0.1", "click -8.5 5", "wait 1");
		Assert.Contains("scene Menu", Heard);
		Start("Game3");
		// Here the gift icon is at (-8.5, 3.3), unlike Game2's (8.5, 5).
		Do("wait 0.1", "click -8.5 3.3", "wait 1");
		Assert.Contains("pref Comefrom = 3", Heard);
		Assert.Contains("scene Collection", Heard);
		// Clears the log, so "scene Game3" can come only from the collection's back button.
		Forget();
		Do("wait 0.1", "click -8.5 5", "wait 1.5");
		Assert.Contains("scene Game3", Heard);
	}
}

// Game 4, letters, food and shapes.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests for the letter game. Each round speaks a letter and a food, and the player drags two
/// letter pieces onto their slots.
/// </summary>
public class Game4Tests : Session
{
	/// <summary>
	/// Keeps the sound lines in the order they were printed, so tests compare exact sequences.
	/// </summary>
	string[] Sounds { get { return Heard.Where(l => l.StartsWith("sound")).ToArray(); } }

	/// <summary>
	/// Last with a predicate throws when no scene line has been printed.
	/// </summary>
	string LastScene { get { return Heard.Last(l => l.StartsWith("scene")); } }

	[Fact]
	public void MenuFourthGameButtonOpensGame4()
	{
		Start("Menu");
		Do("wait 0.1", "click 6 0.5", "wait 1.5");
		Assert.Equal("scene Game4", LastScene);
	}

	[Fact]
	public void RoundSpeaksSnapsPiecesCelebratesAndWrapsFromZToA()
	{
		// Index 25 is Z with the zucchini. After the win the index becomes 0 and the letter A
		// comes, so the letters wrap from Z to A.
		Start("Game4", ("Game4_Index", 25));
		Do("wait 2");
		Assert.Equal(new[] { "sound Z", "sound ZUCCHINI" }, Sounds);
		Forget();
		// A tap bounces the food; another during the bounce does nothing.
		Do("click 7 -2", "wait 0.3");
		Assert.True(Find("zucchini").transform.position.y > -1.5f);
		Do("click 7 -1", "wait 1.5");
		Assert.Equal(new[] { "sound Z", "sound ZUCCHINI" }, Sounds);
		Forget();
		// Z2 dropped on Z1's slot stays there, not placed.
		Do("drag 0.5 -3.5 0.5 2");
		Assert.Equal(new Vector2(0.5f, 2), (Vector2)Find("Z2").transform.position);
		Assert.Equal("character", Find("Z2").tag);
		// Dropping Z1 at (0.7, 2.2) snaps it to (0.5, 2). It plays "wink", shows the mutile effect
		// and lifts the zucchini.
		Do("drag 4 -3.5 0.7 2.2", "wait 0.1");
		Assert.Equal(new Vector2(0.5f, 2), (Vector2)Find("Z1").transform.position);
		Assert.Equal(new[] { "sound wink" }, Sounds);
		Assert.NotEmpty(All("mutile(Clone)"));
		Assert.True(Find("zucchini").transform.position.y > -2);
		Forget();
		// Dragging Z2 from (0.5, 2) onto (4, 2), the other slot, finishes the word.
		Do("drag 0.5 2 4 2", "wait 1");
		Assert.Contains("sound clap", Heard);
		Assert.NotEmpty(All("mutistar(Clone)"));
		Assert.NotEmpty(All("paper(Clone)"));
		Do("wait 4");
		// After the clap the letter and food are spoken twice. The index is saved only 1.5 s
		// later.
		Assert.Equal(new[] { "sound clap", "sound Z", "sound ZUCCHINI", "sound Z", "sound ZUCCHINI" }, Sounds);
		Assert.DoesNotContain("pref Game4_Index = 0", Heard);
		Do("wait 1.5");
		Assert.Contains("pref score = 1", Heard);
		Assert.Contains("pref Game4_Index = 0", Heard);
		Assert.NotNull(Find("A(Clone)"));
		Assert.Null(Find("Z(Clone)"));
	}

	[Fact]
	public void IdleHintSlidesTheFirstPieceToItsSlotUntilItIsPlaced()
	{
		Start("Game4");
		Do("wait 4.9");
		Assert.Empty(All("controler(Clone)"));
		// The hint appears between 4.9 and 6 s, carrying sprite A1. Its x starts between 1 and 3.5
		// and then grows.
		Do("wait 1.1");
		Transform cursor = Find("controler(Clone)").transform;
		Assert.Equal("A1", cursor.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		float halfway = cursor.position.x;
		Assert.InRange(halfway, 1, 3.5f);
		Do("wait 1.2");
		Assert.True(cursor.position.x > halfway);
		Do("drag 4 -3.5 0.5 2");
		Assert.Empty(All("controler(Clone)"));
	}

	[Fact]
	public void SpeakersSayTheLetterAndTheFoodAgain()
	{
		Start("Game4");
		Do("wait 2");
		Forget();
		Do("click -6 4", "click 7 2.5");
		Assert.Equal(new[] { "sound A", "sound APPLE" }, Sounds);
	}

	[Fact]
	public void FourthWinDropsTheGiftThenResetsScoreAndGoesOn()
	{
		Start("Game4", ("score", 3), ("Game4_Index", 1));
		// Index 1 shows the banana, and both pieces go in one call. On this fourth win no score of
		// 4 is saved, and the gift lands at y = -5.
		Do("wait 1", "drag 4 -3.5 0.5 2", "drag 0.5 -3.5 4 2", "wait 6");
		Assert.Contains("pref IsGame = 3", Heard);
		Assert.DoesNotContain("pref score = 4", Heard);
		Assert.Equal(-5, Find("gift(Clone)").transform.position.y, 2);
		Assert.Null(Find("banana"));
		Do("click 0 0", "wait 1.5");
		Assert.NotNull(Find("name"));
		Assert.DoesNotContain("pref score = 0", Heard);
		// A second tap while the gift flies off hands on no second time.
		Do("click 0 0", "wait 0.3", "click 0 0", "wait 0.3");
		Assert.Contains("pref score = 0", Heard);
		// Index 2 is saved only once, and the carrot follows.
		Assert.Equal(new Vector2(8.5f, 5), (Vector2)Find("gift_ricive").transform.position);
		Do("wait 1");
		Assert.Contains("pref Game4_Index = 2", Heard);
		Assert.DoesNotContain("pref Game4_Index = 3", Heard);
		Assert.NotNull(Find("carrot"));
	}

	[Fact]
	public void BackOpensMenuAndGiftIconOpensCollectionWhoseBackReturnsHere()
	{
		Start("Game4");
		// The gift icon at (8.5, 5) records Comefrom = 4. The collection's back button returns
		// here, and this game's back button leads to the menu.
		Do("wait 0.5", "click 8.5 5", "wait 1");
		Assert.Equal("scene Collection", LastScene);
		Assert.Equal(4, PlayerPrefs.GetInt("Comefrom"));
		Do("click -8.5 5", "wait 1.5");
		Assert.Equal("scene Game4", LastScene);
		Do("click -8.5 5", "wait 1");
		Assert.Equal("scene Menu", LastScene);
	}
}

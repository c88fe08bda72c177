// Game 1 (spelling with letter tiles), the gift reward and the tutorial.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Game1Tests : Session
{
	/// <summary>
	/// The controller is looked up afresh on each access, so after a scene change this gives the
	/// new scene's controller, or null when there is none.
	/// </summary>
	static GameController Game { get { return UnityEngine.Object.FindObjectOfType<GameController>(); } }

	/// <summary>
	/// The invariant culture makes the numbers use a dot whatever the machine's culture, because
	/// the text is pasted into click and drag commands.
	/// </summary>
	static string At(GameObject g) { return FormattableString.Invariant($"{g.transform.position.x} {g.transform.position.y}"); }

	/// <summary>A tile of that letter still in the row.</summary>
	static GameObject Tile(string letter) { return Game.listbutton.First(t => t.name == letter && t.transform.position.y < -4); }

	/// <summary>
	/// Both positions are read when the call is made, so they follow any earlier moves of the tile.
	/// </summary>
	void Drop(GameObject tile, GameObject blank) { Do("drag " + At(tile) + " " + At(blank)); }

	/// <summary>
	/// Each blank is named by its letter, so a row tile with that name is dropped on it, blank by
	/// blank in order.
	/// </summary>
	void Spell() { foreach (GameObject blank in Game.listbuttonrefuft) Drop(Tile(blank.name), blank); }

	/// <summary>
	/// For example, blanks named C, A and T give "CAT".
	/// </summary>
	string Word { get { return string.Concat(Game.listbuttonrefuft.Select(b => b.name)); } }

	[Fact]
	public void MenuFirstButtonShowsProgressThenOpensGame1()
	{
		Start("Menu");
		// At 0.2 s after the click on the first menu button, the progress text must read as digits
		// followed by " %" while the scene has not yet switched; 0.4 s later it has switched.
		Do("wait 0.1", "click -6 0.5", "wait 0.2");
		Assert.Matches(@"^\d+ %$", Find("processtext").GetComponent<tk2dTextMesh>().text);
		Assert.DoesNotContain("scene Game1_BeXepChu", Heard);
		Do("wait 0.4");
		Assert.Contains("scene Game1_BeXepChu", Heard);
	}

	[Fact]
	public void RoundSpeaksWordShowsTilesOneByOneAndSnapsATileOnlyOnItsBlank()
	{
		// Cache 0 with Index_0 2 is expected to give the word CAT, which is not spoken by 0.5 s
		// but is heard by 2.5 s.
		Start("Game1_BeXepChu", ("Cache", 0), ("Index_0", 2));
		Do("wait 0.5");
		Assert.Equal("CAT", Word);
		Assert.InRange(Find("Answerparent").transform.childCount, 2, 4);
		Assert.DoesNotContain("sound CAT", Heard);
		Do("wait 2");
		Assert.Contains("sound CAT", Heard);
		// Nine tiles are expected, with C, A and T among them.
		Assert.Equal(9, Game.listbutton.Length);
		Assert.All("CAT", c => Assert.Contains(Game.listbutton, t => t.name == c.ToString()));
		GameObject blank = Game.listbuttonrefuft[0];
		GameObject wrong = Game.listbutton.First(t => t.name != "C");
		Vector3 home = wrong.transform.position;
		// A tile with the wrong letter dropped on the first blank must return to the spot it
		// started from.
		Drop(wrong, blank);
		Assert.Equal(home, wrong.transform.position);
		// Dropping C at 0 -2, off its blank, plays no wink; only the drop on its blank does, which
		// snaps the tile there, animates the word's clone and plays its sound.
		Do("drag " + At(Tile("C")) + " 0 -2");
		Assert.DoesNotContain("sound wink", Heard);
		GameObject c = Tile("C");
		Drop(c, blank);
		Assert.Equal((Vector2)blank.transform.position, (Vector2)c.transform.position);
		Assert.Contains("sound wink", Heard);
		Assert.Contains("animate CAT(Clone) smile", Heard);
		Assert.Contains("sound sound_cat", Heard);
	}

	[Fact]
	public void LastLetterWinsThenNextWordAfterLastOfCategoryIsNextCategory()
	{
		// Index 29 of category 0 is expected to be ZEBRA, the last word of that category, so the
		// round after the win moves to Cache 1 with Index_0 reset to 0 and the word BOOK.
		Start("Game1_BeXepChu", ("Cache", 0), ("Index_0", 29));
		Do("wait 2.5");
		Spell();
		Do("wait 0.1");
		Assert.Equal(1, Game.score);
		Assert.Equal("smile1", Find("smile").GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotEmpty(All("paper(Clone)"));
		Assert.Contains("sound ZEBRA", Heard);
		Assert.Contains("sound clap", Heard);
		Do("wait 3.3");
		Assert.Equal("ZEBRA", Word);
		Do("wait 1.3");
		Assert.Equal(1, PlayerPrefs.GetInt("Cache"));
		Assert.Equal(0, PlayerPrefs.GetInt("Index_0"));
		Assert.Equal("BOOK", Word);
	}

	[Fact]
	public void IdleHintCarriesFirstOpenLetterUntilACorrectDrop()
	{
		// After S is dropped at 2.5 s, the cursor must not exist 4.9 s later but must appear by
		// 5.1 s, carrying O, the first open letter, and starting within 0.5 of the O tile.
		Start("Game1_BeXepChu", ("Cache", 2), ("Index_2", 11));
		Do("wait 2.5");
		Drop(Tile("S"), Game.listbuttonrefuft[0]);
		Do("wait 4.9");
		Assert.Null(Find("control(Clone)"));
		Do("wait 0.2");
		GameObject cursor = Find("control(Clone)");
		Assert.Equal("O", cursor.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Assert.InRange(Vector3.Distance(Tile("O").transform.position, cursor.transform.position), 0, 0.5f);
		Do("wait 1.5");
		// The cursor is expected to be between y = -4 and 2 after 1.5 s, and within 0.01 of that
		// same spot 3 s later.
		Vector2 halfway = cursor.transform.position;
		Assert.InRange(halfway.y, -4, 2);
		Do("wait 3");
		Assert.InRange(Vector3.Distance(halfway, (Vector2)cursor.transform.position), 0, 0.01f);
		Drop(Tile("O"), Game.listbuttonrefuft[1]);
		// A correct drop deactivates the cursor rather than destroying it, so the reference taken
		// earlier is still readable.
		Assert.False(cursor.activeSelf);
	}

	[Fact]
	public void CategoryPanelRebuildsRoundInChosenCategoryAndClosesOnEmptyTap()
	{
		Start("Game1_BeXepChu");
		// The click at 8.5 5 opens the category panel; choosing btn_people sets Cache to 2 and the
		// word AUNT.
		Do("wait 2.5", "click 8.5 5", "wait 0.4");
		Do("click " + At(Find("btn_people")), "wait 1.2");
		Assert.Equal(2, PlayerPrefs.GetInt("Cache"));
		Assert.Equal("AUNT", Word);
		Do("wait 2", "click 8.5 5", "wait 0.4");
		Assert.Equal(10.5f, Game.collection.localPosition.x, 2);
		// A tap at -5 -2.5 is expected to move the panel from x = 10.5 to -12 and to leave Cache
		// at 2.
		Do("click -5 -2.5", "wait 0.4");
		Assert.Equal(-12f, Game.collection.localPosition.x, 2);
		Assert.Equal(2, PlayerPrefs.GetInt("Cache"));
	}

	[Fact]
	public void SpeakerBackAndGiftIconButtons()
	{
		Start("Game1_BeXepChu");
		Do("wait 2.5", "click -6.5 5");
		// BEAR must be heard twice: once when the round starts and once more for the click on the
		// speaker at -6.5 5.
		Assert.Equal(2, Heard.Count(l => l == "sound BEAR"));
		// The gift icon at 6.5 5 opens Collection and is expected to store Comefrom as 1, which
		// the back click then turns into Game1_BeXepChu.
		Do("click 6.5 5", "wait 1");
		Assert.Contains("scene Collection", Heard);
		Assert.Equal(1, PlayerPrefs.GetInt("Comefrom"));
		Forget();
		Do("click -8.5 5", "wait 1.5");
		Assert.Contains("scene Game1_BeXepChu", Heard);
		Do("wait 2.5", "click -8.5 5", "wait 1");
		Assert.Contains("scene Menu", Heard);
	}

	[Fact]
	public void FourthWinDropsGiftThatOpensFliesToIconAndShowsInCollection()
	{
		// Score 3 before the win makes this the fourth win; 4.2 s later the gift is expected to
		// have landed at y = -5.
		Start("Game1_BeXepChu", ("score", 3), ("Cache", 3), ("Index_3", 24));
		Do("wait 2.5");
		Spell();
		Do("wait 4.2");
		Assert.Equal(-5f, Find("gift(Clone)").transform.position.y, 2);
		Do("click 0 0", "wait 1.5");
		GameObject item = Find("gift_ricive");
		// The gift number is read from the sprite name, so "sourcegift12", for example, gives n =
		// 12 and expects the pref gift12 to be 1 and the name sprite to be name12.
		int n = int.Parse(item.GetComponent<SpriteRenderer>().sprite.name.Substring("sourcegift".Length));
		Assert.Equal(1, PlayerPrefs.GetInt("gift" + n));
		Assert.Equal("name" + n, Find("name").GetComponent<SpriteRenderer>().sprite.name);
		Do("click 0 0", "wait 0.6");
		// The second click sends the item to the gift icon within 0.6 s; 2.2 s after that the gift
		// is gone, the score and Cache are back to 0, and the word is BEAR.
		Assert.InRange(Vector3.Distance(Find("gifticon").transform.position, item.transform.position), 0, 0.01f);
		Do("wait 2.2");
		Assert.Null(Find("gift(Clone)"));
		Assert.Equal(0, Game.score);
		Assert.Equal(0, PlayerPrefs.GetInt("Cache"));
		Assert.Equal("BEAR", Word);
		Do("wait 2", "click 6.5 5", "wait 1");
		Assert.NotNull(Find(n.ToString()));
	}

	[Fact]
	public void TutorialCarriesPigThenOpensGame1()
	{
		Start("Tutorial");
		Do("wait 3.1");
		Assert.Contains("animate tiger smile", Heard);
		Assert.Equal(Find("resuft1").transform.position, Find("P").transform.position);
		Do("wait 5.7");
		Assert.Equal(Find("resuft2").transform.position, Find("I").transform.position);
		Assert.DoesNotContain("scene Game1_BeXepChu", Heard);
		Do("wait 0.3");
		Assert.Contains("scene Game1_BeXepChu", Heard);
	}
}

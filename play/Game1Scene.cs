// Scene 1, Game1_BeXepChu: spell the pictured word by dragging letter tiles onto its blanks, with
// the category panel, the speaker, back and gift icons and the gift box on every fourth win.
// Scene 6, Tutorial: the cursor carries P, I and G to their slots, then the game opens.
using UnityEngine;

static class Game1Scene
{
	public static void Build()
	{
		Kit.Camera();
		GameObject background = Kit.Sprite("background", 0, 0, -10);
		LetterResources();

		GameObject control = Kit.Obj("GameController", 0, 0);
		GameController game = control.AddComponent<GameController>();
		Kit.Fading(control);

		GameObject speaker = Kit.Obj("AudioController", 0, 0);
		AudioController audio = speaker.AddComponent<AudioController>();
		audio.audioSource = speaker.AddComponent<AudioSource>();
		audio.audioClips = Kit.Clips("background_audio");

		// The blank of one letter of the word (makeresuft shows the letter on its child). Blanks and
		// tiles collide over less than their picture, so a tile held on one blank misses the next.
		GameObject blank = Kit.Obj("button", 0, 0, null, "resuft");
		Kit.Sprite("blank", 0, 0, 3, blank.transform);
		Kit.Box(blank, 0.7f, 0.7f);
		blank.transform.localScale = new Vector3(2.2f, 2.2f, 1);
		game.button = Kit.Prefab(blank);

		// A letter tile (makeAnswer shows the letter on its child).
		GameObject tile = Kit.Obj("buttonanswer", 0, 0);
		Kit.Sprite("tile", 0, 0, 7, tile.transform);
		Kit.Box(tile, 0.7f, 0.7f);
		Kit.Body(tile);
		Drag drag = tile.AddComponent<Drag>();
		drag.star = Kit.Stars();
		drag.correctall = Kit.Stars("correctall", 5);
		drag.dragcharacter_effect = Kit.Particle("dragcharacter_effect");
		game.buttonanswer = Kit.Prefab(tile);

		// The hint: a hand carrying the letter (child 0) from a tile to its blank.
		GameObject cursor = Kit.Obj("control", 0, 0);
		Kit.Sprite("control_letter", 0, 0, 21, cursor.transform);
		Kit.Sprite("control_hand", 0.4f, -0.4f, 22, cursor.transform, "hand");
		game.control = Kit.Prefab(cursor);

		game.Resuftparent = Kit.Obj("Resuftparent", 0, 0);
		game.Answerparent = Kit.Obj("Answerparent", 0, 0);
		game.btnwhite = Kit.Sprite("btn_white", 0, 2.8f, 1);
		game.smile = Kit.Smile(0, 5);
		game.sourcesmile = Kit.Numbered("smile", 5);
		game.smile_light = Kit.SmileLight();
		game.backtomenuicon = Kit.Button("backtomenuicon", -8.5f, 5, game, "Backtomenu");
		game.soundicon = Kit.Button("soundicon", -6.5f, 5, game, "playsound");
		game.gifticon = Kit.Button("gifticon", 6.5f, 5, game, "load_collection");
		game.sourceIcon = Kit.Pics("gifticon_animals", "gifticon_items", "gifticon_people", "gifticon_food");
		game.btn_menuchoise = game.buttonmeu = Kit.Button("btn_menuchoise", 8.5f, 5, game, "menuchoise");

		// The category panel: off screen at local x -12, its buttons in view at local x 10.5.
		Transform anchor = Kit.Obj("collection_anchor", -10.5f, 0).transform;
		game.collection = Kit.Sprite("collection", 0, 0, 4, anchor).transform;
		string[] categories = { "animals", "items", "people", "food" };
		for (int i = 0; i < 4; i++)
			Kit.Button("btn_" + categories[i], -4.5f + 3 * i, 0, game, "setCache" + (i + 1), game.collection, 2.5f);
		game.collection.localPosition = new Vector3(-12, 0, 0);

		game.paper = Kit.Paper();
		game.sourcepaper = Kit.Numbered("paper", 17);
		game.tf_makepaper = Kit.Obj("tf_makepaper", 0, 7).transform;
		game.destroyparent = Kit.Prefab(Kit.Obj("destroyparent", 0, 0));

		GameObject opener = Kit.Obj("OpengiftBox", 0, 0);
		OpengiftBox gifts = opener.AddComponent<OpengiftBox>();
		Kit.Fading(opener);
		gifts.prop = Kit.Sprite("prop", 0, -3, 1);
		gifts.gift1 = Kit.GiftBox();
		gifts.gifticon = game.gifticon;

		BackgroundAnim scenery = background.AddComponent<BackgroundAnim>();
		scenery.bufferfly = Kit.Sprite("bufferfly", 6, 1, -5).transform;
		scenery.bufferfly1 = Kit.Sprite("bufferfly1", 4, -2, -5).transform;
		scenery.dragonfly = Kit.Sprite("dragonfly", -7, 2, -5).transform;
		scenery.dragonfly_2 = Kit.Sprite("dragonfly_2", -5, 3, -5).transform;
		scenery.cloud = Kit.Sprite("cloud", 8, 4.5f, -8).transform;
	}

	/// <summary>The letter sprites and the four categories' pictures (animals with an Animator), once a session.</summary>
	static void LetterResources()
	{
		if (Resources.Load("character_answer/A") != null) return;
		foreach (string letter in Kit.Letters)
		{
			Resources.Add("character_answer/" + letter, Kit.Pic(letter));
			Resources.Add("character_resuft/" + letter, Kit.Pic(letter));
		}
		Resources.AddFolder("animal", n =>
		{
			GameObject animal = Kit.Sprite(n, 0, 0, 2);
			animal.AddComponent<Animator>();
			return animal;
		});
		Resources.AddFolder("Item", n => Kit.Sprite(n, 0, 0, 2));
		Resources.AddFolder("people", n => Kit.Sprite(n, 0, 0, 2));
		Resources.AddFolder("Food", n => Kit.Sprite(n, 0, 0, 2));
	}

	public static void BuildTutorial()
	{
		Kit.Camera();
		Kit.Sprite("background", 0, 0, -10);
		Tutorial tutorial = Kit.Obj("Tutorial", 0, 0).AddComponent<Tutorial>();
		tutorial.G = Kit.Sprite("G", -4, -4.5f, 7).transform;
		tutorial.P = Kit.Sprite("P", 0, -4.5f, 7).transform;
		tutorial.I = Kit.Sprite("I", 4, -4.5f, 7).transform;
		tutorial.resuft1 = Kit.Sprite("resuft1", -2.2f, 2.8f, 3, null, "blank_P").transform;
		tutorial.resuft2 = Kit.Sprite("resuft2", 0, 2.8f, 3, null, "blank_I").transform;
		tutorial.resuft3 = Kit.Sprite("resuft3", 2.2f, 2.8f, 3, null, "blank_G").transform;
		tutorial.cusor = Kit.Sprite("cusor", 0, -1, 22, null, "hand").transform;
		tutorial.tiger = Kit.Sprite("tiger", 0, -1, 2);
		tutorial.tiger.AddComponent<Animator>();
	}
}

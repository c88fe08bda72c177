// Scene 4, Game4: a letter with its food, and the letter's shape in two pieces to drag onto their
// slots; confetti on a win, and the gift box on every fourth.
using UnityEngine;

static class Game4Scene
{
	/// <summary>A food word for each letter, A to Z: the food's name, spoken as a sound of that name.</summary>
	static readonly string[] Foods = {
		"apple", "banana", "carrot", "donut", "egg", "fish", "grape", "honey", "icecream", "jelly", "kiwi", "lemon", "mango",
		"noodle", "orange", "pear", "quince", "rice", "strawberry", "tomato", "udon", "vanilla", "watermelon", "xigua", "yogurt", "zucchini" };

	public static void Build()
	{
		Kit.Camera();
		Kit.Sprite("background", 0, 0, -10);
		GameObject control = Kit.Obj("Game4_GameController", 0, 0);
		Game4_GameController game = control.AddComponent<Game4_GameController>();
		Kit.Fading(control);
		Game4_AudioController audio = control.AddComponent<Game4_AudioController>();
		audio.audioSource = control.AddComponent<AudioSource>();
		audio.audioClips = Kit.Clips("background_game4");

		game.character_parent = Kit.Obj("character_parent", 0, 0).transform;
		game.paddingleft = Kit.Obj("paddingleft", -6, 0).transform;
		game.paddingright = Kit.Obj("paddingright", 4, 0).transform;
		game.smile = Kit.Smile(0, 5);
		game.sourcesmile = Kit.Numbered("smile", 5);
		game.smile_light = Kit.SmileLight();
		game.mutistar = Kit.Stars("mutistar", 5);
		game.ef_light = Kit.Light("light");
		game.destroy = Kit.Prefab(Kit.Obj("destroyparent", 0, 0));
		game.gift = Kit.GiftBox();

		// Confetti falls from above the screen and goes when it meets the strip below it.
		game.tf_makepaper = Kit.Obj("makepaper", 0, 6.5f).transform;
		game.paper = Kit.Paper();
		game.paper.AddComponent<DestroyAlpha>();
		game.sourceSpiteanim = Kit.Numbered("paper", 17);
		Kit.Box(Kit.Obj("destroyalpha", 0, -7, null, "game4_destroyalpha"), 30, 1);

		// The hint: child 0 shows the piece to move, the hand points at it.
		GameObject cursor = Kit.Obj("controler", 0, 0);
		Kit.Sprite("piece", 0, 0, 11, cursor.transform);
		Kit.Sprite("hand", 0.4f, -0.4f, 12, cursor.transform);
		game.controler = Kit.Prefab(cursor);

		game.gifticon = Kit.Button("gifticon", 8.5f, 5, game, "load_collection");
		Kit.Button("back", -8.5f, 5, game, "Backtomenu");
		Kit.Button("speaker", -6, 4, game, "playsound");
		Kit.Button("speaker_name", 7, 2.5f, game, "playsound_name");

		GameObject mutile = Kit.Stars("mutile", 5);
		GameObject star = Kit.Stars("star", 1);
		Resources.AddFolder("characrer", letter => Letter(letter, mutile, star));
		Resources.AddFolder("Character_Sprite", Kit.Pic);
	}

	/// <summary>
	/// Resources characrer/LETTER, placed by the game at (-1, -1): 0 the letter, 1 its food, 2 the
	/// shape: pieces LETTER1 and LETTER2 below, each under the other's slot, and the slots above.
	/// </summary>
	static GameObject Letter(string letter, GameObject mutile, GameObject star)
	{
		int index = System.Array.IndexOf(Kit.Letters, letter);
		if (index < 0) return null;
		GameObject root = Kit.Obj(letter, -1, -1);
		Kit.Sprite("character", -6, 1, 2, root.transform, letter);
		Kit.Box(Kit.Sprite(Foods[index], 7, -2, 2, root.transform, tag: "food"), 2.5f, 2.5f);
		Transform shape = Kit.Obj("characters", 2, 0, root.transform).transform;
		for (int n = 1; n <= 2; n++)
		{
			float x = n == 1 ? 4 : 0.5f;
			GameObject piece = Kit.Obj(letter + n, x, -3.5f, shape, "character");
			Kit.Sprite("shape", x, -3.5f, 3, piece.transform, letter + n);
			Kit.Box(piece, 1.5f, 1.5f);
			Kit.Body(piece);
			Chacracter drag = piece.AddComponent<Chacracter>();
			drag.mutile = mutile;
			drag.star = star;
		}
		for (int n = 1; n <= 2; n++)
			Kit.Box(Kit.Sprite(letter + n, n == 1 ? 0.5f : 4, 2, 1, shape, letter + n + "_slot", "characterresuft"), 1.5f, 1.5f);
		return root;
	}
}

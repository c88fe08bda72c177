// Scene 3, Game3: ten copies of a picture stand about one of three backgrounds; each tap counts one
// into the row at the bottom, the tenth spells the picture's word, and every fourth win drops the gift.
using UnityEngine;

static class Game3Scene
{
	/// <summary>The pictures, in the order of pref Game3_Index; each name is the word spelled and spoken.</summary>
	static readonly string[] Words = { "apple", "ball", "cat", "duck", "fish" };

	public static void Build()
	{
		Kit.Camera();
		GameObject control = Kit.Obj("Game3_Controller", 0, 0);
		Game3_Controller game = control.AddComponent<Game3_Controller>();
		Kit.Fading(control);
		Game3_ClickObeject click = control.AddComponent<Game3_ClickObeject>();
		Game3_Audiocontroller audio = control.AddComponent<Game3_Audiocontroller>();
		audio.audioSource = control.AddComponent<AudioSource>();
		audio.audioClips = Kit.Clips("background");

		game.test = new GameObject[Words.Length];
		for (int i = 0; i < Words.Length; i++)
		{
			GameObject picture = Kit.Sprite(Words[i], 0, 0, 3, tag: "pencil");
			Kit.Box(picture);
			game.test[i] = Kit.Prefab(picture);
		}
		game.bg1 = Kit.Prefab(Kit.Sprite("bg1", 0, 0, -10));
		game.bg2 = Kit.Prefab(Kit.Sprite("bg2", 0, 0, -10));
		game.bg3 = Kit.Prefab(Kit.Sprite("bg3", 0, 0, -10));
		game.backgrounparent = Kit.Obj("backgrounparent", 0, 0).transform;
		game.button = Kit.Prefab(Kit.Sprite("button", 0, 0, 9));
		game.sourceResuft = Kit.Pics(Kit.Letters);
		game.light = Kit.Light("light");

		// The remaining count, its digits 0..10, and the pop-ups 1..10 said with each tap.
		game.totalnumber = click.totalnumber = Kit.Sprite("totalnumber", 8.5f, 5, 8).GetComponent<SpriteRenderer>();
		click.sourcesprite = Kit.Numbered("", 11);
		click.sourcenumber = new GameObject[10];
		for (int n = 1; n <= 10; n++)
		{
			GameObject number = Kit.Sprite(n.ToString(), 0, 0, 10);
			number.AddComponent<shownumber>();
			click.sourcenumber[n - 1] = Kit.Prefab(number);
		}

		// The smile that grows with the score, and what the fourth win brings.
		click.smile = Kit.Smile(-6.5f, 5);
		click.sourcesmile = Kit.Numbered("smile", 5);
		click.smile_light = Kit.SmileLight();
		click.gift = Kit.GiftBox();
		click.destroy = Kit.Prefab(Kit.Obj("destroyparent", 0, 0));
		click.tf_makepaper = Kit.Obj("makepaper", 0, 7).transform;
		click.paper = Kit.Paper();
		click.sourcepaper = Kit.Numbered("paper", 15);

		click.gifticon = Kit.Button("gifticon", -8.5f, 3.3f, game, "load_collection");
		Kit.Button("back", -8.5f, 5, game, "Backtomenu");
	}
}

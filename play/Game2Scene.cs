// Scene 2, Game2: bathe the animal. The soap turns its dirt spots into bubbles (and leaves more on
// the dry animal), the shower's drops clear the bubbles and leave puddles where the dirt was, the
// wiper turns puddles into stars; a clean animal shows its name. Gift box on every fourth win.
using UnityEngine;

static class Game2Scene
{
	public static void Build()
	{
		Kit.Camera();
		GameObject background = Kit.Sprite("background", 0, 0, -10);
		background.AddComponent<Game2_Backgroundanim>();
		Resources.AddFolder("animal_game2", Animal);

		GameObject control = Kit.Obj("Tampet_GameController", 0, 0);
		Tampet_GameController game = control.AddComponent<Tampet_GameController>();
		Kit.Fading(control);

		GameObject speaker = Kit.Obj("Game2_Audiocontroller", 0, 0);
		Game2_Audiocontroller audio = speaker.AddComponent<Game2_Audiocontroller>();
		audio.audioSource = speaker.AddComponent<AudioSource>();
		audio.audioClips = Kit.Clips("game2_background");

		game.Cloud = Kit.Sprite("Cloud", 5, 4.5f, -8, null, "cloud").transform;
		game.smile = Kit.Smile(0, 5);
		game.sourcesmile = Kit.Numbered("smile", 5);
		game.smile_light = Kit.SmileLight();
		game.gifticon = Kit.Button("gifticon", 8.5f, 5, game, "load_collection");
		Kit.Button("backtomenu", -8.5f, 5, game, "Backtomenu");
		Kit.Button("speaker", -6.5f, 5, game, "sound_animalname");

		// A letter of the name (makeresuft sets the sprite on the prefab before each copy).
		game.button = Kit.Prefab(Kit.Sprite("button", 0, 0, 6, null, "letter"));
		game.sourceResuft = Kit.Pics(Kit.Letters);

		// The hint: the tool's icon (child 0) with a hand, carried from the tool to its work.
		GameObject cursor = Kit.Obj("cusor", 0, 0);
		Kit.Sprite("cusor_icon", 0, 0, 21, cursor.transform);
		Kit.Sprite("cusor_hand", 0.4f, -0.4f, 22, cursor.transform, "hand");
		game.cusor = Kit.Prefab(cursor);
		game.source_useicon = Kit.Pics("useicon_soap", "useicon_shower", "useicon_wiper");

		// The ground under the animal, where the drops end.
		Kit.Box(Kit.Sprite("ground", 0, -5.5f, 1, tag: "ground"), 20, 0.6f);

		// The soap: its bubble grows on the animal (tag soapbubbles; a dirt spot's one is retagged).
		GameObject soap = Tool("soap", -8, 0);
		GameObject bubble = Kit.Sprite("bubble", 0, 0, 4, tag: "soapbubbles");
		Kit.Box(bubble);
		soap.AddComponent<Drag_soap>().bot = Kit.Prefab(bubble);
		game.soap = soap;

		// The shower: drops fall from the spout while it is held.
		GameObject showerhead = Tool("shower", 8, 0.5f);
		shower rain = showerhead.AddComponent<shower>();
		showerhead.AddComponent<Drag_showr>();
		rain.boxshower = Kit.Obj("boxshower", 8, -0.3f, showerhead.transform);
		rain.parrent = Kit.Obj("drops", 0, 0).transform;
		GameObject drop = Kit.Sprite("drop", 0, 0, 8);
		Kit.Box(drop, 0.2f, 0.2f);
		Kit.Body(drop, 1);
		Destroyminiwater wet = drop.AddComponent<Destroyminiwater>();
		GameObject puddle = Kit.Sprite("puddle", 0, 0, 3, tag: "water");
		Kit.Box(puddle, 1.2f, 1.2f);
		wet.water = Kit.Prefab(puddle);
		wet.bubbles = Kit.Particle("bubbles");
		rain.miniwater = Kit.Prefab(drop);
		game.shower = showerhead;

		// The wiper: a wiped puddle leaves stars.
		GameObject wiper = Tool("wiper", -8, -3);
		wiper.AddComponent<Drag_wiper>().star = Kit.Stars();
		game.wiper = wiper;

		game.paper = Kit.Paper();
		game.sourcepaper = Kit.Numbered("paper", 15);
		game.tf_makepaper = Kit.Obj("tf_makepaper", 0, 7).transform;
		game.destroy = Kit.Prefab(Kit.Obj("destroyparent", 0, 0));
		game.gift = Kit.GiftBox();
	}

	/// <summary>A draggable tool, away from the animal.</summary>
	static GameObject Tool(string name, float x, float y)
	{
		GameObject tool = Kit.Sprite(name, x, y, 10);
		Kit.Box(tool, 1.2f, 1.2f);
		Kit.Body(tool);
		return tool;
	}

	/// <summary>Resources animal_game2/NAME: the animal (tag animal, Animator) with three dirt spots.</summary>
	static GameObject Animal(string name)
	{
		GameObject animal = Kit.Sprite(name, 0, 0, 2, tag: "animal");
		Kit.Box(animal, 5, 4);
		animal.AddComponent<Animator>();
		float[] spots = { -1.2f, 0.6f, 1.1f, -0.4f, 0, -1.3f };
		for (int i = 0; i < spots.Length; i += 2)
			Kit.Box(Kit.Sprite("dirty" + i / 2, spots[i], spots[i + 1], 3, animal.transform, "dirty", "dirty"), 0.8f, 0.8f);
		return animal;
	}
}

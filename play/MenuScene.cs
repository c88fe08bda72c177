// Scene 0, Menu: the four game icons and the gift icon, the plane with its ropes, rising
// dandelions and wind puffs, and the loading splash.
using UnityEngine;

static class MenuScene
{
	/// <summary>
	/// Builds the menu: buttons that send LoadGame1 to LoadGame5 to the MenuController, with the
	/// plane, rope, wind and dandelion pieces handed to MenuAnim.
	/// </summary>
	public static void Build()
	{
		Kit.Camera();
		Kit.Sprite("background", 0, 0, -10);
		GameObject cloud = Kit.Sprite("cloud", -5, 4, -5);
		// The cloud's ScrollingBG is given the cloud itself as the object it moves.
		cloud.AddComponent<ScrollingBG>().bg = cloud;

		GameObject control = Kit.Obj("MenuController", 0, 0);
		MenuController menu = control.AddComponent<MenuController>();
		Kit.Fading(control);
		Menu_Audio audio = control.AddComponent<Menu_Audio>();
		audio.audioSource = control.AddComponent<AudioSource>();
		audio.audioClips = Kit.Clips("gift_audio");

		// The splash draws at order 30 and its progress bar at 31, above the rest of the menu.
		// Both children are stored on the controller before the splash is deactivated, so it
		// starts hidden.
		GameObject splash = Kit.Sprite("splash", 0, 0, 30);
		menu.pt = Kit.Obj("processtext", 0, -1, splash.transform).AddComponent<tk2dTextMesh>();
		menu.processbar = Kit.Sprite("processbar", 0, -2, 31, splash.transform);
		menu.processbar.AddComponent<tk2dUIProgressBar>();
		splash.SetActive(false);
		menu.splash = splash;

		menu.fps = Kit.Obj("Fps", -9, 5.5f);
		menu.fps.AddComponent<Fps>();
		menu.parentboconganh = Kit.Obj("parentboconganh", -9, -6);
		// The dandelion is a prefab Floater with mass 5, and its parent sits at the bottom left at
		// (-9, -6).
		menu.boconganh = Kit.Floater("boconganh", 5);

		MenuAnim anim = control.AddComponent<MenuAnim>();
		anim.plane = Kit.Sprite("plane", 0, 0, 1).transform;
		Kit.Sprite("propeller", -3, 0, 2, anim.plane).AddComponent<propeller>();
		anim.rope1 = Kit.Sprite("rope1", -4, 2.5f, 1).transform;
		anim.rope2 = Kit.Sprite("rope2", 0, 2.5f, 1).transform;
		anim.rope3 = Kit.Sprite("rope3", 4, 2.5f, 1).transform;
		// The four game icons get a 2.5 collider and send LoadGame1 to LoadGame4. The gift icon
		// keeps the default 1.5 size and sends LoadGame5.
		anim.icon1 = Kit.Button("icon1", -6, 0.5f, menu, "LoadGame1", null, 2.5f).transform;
		anim.icon2 = Kit.Button("icon2", -2, 0.5f, menu, "LoadGame2", null, 2.5f).transform;
		anim.icon3 = Kit.Button("icon3", 2, 0.5f, menu, "LoadGame3", null, 2.5f).transform;
		anim.icon4 = Kit.Button("icon4", 6, 0.5f, menu, "LoadGame4", null, 2.5f).transform;
		anim.gifticon = Kit.Button("gifticon", 8, 4, menu, "LoadGame5").transform;
		anim.parentwind = Kit.Obj("parentwind", -9, 3).transform;
		// The wind puff is only a prefab, and anim.parentwind at (-9, 3) is stored beside it.
		GameObject wind = Kit.Sprite("wind", 0, 0, 3);
		wind.AddComponent<wind>();
		anim.wind = Kit.Prefab(wind);
	}
}

// The host's building blocks: what Unity's editor would hold in the scenes and prefabs, made in code
// with blank placeholder art (every sprite is a Sprite named after what it stands for).
using System.Linq;
using UnityEngine;

static class Kit
{
	public static Sprite Pic(string name) { return new Sprite(name); }

	public static Sprite[] Pics(params string[] names) { return names.Select(Pic).ToArray(); }

	/// <summary>Sprites named prefix + 0, 1, 2...</summary>
	public static Sprite[] Numbered(string prefix, int count) { return Enumerable.Range(0, count).Select(i => Pic(prefix + i)).ToArray(); }

	public static readonly string[] Letters = Enumerable.Range('A', 26).Select(c => ((char)c).ToString()).ToArray();

	public static GameObject Obj(string name, float x, float y, Transform parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.SetParent(parent);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>An object showing a placeholder sprite named after it (or after the sprite name given).</summary>
	public static GameObject Sprite(string name, float x, float y, int order = 0, Transform parent = null, string sprite = null, string tag = null)
	{
		GameObject g = Obj(name, x, y, parent, tag);
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = Pic(sprite ?? name);
		r.sortingOrder = order;
		return g;
	}

	public static Collider2D Box(GameObject g, float width = 1, float height = 1)
	{
		Collider2D c = g.AddComponent<Collider2D>();
		c.size = new Vector2(width, height);
		return c;
	}

	public static Rigidbody2D Body(GameObject g, float gravity = 0, float mass = 1)
	{
		Rigidbody2D b = g.AddComponent<Rigidbody2D>();
		b.gravityScale = gravity;
		b.mass = mass;
		return b;
	}

	/// <summary>A sprite with a box collider whose click sends message to target.</summary>
	public static GameObject Button(string name, float x, float y, Component target, string message, Transform parent = null, float size = 1.5f)
	{
		GameObject g = Sprite(name, x, y, 5, parent);
		Box(g, size, size);
		tk2dButton b = g.AddComponent<tk2dButton>();
		b.targetObject = target.gameObject;
		b.messageName = message;
		return g;
	}

	public static void Camera()
	{
		GameObject g = Obj("Main Camera", 0, 0, null, "MainCamera");
		g.transform.position = new Vector3(0, 0, -10);
		g.AddComponent<UnityEngine.Camera>();
	}

	public static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip(n)).ToArray(); }

	public static Fading Fading(GameObject g)
	{
		Fading f = g.AddComponent<Fading>();
		f.fadeOutTexture = new Texture2D(1, 1);
		return f;
	}

	public static GameObject Prefab(GameObject g) { return Engine.Prefab(g); }

	// ---- effects: the game's own effect scripts on small prefabs ----

	/// <summary>A burst of stars: a group whose children each fly off (star); the first to end removes the group.</summary>
	public static GameObject Stars(string name = "star", int count = 3)
	{
		GameObject group = Obj(name, 0, 0);
		for (int i = 0; i < count; i++)
		{
			GameObject s = Sprite(name + i, 0, 0, 9, group.transform, "star");
			Body(s, 0);
			s.AddComponent<star>();
		}
		return Prefab(group);
	}

	/// <summary>A piece that flies off and fades (particles).</summary>
	public static GameObject Particle(string name)
	{
		GameObject g = Sprite(name, 0, 0, 9);
		Body(g, 0);
		g.AddComponent<particles>().paracites = g;
		return Prefab(g);
	}

	/// <summary>A rising piece (giftanim): the dandelion on the menu, the sparkle of the gift box.</summary>
	public static GameObject Floater(string name, float mass)
	{
		GameObject g = Sprite(name, 0, 0, 9);
		Body(g, 0, mass);
		g.AddComponent<giftanim>().paracites = g;
		return Prefab(g);
	}

	/// <summary>A turning light that sheds stars (light).</summary>
	public static GameObject Light(string name)
	{
		GameObject g = Sprite(name, 0, 0, 6);
		light l = g.AddComponent<light>();
		l.star = Stars("lightstar", 1);
		l.star2 = Stars("lightstar2", 1);
		return Prefab(g);
	}

	/// <summary>The score's smile, at half size; the games swap its sprite among smile0..smile4.</summary>
	public static GameObject Smile(float x, float y)
	{
		GameObject g = Sprite("smile", x, y, 5, null, "smile0");
		g.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		return g;
	}

	/// <summary>The glow behind the smile on the fourth win (smile_light).</summary>
	public static GameObject SmileLight()
	{
		GameObject g = Sprite("smile_light", 0, 0, 4);
		g.AddComponent<smile_light>();
		return Prefab(g);
	}

	/// <summary>A falling, spinning piece of confetti (papes).</summary>
	public static GameObject Paper()
	{
		GameObject g = Sprite("paper", 0, 0, 12);
		Box(g, 0.3f, 0.3f);
		Body(g, 0.3f);
		g.AddComponent<papes>();
		return Prefab(g);
	}

	/// <summary>The gift box that all four games drop on the fourth win (gift).</summary>
	public static GameObject GiftBox()
	{
		GameObject root = Obj("gift", 0, 0);
		gift box = root.AddComponent<gift>();
		box.giftbox = Sprite("giftbox", 0, 0, 13, root.transform);
		box.lidgift = Sprite("lidgift", 0, 1, 14, root.transform).transform;
		box.gift_recive = Sprite("gift_ricive", 0, 0, 12, root.transform, "gift_recive");
		box.anim = Floater("anim", 5);
		box.animlight = Light("animlight");
		box.light = Light("light");
		box.sourcegift = Numbered("sourcegift", 18);
		return Prefab(root);
	}

	/// <summary>Assets that every scene may ask for: sounds and the collectibles' name plates.</summary>
	public static void SharedResources()
	{
		Resources.AddFolder("Audio/GAME1", n => new AudioClip(n));
		Resources.AddFolder("name", n => Sprite("name", 0, 0, 15, null, "name" + n));
	}
}

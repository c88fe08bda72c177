using UnityEngine;

/// <summary>
/// Fades the whole screen to black and back. BeginFade(1) darkens, BeginFade(-1) clears, and the
/// value returned is how many seconds the fade takes, so callers can wait for it.
/// </summary>
public class Fading : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	// Alpha per second: a full fade takes 1 / fadeSpeed seconds.
	public float fadeSpeed = 1.25f;
	private int drawDepth = -1000;
	// A new scene starts clear.
	private float alpha = 0.0f;
	private int fadeDir = -1;

	public float Level
	{
		get { return alpha; }
	}

	void OnGUI ()
	{
		alpha = Mathf.Clamp01 (alpha + fadeDir * fadeSpeed * Time.deltaTime);
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public float BeginFade (int direction)
	{
		fadeDir = direction;
		return 1.0f / fadeSpeed;
	}
}

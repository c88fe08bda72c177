/*
 * Runs the main menu. On start it plays looping background audio, keeps the fps object alive
 * across scene changes, and every two seconds spawns two boconganh copies one second apart along a
 * 5-unit strip. LoadGame1 to LoadGame4 load scenes by build index in the background while showing
 * a percentage and a progress bar. LoadGame5 fades out, then loads Collection by name.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{

	public GameObject splash;
   public GameObject fps;
   public tk2dTextMesh pt;
   public GameObject boconganh;
   public GameObject parentboconganh;
   Menu_Audio audiocontroller;
   public GameObject processbar; 
	void Start () 
	{
		PlayerPrefs.SetInt("Comefrom",0);
		 // Needs a Menu_Audio in the scene; without one, the next line throws.
		 audiocontroller=FindObjectOfType<Menu_Audio>();
        audiocontroller.playBackgroundaudio("gift_audio");
        DontDestroyOnLoad(fps);
        // There is no initial delay, and each call starts its own coroutine, so spawns fall at 0,
        // 1, 2, 3 seconds and so on.
        InvokeRepeating("make",0,2);
	}
	void make()
	{
        StartCoroutine(makebca());
    }
    IEnumerator makebca()
    {
        {
            // Spawn x lies between the parent's x and x + 5; y is the parent's y.
            float posx = UnityEngine.Random.Range(parentboconganh.transform.position.x, parentboconganh.transform.position.x + 5);
            Vector2 pos = new Vector2(posx, parentboconganh.transform.position.y);
            Instantiate(boconganh, pos, Quaternion.identity);
            yield return new WaitForSeconds(1f);
            float posx1 = UnityEngine.Random.Range(parentboconganh.transform.position.x, parentboconganh.transform.position.x + 5);
            Vector2 pos1 = new Vector2(posx1, parentboconganh.transform.position.y);
            Instantiate(boconganh, pos1, Quaternion.identity);
        }
    }
	// Update is called once per frame
	void Update () 
	{
	}

	void LoadGame1()
	{
        Loadlevel(1);
	}
	
	void LoadGame2()
	{
        Loadlevel(2);
	}
	
	void LoadGame3()
	{
        Loadlevel(3);
	}
	
	void LoadGame4()
	{
        Loadlevel(4);
	}
	void LoadGame5()
	{
        StartCoroutine(loadcollection());
    }
    IEnumerator loadcollection()
    {
        float fadeTime = gameObject.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        // Comefrom is reset to 0 before leaving, as Start also does.
        PlayerPrefs.SetInt("Comefrom", 0);
        Application.LoadLevel("Collection");
    }
    public void Loadlevel(int screenindex)
    {
        StartCoroutine(LoadAsynchronously(screenindex));
    }
    IEnumerator LoadAsynchronously(int screenindex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(screenindex);
        while (!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 until activation, so a raw 0.45 maps to
            // 0.5 and shows 50 %.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            float percent = Mathf.Round(progress * 100);
            splash.SetActive(true);
            pt.text = percent + " %";
            processbar.GetComponent<tk2dUIProgressBar>().Value = progress;
            yield return null;
        }
    }

}

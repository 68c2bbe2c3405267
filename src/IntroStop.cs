/*
 * Leaves the intro for scene1 either after a 35-second timer or when Click(true) is called, which
 * Update turns into a LeaveIntro2 coroutine. Both paths load scene1 in Single mode, then ask to
 * unload the Intro scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroStop : MonoBehaviour {
	public bool click;
	// Use this for initialization
	void Start () {
		StartCoroutine(LeaveIntro1());
	}
	
	// Update is called once per frame
	void Update () {
		// One click starts one LeaveIntro2 coroutine.
		if(click){
			click = false;
			StartCoroutine(LeaveIntro2());
		}
	}
	
	public void Click(bool mouse){
		// Passing false clears a pending click before Update sees it.
		click = mouse;
	}
	
	IEnumerator LeaveIntro2(){
        SceneManager.LoadScene("scene1", LoadSceneMode.Single);
        yield return new WaitForSeconds(0.5f);
        SceneManager.UnloadSceneAsync(SceneManager.GetSceneByName("Intro"));
	}
	
	IEnumerator LeaveIntro1(){
        yield return new WaitForSeconds(35);
        SceneManager.LoadScene("scene1", LoadSceneMode.Single);
        SceneManager.UnloadSceneAsync(SceneManager.GetSceneByName("Intro"));
	}
}

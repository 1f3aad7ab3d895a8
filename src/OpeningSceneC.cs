/*
 * Plays the opening music; StartGame moves on to the Main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpeningSceneC : SceneC {

	public AudioClip bgm;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}

	void StartGame(){

		SceneManager.LoadScene ("Main");

	}

}

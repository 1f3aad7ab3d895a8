/*
 * Plays the ending music; StartGame resets the registry, overwrites the "Save" slot and returns to
 * Title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingC : SceneC {

	public AudioClip bgm;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}

	void StartGame(){

		GameC.gc.registry.Init ();

		Data.data.PerformSave ("Save");
		SceneManager.LoadScene ("Title");

	}

}

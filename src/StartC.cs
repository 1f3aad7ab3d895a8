using UnityEngine;
using UnityEngine.SceneManagement;

public class StartC : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {

		// Boot scene: it goes straight to the title.
		SceneManager.LoadScene ("Title");
		
	}

}

/*
 * Title screen that starts a new game or continues the save named "Save", keeping the option at
 * index 1 in step with whether that save exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleSceneC : SceneC {

	public GameObject titleMenu;
	public GameObject newGameConfirm;

	public AudioClip bgm;

	GameObject confirm;

	float timer;

	// Use this for initialization
	void Awake () {

		sc = this;
		
		if (Data.data.SaveExists("Save")) {

			// With a save present, the cursor starts on option 1, the same option Update enables
			// or disables.
			titleMenu.GetComponent<ListMenu> ().index = 1;

		}

		// The first check runs after 0.2 seconds; after that Update re-reads SaveExists every 5
		// seconds.
		timer = 0.2f;

		BGManager.bgm.PlayBGM (bgm, true);

	}

	void Update(){

		if (timer <= 0) {

			if (Data.data.SaveExists ("Save")) {

				titleMenu.GetComponent<ListMenu> ().options [1].GetComponent<Selectable> ().interactable = true;

			} else {

				titleMenu.GetComponent<ListMenu> ().options [1].GetComponent<Selectable> ().interactable = false;

			}


			timer = 5;

		}

		timer -= Time.deltaTime;

	}

	public override void ExecuteMenuChoice(string choice) {

		if (choice == "New Game") {

			// An existing save is replaced only after Yes on the confirm overlay; No closes that
			// menu and destroys the stored overlay instance.
			if (Data.data.SaveExists ("Save")) {

				GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

				confirm = Instantiate (newGameConfirm, canvas.transform);

			} else {

				GameC.gc.InitGame ();
				SceneManager.LoadScene ("Opening");

			}

		} 

		if (choice == "Yes") {

			GameC.gc.InitGame ();
			SceneManager.LoadScene ("Opening");

		}

		if (choice == "No") {

			InputC.ic.CloseMenu (0);
			Destroy (confirm, 0);

		}

		if (choice == "Continue") {

			GameC.gc.LoadGame ();
			SceneManager.LoadScene ("Main");

		}

		if (choice == "Quit") {

			Application.Quit ();

		}

	}

}

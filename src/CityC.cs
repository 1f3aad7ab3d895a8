using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CityC : SceneC {

	public AudioClip bgm;

	public ListMenu clueMenu;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}
	
	// Update is called once per frame
	void Update () {

		// Clue buttons are only offered while fewer than 4 trends are known; at 4 or more all
		// three are disabled.
		bool hidden = (GameC.gc.registry.knownTrends < 4);

		if (GameC.gc.registry.money < 200 || !hidden) {

			clueMenu.options [0].GetComponent<Button> ().interactable = false;

		} else {

			clueMenu.options [0].GetComponent<Button> ().interactable = true;

		}

		if (GameC.gc.registry.money < 400 || !hidden) {

			clueMenu.options [1].GetComponent<Button> ().interactable = false;

		} else {

			clueMenu.options [1].GetComponent<Button> ().interactable = true;

		}

		if (GameC.gc.registry.money < 900 || !hidden) {

			clueMenu.options [2].GetComponent<Button> ().interactable = false;

		} else {

			clueMenu.options [2].GetComponent<Button> ().interactable = true;

		}

	}

	/// <summary>
	/// Every choice runs the roll and the charge below, so cost stays 0 for choices that are not
	/// clues.
	/// </summary>
	public override void ExecuteMenuChoice(string choice) {

		int cost = 0;

		float percentage = -1f;

		if (choice == "Ask around (200G)") {

			//Cheap Option, Doesn't give too many hints but sometimes does
			cost = 200;
			percentage = 10;

		}

		if (choice == "Investigator (400G)") {

			//More expensive, moderate increase in hint chance
			cost = 400;
			percentage = 200;

		}

		if (choice == "Social Life (900G)") {

			//Most expensive, dramatic increase in hint chance
			cost = 900;
			percentage = 520;

		}

		//Roll for the chance of an increase in trends
		float roll = Random.Range(0f, 9f);

		//Affect the chance by how many hints have already been found (more hints, less effect for the money)
		percentage = percentage / (GameC.gc.registry.knownTrends * 20 + 1);

		// A choice that is not a clue keeps percentage at -1, which the roll never reaches, so no
		// hint is given.
		if (roll <= percentage) {
			//Got a hint

			GameC.gc.registry.knownTrends++;

		}

		//Take the money
		GameC.gc.registry.money -= cost;

		// Back still passes through the roll and charge above, but with cost 0 and percentage -1
		// they change nothing.
		if (choice == "Back") {

			SceneManager.LoadScene ("Main");
		}

	}

}

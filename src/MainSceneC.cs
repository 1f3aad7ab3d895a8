/*
 * Hub scene that turns each main-menu choice into a scene load or an overlay menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainSceneC : SceneC {

	public GameObject systemMenu;
	public GameObject closeShopMenu;
	public AudioClip bgm;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}
	
	/// <summary>
	/// Close Shop and System instantiate overlays under the object tagged "Canvas", and those
	/// overlays' choices come back through here: Save, Quit, Back and No, Not Yet call
	/// CloseMenu(0), while Yes, Close Shop loads Ending. Save writes the "Save" slot before closing
	/// the overlay.
	/// </summary>
	public override void ExecuteMenuChoice(string choice) {

		if (choice == "City") {
		
			SceneManager.LoadScene ("City");
		}

		if (choice == "Ingredients") {

			SceneManager.LoadScene ("Ingredients");

		}

		if (choice == "Recipes") {

			SceneManager.LoadScene ("Recipe");

		}

		if (choice == "Sell Potions") {

			SceneManager.LoadScene ("Sales");

		}

		if (choice == "Close Shop") {

			Instantiate (closeShopMenu, GameObject.FindGameObjectWithTag ("Canvas").transform);

		}

		if (choice == "System") {

			Instantiate (systemMenu, GameObject.FindGameObjectWithTag ("Canvas").transform);

		}

		if (choice == "Save") {

			Data.data.PerformSave ("Save");

			InputC.ic.CloseMenu (0);

		}

		if (choice == "To Title") {

			SceneManager.LoadScene ("Title");

		}

		if (choice == "Quit") {

			InputC.ic.CloseMenu (0);

			Application.Quit ();

		}

		if (choice == "Back") {

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Yes, Close Shop") {
		
			SceneManager.LoadScene ("Ending");

		}

		if (choice == "No, Not Yet") {

			InputC.ic.CloseMenu (0);

		}

	}

}

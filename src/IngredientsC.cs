using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IngredientsC : SceneC {

	public AudioClip bgm;

	public ListMenu ingredients;

	//Total Final Cost
	public int totalCost;
	public Text totalCostText;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}
	
	// Update is called once per frame
	void Update () {

		//Calculate total cost

		int toAdd = 0;

		// The first 12 menu options are the ingredient toggles; option 12 is the Accept button.
		for (int i = 0; i < 12; i++) {

			IngredientOption option = ingredients.options [i].GetComponent<IngredientOption> ();

			//Only add cost if selected
			if (option.toggleObject.GetComponent<Toggle> ().isOn) {

				// Each selected ingredient is bought in a batch of five, so the charge is five
				// times its unit cost.
				toAdd += Database.db.ingredients [i].cost * 5;

			}

		}

		totalCost = toAdd;

		totalCostText.text = toAdd + "";

		//Check player has enough money
		if (totalCost > GameC.gc.registry.money) {

			//Not enough, disable 'Accept' button
			ingredients.options [12].GetComponent<Button> ().interactable = false;

		} else {

			ingredients.options [12].GetComponent<Button> ().interactable = true;

		}

	}

	public override void ExecuteMenuChoice(string choice) {

		// totalCost is the value Update worked out last frame from the same toggles.
		if (choice == "Accept and Pay") {

			//Select the ingredients that are toggled
			GameC.gc.registry.ingredients = new List<int> ();

			for (int i = 0; i < 12; i++) {

				IngredientOption option = ingredients.options [i].GetComponent<IngredientOption> ();

				if (option.toggleObject.GetComponent<Toggle> ().isOn) {

					GameC.gc.registry.ingredients.Add (i);

				}

			}

			GameC.gc.registry.money -= totalCost;

			SceneManager.LoadScene ("Main");

		} else if (choice == "Cancel") {
		
			SceneManager.LoadScene ("Main");

		} else {

			//Toggle
			IngredientOption option = ingredients.options [ingredients.index].GetComponent<IngredientOption> ();
			option.toggleObject.GetComponent<Toggle> ().isOn = !option.toggleObject.GetComponent<Toggle> ().isOn;

		}

	}

}

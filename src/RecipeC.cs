/*
 * Recipe editor: the player picks one of five slots, then adds ingredients and attributes through
 * overlay menus spawned under the "Canvas" object. Every edit goes through GetRecipe, which reads
 * registry.recipes at registry.lastRecipeSlot, so whichever slot was chosen last is the one
 * changed. Update locks the attribute list while the recipe has no mana left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RecipeC : SceneC {

	public AudioClip bgm;

	public int recipeSlot;

	public GameObject RecipeBuild;
	public GameObject recipeList;
	public GameObject addIngredientList;
	public GameObject attributeList;
	public GameObject ingredientInfo;

	public Text ingredientInfoText;

	/// <summary>
	/// Holds the attribute overlay once Add Attributes opens it; it stays null until then, which
	/// keeps Update from touching the list.
	/// </summary>
	GameObject attributes;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}
	
	// Update is called once per frame
	void Update () {

		if (attributes != null) {

			// When ManaLeft is zero or below, every option but the last is disabled; the last
			// option is never changed here.
			if (GetRecipe ().ManaLeft () <= 0) {
			
				//Disable all buttons
				for (int i = 0; i < attributes.GetComponent<ListMenu>().options.Count-1; i++) {

					attributes.GetComponent<ListMenu> ().options [i].GetComponent<Selectable> ().interactable = false;

				}
			
			} else {
			
				//Enable all buttons
				for (int i = 0; i < attributes.GetComponent<ListMenu>().options.Count-1; i++) {

					attributes.GetComponent<ListMenu> ().options [i].GetComponent<Selectable> ().interactable = true;

				}
			
			}

		}

	}

	/// <summary>
	/// Several ifs run in turn on the same string. Ingredient choices I-0 to I-11 append their
	/// index only while the list holds 9 or fewer, so a recipe holds at most 10 ingredients and one
	/// ingredient may repeat; attribute choices append their index 0 to 7 only if it is absent, so
	/// each attribute appears at most once.
	/// </summary>
	public override void ExecuteMenuChoice(string choice) {

		if (choice == "Choose Recipe") {

			GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

			GameObject r = Instantiate (recipeList, canvas.transform);
			// Starts the recipe list's cursor on the slot being edited.
			r.GetComponent<ListMenu>().index = GameC.gc.registry.lastRecipeSlot;

		}

		if (choice == "Add Ingredients") {
			
			GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

			Instantiate (addIngredientList, canvas.transform);

			ingredientInfo.SetActive (true);

		}

		if (choice == "Add Attributes") {

			GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

			attributes = Instantiate (attributeList, canvas.transform);

		}

		if (choice == "Clear Attributes") {

			GetRecipe ().attributes = new List<int> ();

		}

		if (choice == "Clear Recipe") {

			// Replaces the slot's object with a fresh d_Recipe, then initialises it through
			// GetRecipe, which now returns the new object.
			GameC.gc.registry.recipes [GameC.gc.registry.lastRecipeSlot] = new d_Recipe ();
			GetRecipe ().Init ();

		}

		if (choice == "Back") {

			ingredientInfo.SetActive (false);

			SceneManager.LoadScene ("Main");

		}

		// Recipe 1 to 5 map to slots 0 to 4.
		if (choice == "Recipe 1") {

			SetRecipe (0);

		}

		if (choice == "Recipe 2") {

			SetRecipe (1);

		}

		if (choice == "Recipe 3") {

			SetRecipe (2);

		}

		if (choice == "Recipe 4") {

			SetRecipe (3);

		}

		if (choice == "Recipe 5") {

			SetRecipe (4);

		}

		if (choice == "Done") {

			// Hides the ingredient info panel that Add Ingredients showed, before closing the
			// overlay.
			ingredientInfo.SetActive (false);

			InputC.ic.CloseMenu (0);

		}

		//Ingredient Options
		if (choice == "I-0" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (0);

		}

		if (choice == "I-1" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (1);

		}

		if (choice == "I-2" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (2);

		}

		if (choice == "I-3" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (3);

		}

		if (choice == "I-4" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (4);

		}

		if (choice == "I-5" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (5);

		}

		if (choice == "I-6" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (6);

		}

		if (choice == "I-7" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (7);

		}

		if (choice == "I-8" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (8);

		}

		if (choice == "I-9" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (9);

		}

		if (choice == "I-10" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (10);

		}

		if (choice == "I-11" && GetRecipe ().ingredients.Count <= 9) {

			GetRecipe ().ingredients.Add (11);

		}

		//Attribute Options
		if (choice == "Poison" && !GetRecipe ().attributes.Contains (0)) {

			GetRecipe ().attributes.Add (0);

		}

		if (choice == "Narcotic" && !GetRecipe ().attributes.Contains(1)) {

			GetRecipe ().attributes.Add (1);

		}

		if (choice == "Aphrodisiac" && !GetRecipe ().attributes.Contains(2)) {

			GetRecipe ().attributes.Add (2);

		}

		if (choice == "Bliss" && !GetRecipe ().attributes.Contains(3)) {

			GetRecipe ().attributes.Add (3);

		}

		if (choice == "Relaxing" && !GetRecipe ().attributes.Contains(4)) {

			GetRecipe ().attributes.Add (4);

		}

		if (choice == "Respiratory" && !GetRecipe ().attributes.Contains(5)) {

			GetRecipe ().attributes.Add (5);

		}

		if (choice == "Clarity" && !GetRecipe ().attributes.Contains(6)) {

			GetRecipe ().attributes.Add (6);

		}

		if (choice == "Cleansing" && !GetRecipe ().attributes.Contains(7)) {

			GetRecipe ().attributes.Add (7);

		}

	}

	//Sets the recipe to be edited
	void SetRecipe(int id){

		GameC.gc.registry.lastRecipeSlot = id;

	}

	public d_Recipe GetRecipe(){

		return GameC.gc.registry.recipes [GameC.gc.registry.lastRecipeSlot];

	}

}

/*
 * Runs a year of potion sales in simulated time. StartSales copies the latest city record into
 * registry.run and starts a countdown; UpdateSale fires UpdateWeek each time timePerWeek runs out,
 * and UpdateWeek rolls into UpdateMonth. After the last month, UpdateMonth settles money, records
 * the year and saves, then hands over to UpdateSaleDisplay for a pause before the panel accepts
 * input.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SalesC : SceneC {

	public AudioClip bgm;
	public AudioClip bgmRun;

	public ListMenu salesMenu;

	public GameObject recipeList;
	public GameObject profitMargin;
	public GameObject sales;

	public float timePerWeek;
	public float finalPause;
	GameObject salesRun;

	public float timer;
	public float finalTimer;
	/// <summary>
	/// saleRunning drives the weekly simulation and saleDisplay the end-of-year pause; the year end
	/// turns the first off and the second on.
	/// </summary>
	bool saleRunning, saleDisplay;

	d_City run;

	// Use this for initialization
	void Start () {

		BGManager.bgm.PlayBGM(bgm, true);

	}
	
	// Update is called once per frame
	void Update () {

		if (saleRunning) {

			UpdateSale ();

		}

		if (saleDisplay) {

			UpdateSaleDisplay();

		}

	}

	void UpdateSale(){
	
		float time = Time.deltaTime;

		if (Input.GetButton ("Confirm") || Input.GetMouseButton(0)) {

			time *= 3.3f;

		}

		if (timer > 0) {

			timer -= time;
			
			// Only one week is processed per frame, and the timer restarts from timePerWeek
			// instead of carrying over the overshoot. Holding input speeds weeks up 3.3 times.
			if (timer <= 0) {
			
				UpdateWeek ();
				timer = timePerWeek;

			} else {

				return;

			}

		}
	
	}

	void UpdateSaleDisplay(){

		if (finalTimer > 0) {

			finalTimer -= Time.deltaTime;

			if (finalTimer <= 0) {

				saleDisplay = false;
				salesRun.GetComponent<mWaitForInput> ().EnableInput ();

				BGManager.bgm.PlayBGM (bgm, true);

			}

		}

	}

	void StartSales(){

		BGManager.bgm.PlayBGM (bgmRun, true);

		GameC.gc.registry.run = new d_City ();
		GameC.gc.registry.run.Init ();

		int last = GameC.gc.registry.history.Count - 1;

		// Needs at least one history entry: the run starts from the latest values with every delta
		// at zero.
		for (int i = 0; i < GameC.gc.registry.history[last].values.Count; i++) {

			GameC.gc.registry.run.values.Add (GameC.gc.registry.history[last].values[i]);

		}

		for (int i = 0; i < GameC.gc.registry.history[last].delta.Count; i++) {

			GameC.gc.registry.run.delta.Add (0);

		}

		timer = timePerWeek;
		saleRunning = true;
	
		GameC.gc.registry.month = 0;
		GameC.gc.registry.week = 0;
	
		GameC.gc.registry.potionsSold = 0;
	
		CalculateSalesRates ();

	}

	void UpdateMonth(){
	
		GameC.gc.registry.month++;

		GameC.gc.registry.week = 0;
	
		// After the last month the date is held at the final month's week 3 and the year is
		// closed.
		if (GameC.gc.registry.month >= Database.db.months.Count) {
		
			GameC.gc.registry.month = Database.db.months.Count-1;
			GameC.gc.registry.week = 3;

			GameC.gc.registry.AddYear ();

			// Example: cost 10, 100 sold, 12 months of 4 weeks and costPerWeek 5 give costs 10*100
			// + 48*5 = 1240; at profitMargin 20 revenue is 10*120/100*100 = 1200, so money falls
			// by 40.
			float costs = (GameC.gc.registry.sellingRecipe ().Cost () * GameC.gc.registry.potionsSold) + (Database.db.months.Count * Database.db.weeks.Count * GameC.gc.registry.costPerWeek);
			float profits = Mathf.Round((GameC.gc.registry.sellingRecipe ().Cost () * (100 + GameC.gc.registry.profitMargin) / 100) * GameC.gc.registry.potionsSold) - costs;

			GameC.gc.registry.money += (int)profits;
			GameC.gc.registry.totalPotionsSold += GameC.gc.registry.potionsSold;

			d_Recipe r = GameC.gc.registry.sellingRecipe ();

			// Each attribute of the sold recipe is credited with the year's potion count, indexed
			// by attribute id.
			for (int i = 0; i < r.attributes.Count; i++) {

				GameC.gc.registry.attributesSold [r.attributes [i]] += GameC.gc.registry.potionsSold;

			}

			finalTimer = finalPause;

			GameC.gc.registry.ingredients = new List<int> ();
		
			saleRunning = false;
			saleDisplay = true;

			//The trends reset every 10 years
			if (GameC.gc.registry.history.Count % 10 == 0) {

				GameC.gc.registry.ResetTrends ();

			}

			d_City city = GameC.gc.registry.run;

			for (int i = 0; i < city.values.Count; i++) {

				// Any city value at zero or below loads the Ending scene.
				if (city.values [i] <= 0) {

					//Loss Condition

					SceneManager.LoadScene ("Ending");

				}

			}

			Data.data.PerformSave ("Save");

		}
	
	}

	void UpdateWeek(){
	
		GameC.gc.registry.week++;

		SimulateWeek ();

		if (GameC.gc.registry.week >= Database.db.weeks.Count) {
		
			UpdateMonth ();
		
		}
	
	}

	void CalculateSalesRates(){

		GameC.gc.registry.trendPopularity = GameC.gc.registry.sellingRecipe ().TrendPopularity ();
		GameC.gc.registry.cityEffects = GameC.gc.registry.sellingRecipe ().CityEffects ();
	
	}


	void SimulateWeek(){

		d_City city = GameC.gc.registry.run;

		float value = city.values [4];

		//Buyers finding the player
		float human = value / 750;

		//Buyers visiting popular mages shop
		float popular = value * GameC.gc.registry.popularity / 1000;

		//Trend popularity
		float trend = value * (GameC.gc.registry.trendPopularity / 200f);

		Debug.Log (human + ", " + popular + ", " + trend);

		value = 0;

		if (human > 0) {
		
			value += human;

		}

		if (popular > 0) {
		
			value += popular;
		}

		if (trend > 0) {
		
			value += trend;
		}

		// Example: value 4 at 1500, popularity 10 and trendPopularity 20 give 2 + 15 + 150 = 167;
		// with values 1 and 3 at 50 each that becomes 167*100/200 = 83.5, floored to 83. Negative
		// terms are left out of the sum.
		value = value * (city.values [1] + city.values [3]) / 200;
		value = Mathf.Floor (value);

		//Buyers put off by the price, no sales this week
		if (Random.Range (0f, 100f) < GameC.gc.registry.profitMargin - GameC.gc.registry.popularity) {

			// The chance of selling nothing is profitMargin minus popularity percent, e.g. 30 - 10
			// = 20%.
			GameC.gc.registry.potionsSold += 0;

		} else {

			GameC.gc.registry.potionsSold += (int)value;

		}

		// Popularity grows by this week's demand over value 4 even when nothing sold; above 10 the
		// growth is divided by 5.
		if (GameC.gc.registry.popularity > 10) {

			GameC.gc.registry.popularity += (value / city.values [4]) / 5;

		} else {

			GameC.gc.registry.popularity += (value / city.values [4]);

		}

		//Changes in city values
		List<int> effects = GameC.gc.registry.sellingRecipe ().CityEffects ();

		// Index 4 is left to the wealth rule below. Every other delta moves one step toward the
		// effect's sign with a chance of |effect| percent, blocked at value 100 going up and 0
		// going down.
		for (int i = 0; i < city.delta.Count-1; i++) {

			if (Random.Range (0f, 100f) <= Mathf.Abs (effects [i])) {

				if (effects [i] > 0 && city.values[i] < 100) {

					city.delta [i]++;

				}

				if (effects [i] < 0 && city.values [i] > 0) {

					city.delta [i]--;

				} 

			}

		}

		//Extra, wealth changes with the other city values and the recipe's wealth effect
		float wealthGrowth = (city.values [0] + city.values [2] + city.values [3]) / 300f * (effects[4] / 100f);
		float wealthChange = city.values [4] * wealthGrowth / 50;

		// A nonzero change smaller than one is raised to plus or minus one, and larger ones are
		// truncated. Example: values 0, 2 and 3 at 60, effect 10 and wealth 1500 give 0.06 growth
		// and 1500*0.06/50 = 1.8, added as 1.
		if (wealthChange < 0 && wealthChange > -1) {

			wealthChange = -1;

		} else if (wealthChange > 0 && wealthChange < 1) {

			wealthChange = 1;

		}

		city.delta [4] += (int)wealthChange;

	}

	public override void ExecuteMenuChoice(string choice) {
		
		if (choice == "Choose Recipe") {

			GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

			Instantiate (recipeList, canvas.transform);

		}

		if (choice == "Profit Margin") {

			GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

			Instantiate (profitMargin, canvas.transform);

		}

		if (choice == "Start Selling") {

			GameObject canvas = GameObject.FindGameObjectWithTag ("Canvas");

			// Kept so UpdateSaleDisplay can re-enable this panel's input when the pause ends.
			salesRun = Instantiate (sales, canvas.transform);

			StartSales ();

		}

		if (choice == "Done") {

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Recipe 1") {

			GameC.gc.registry.recipeToSell = 0;

		}

		if (choice == "Recipe 2") {

			GameC.gc.registry.recipeToSell = 1;

		}

		if (choice == "Recipe 3") {

			GameC.gc.registry.recipeToSell = 2;

		}

		if (choice == "Recipe 4") {

			GameC.gc.registry.recipeToSell = 3;

		}

		if (choice == "Recipe 5") {

			GameC.gc.registry.recipeToSell = 4;

		}

		if (choice == "Back") {

			SceneManager.LoadScene ("Main");

		}

		if (choice == "Cost +5%") {

			// Each margin choice sets profitMargin to that percent and closes the overlay.
			GameC.gc.registry.profitMargin = 5;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Cost +10%") {

			GameC.gc.registry.profitMargin = 10;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Cost +20%") {

			GameC.gc.registry.profitMargin = 20;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Cost +30%") {

			GameC.gc.registry.profitMargin = 30;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Cost +40%") {

			GameC.gc.registry.profitMargin = 40;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Cost +50%") {

			GameC.gc.registry.profitMargin = 50;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Cost +60%") {

			GameC.gc.registry.profitMargin = 60;

			InputC.ic.CloseMenu (0);

		}

		if (choice == "Close Hidden") {

			InputC.ic.CloseMenu (0);

		}

	}

}

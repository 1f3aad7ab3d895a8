/*
 * Live readout of the sales run, refreshed every frame: date, potions sold, costs and profit so
 * far, and the run's five deltas.
 */
using UnityEngine;
using UnityEngine.UI;

public class SalesData : MonoBehaviour {

	public Text month;
	public Text sold;
	public Text costs;
	public Text profits;

	public Text v0;
	public Text v1;
	public Text v2;
	public Text v3;
	public Text v4;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		month.text = Database.db.months [GameC.gc.registry.month] + " / Week " + (GameC.gc.registry.week+1);
		sold.text = GameC.gc.registry.potionsSold + "";

		// Running costs charge every elapsed week: with 4 weeks per month, month 2 week 1 counts
		// 2*4+1 = 9 weeks of costPerWeek on top of the recipe cost of each potion sold.
		float costs = (GameC.gc.registry.sellingRecipe ().Cost () * GameC.gc.registry.potionsSold) + (GameC.gc.registry.month * Database.db.weeks.Count + GameC.gc.registry.week) * GameC.gc.registry.costPerWeek;

		this.costs.text = costs + "G";

		float profits = Mathf.Round (GameC.gc.registry.sellingRecipe ().Cost () * (100 + GameC.gc.registry.profitMargin) / 100 * GameC.gc.registry.potionsSold) - costs;

		this.profits.text = profits + "G";

		// Reads registry.run, so StartSales must have built the run before this panel is shown.
		v0.text = GameC.gc.registry.run.delta [0] + "";
		v1.text = GameC.gc.registry.run.delta [1] + "";
		v2.text = GameC.gc.registry.run.delta [2] + "";
		v3.text = GameC.gc.registry.run.delta [3] + "";
		v4.text = GameC.gc.registry.run.delta [4] + "";

	}

}

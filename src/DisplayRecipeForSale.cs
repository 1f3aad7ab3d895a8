using UnityEngine;

public class DisplayRecipeForSale : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The recipe is shown 1-based, with the margin as a total price. For example, a margin of
		// 25 reads "+125%".
		GetComponent<UnityEngine.UI.Text> ().text = "Recipe #" + (GameC.gc.registry.recipeToSell + 1) + " @ +" + (100.0f + GameC.gc.registry.profitMargin) + "%";
	}
}

using UnityEngine;

public class DisplayIngredientInfo : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Out-of-range indices, negatives included, leave the previously shown text in place.
		if (GameC.gc.registry.ingredientForInfo >= 0 && GameC.gc.registry.ingredientForInfo < Database.db.ingredients.Count) 
		{
			GetComponent<UnityEngine.UI.Text> ().text = Database.db.ingredients [GameC.gc.registry.ingredientForInfo].GetInfo ();
		}
	}
}

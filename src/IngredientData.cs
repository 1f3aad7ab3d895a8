/*
 * Each frame shows the info of the highlighted ingredient; options past index 11 are not
 * ingredients, so their text is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngredientData : MonoBehaviour {
	
	public ListMenu ingredients;
	public Text values;
	
	// Update is called once per frame
	void Update () {

		if (ingredients != null) {

			int index = ingredients.index;

			if (index <= 11) {

				values.text = Database.db.ingredients [index].GetInfo ();

			} else {

				values.text = "";

			}

		}

	}

}

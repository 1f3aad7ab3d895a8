/*
 * Display-only ingredient entry: it shows an ingredient's icon and name and stores its owner and
 * position, with no click or hover handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class IngredientOptionSmall : MonoBehaviour
{
	public GameObject listOwner;
	public int position;
	public GameObject textObject;
	public GameObject iconObject;
	public int iid;

	public void SetOwner(GameObject owner)
	{
		listOwner = owner;
	}
	public void SetPosition(int pos)
	{
		position = pos;
	}
	public void SetIngredient(int id)
	{
		iid = id;
		// iid must be a valid index into both the icon and ingredient lists.
		iconObject.GetComponent<Image> ().sprite = Database.db.ingredientIcons [iid];
		textObject.GetComponent<Text>().text = Database.db.ingredients[iid].name;
	}
}

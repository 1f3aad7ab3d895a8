/*
 * Ingredient list button with a toggle: SetIngredient shows the icon and name and ticks the toggle
 * when the ingredient is in the registry's list, and a click sends the displayed name to the scene
 * controller as the choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class IngredientOption : MonoBehaviour, IPointerEnterHandler
{
	public GameObject listOwner;
	public int position;
	public GameObject textObject;
	public GameObject iconObject;
	public GameObject toggleObject;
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
		iconObject.GetComponent<Image> ().sprite = Database.db.ingredientIcons [iid];
		textObject.GetComponent<Text>().text = Database.db.ingredients[iid].name;
		// The toggle is only ever switched on here; an ingredient not in the list keeps the
		// toggle's current state.
		if (GameC.gc.registry.ingredients.Contains (iid)) 
		{
			toggleObject.GetComponent<Toggle> ().isOn = true;
		}
	}

	void Start()
	{
		gameObject.GetComponent<Button>().onClick.AddListener(ButtonClick);
	}
	void ButtonClick() 
	{
		SceneC.sc.ExecuteMenuChoice(textObject.GetComponent<Text>().text);
	}	

	public void OnPointerEnter(PointerEventData eventData)
	{
		// Hover moves the owning ListMenu's index to this entry.
		listOwner.GetComponent<ListMenu> ().index = position;
	}
}

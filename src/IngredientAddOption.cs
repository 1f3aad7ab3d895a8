/*
 * List button for adding an ingredient: SetIngredient fills the icon and name and builds the
 * choice key, a click sends that key to the scene controller, and hovering or selecting points the
 * ingredient info display at this ingredient.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class IngredientAddOption : MonoBehaviour, IPointerEnterHandler, ISelectHandler
{
	public GameObject listOwner;
	public int position;
	public GameObject textObject;
	public GameObject iconObject;
	public int iid;
	public string key;
	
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
		// Ingredient 7 gives the key "I-7".
		key = "I-" + iid;
	}

	void Start()
	{
		gameObject.GetComponent<Button>().onClick.AddListener(ButtonClick);
	}
	void ButtonClick() 
	{
		SceneC.sc.ExecuteMenuChoice(key);
	}	

	//Get ready to display ingredient information on mouse hover
	public void OnPointerEnter(PointerEventData eventData)
	{
		// Hover also moves the owning ListMenu's index to this entry.
		listOwner.GetComponent<ListMenu> ().index = position;
		GameC.gc.registry.ingredientForInfo = iid;
	}
	//Get ready to display ingredient information on this selection
	public void OnSelect(BaseEventData eventData)
	{
		GameC.gc.registry.ingredientForInfo = iid;
	}
}

/*
 * List entry that shows one potion attribute; the owner list and position are stored for the
 * caller, and only SetAttribute changes what is displayed.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;

public class AttributeOption : MonoBehaviour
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
	public void SetAttribute(int id)
	{
		iid = id;
		textObject.GetComponent<Text>().text = Database.db.potionAttributes[iid];
	}
}

/*
 * A menu option button: a click passes its label text to SceneC.sc.ExecuteMenuChoice, and a
 * pointer hover moves the owning ListMenu's index to this option's position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SimpleOption : MonoBehaviour, IPointerEnterHandler {

    public GameObject listOwner;
    public int position;
    public GameObject textObject;

    public void SetOwner(GameObject owner)
    {
        listOwner = owner;
    }

    public void SetText(string text)
    {
        textObject.GetComponent<Text>().text = text;
    }

    public void SetPosition(int pos)
    {
        position = pos;
    }

    void Start () {
        gameObject.GetComponent<Button>().onClick.AddListener(ButtonClick);
	}
    
    void ButtonClick()
    {
        SceneC.sc.ExecuteMenuChoice(textObject.GetComponent<Text>().text);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // listOwner must carry a ListMenu component and SetOwner must have run, or this fails.
        listOwner.GetComponent<ListMenu>().index = position;
    }
}

/*
 * Base class for menus driven by InputC: subclasses override the input and update hooks, and it
 * stores the input mode flags and a callback object.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{
	GameObject callbackObject;
	public bool canUseMouse = true;
	public bool keyboardMode, mouseMode;
	public AudioClip confirm, cancel;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public virtual bool UpdateMenuInput(bool[] dirUp, bool[] dirDown, bool[] dirIn, int mode)
	{
		return true;
	}

	public virtual void UpdateMenu()
	{
	}

	public virtual void CloseMenu()
	{
		InputC.ic.RemoveMenu (this);
		DestroyImmediate (gameObject);
	}

	public virtual void SetCallBackObject(GameObject given)
	{
		callbackObject = given;
	}

	public virtual GameObject callback()
	{
		return callbackObject;
	}

	// 0 = KEYBOARD; 1 = MOUSE
	public virtual void SetInputMode(int mode)
	{
		// Any value other than 0 or 1 falls back to keyboard mode, and the two flags always end up
		// opposite.
		switch (mode) {
		case 0:
			keyboardMode = true;
			mouseMode = false;
			break;
		case 1:
			keyboardMode = false;
			mouseMode = true;
			break;
		default:
			keyboardMode = true;
			mouseMode = false;
			break;
		}
	}
}

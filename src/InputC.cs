using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the stack of open menus and hands the frame's input to the one on top.
/// </summary>
public class InputC : MonoBehaviour 
{
	public static InputC ic;

	public List<Menu> menus;

	// 0 = KEYBOARD; 1 = MOUSE
	int mode;

	// The order ListMenu reads: next, first, last, previous
	string[] directions = { "Down", "Left", "Right", "Up" };

	// Use this for initialization
	void Awake () 
	{
		ic = this;
		menus = new List<Menu> ();

		// The registry, Data, Database and BGManager sit on this same object and outlive every scene.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Menus destroyed with an unloaded scene drop out
		menus.RemoveAll (menu => menu == null);

		bool[] dirUp = new bool[directions.Length];
		bool[] dirDown = new bool[directions.Length];
		bool[] dirIn = new bool[directions.Length];

		for (int i = 0; i < directions.Length; i++) 
		{
			dirUp [i] = Input.GetButtonUp (directions [i]);
			dirDown [i] = Input.GetButtonDown (directions [i]);
			dirIn [i] = Input.GetButton (directions [i]);

			if (dirDown [i])
				mode = 0;
		}

		foreach (Menu menu in menus.ToArray ()) 
		{
			menu.UpdateMenu ();
		}

		if (menus.Count == 0)
			return;

		Menu top = menus [menus.Count - 1];

		if (top.canUseMouse && (Input.GetAxis ("Mouse X") != 0.0f || Input.GetAxis ("Mouse Y") != 0.0f))
			mode = 1;

		top.SetInputMode (mode);
		top.UpdateMenuInput (dirUp, dirDown, dirIn, mode);

		if (Input.GetButtonDown ("Confirm")) 
		{
			top.gameObject.SendMessage ("OnConfirmDown");
		}
	}

	public void AddMenu(Menu menu)
	{
		menus.Add (menu);
	}

	public void RemoveMenu(Menu menu)
	{
		menus.Remove (menu);
	}

	public bool IsActiveMenu(Menu menu)
	{
		return menus.Count > 0 && menus [menus.Count - 1] == menu;
	}

	// 0 is the top menu, 1 the one below it
	public void CloseMenu(int n)
	{
		menus [menus.Count - 1 - n].CloseMenu ();
	}
}

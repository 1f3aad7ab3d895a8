/*
 * List menu whose entries subclasses build in CreateMenu and which registers with InputC. Only
 * while InputC reports it active are its buttons interactable; keyboard input moves index and
 * selects that button, and option scripts write index on mouse hover.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ListMenu : Menu 
{
	public int index;
	public List<string> Options;
	public GameObject optionObject;
	public List<GameObject> options;

	protected int lastMode;
	protected bool active, firstRun;

	// Use this for initialization
	void Start () 
	{
		options = new List<GameObject> ();

		CreateMenu ();

		InputC.ic.AddMenu (this);
		active = true;

		keyboardMode = true;

		firstRun = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public override void UpdateMenu()
	{
		if (!InputC.ic.IsActiveMenu (this)) 
		{
			if(active)
			{
				foreach(GameObject option in options)
				{
					option.GetComponent<Button>().interactable = false;
				}
				active = false;
			}
		}
		else if(!active)
		{
			active = true;
			foreach(GameObject option in options)
			{
				option.GetComponent<Button>().interactable = true;
				EventSystem.current.SetSelectedGameObject(null);
			}
		}
	}

	public override bool UpdateMenuInput(bool[] dirUp, bool[] dirDown, bool[] dirIn, int mode)
	{
		// The options list must be non-empty here, since the index is wrapped with % and used to
		// read options.
		if (keyboardMode) 
		{
			if (dirDown [0]) 
			{
				// Slot 0 steps forward with wrap, e.g. index 2 of 3 becomes 0; slot 1 jumps to the
				// first entry, slot 2 to the last and slot 3 steps back with wrap.
				index = (index + 1) % options.Count;
			}
			if (dirDown [1]) 
			{
				index = 0;
			}
			if (dirDown [2]) 
			{
				index = options.Count - 1;
			}
			if(dirDown[3])
			{
				index = index - 1;
				if(index < 0)
					index = options.Count - 1;
			}

			// Landing on a disabled entry walks on, forward for slot 0 and backward otherwise,
			// until an enabled one; the anyOption check stops the walk when every entry is
			// disabled.
			if (!options [index].GetComponent<Selectable> ().interactable)
			{
				bool anyOption = false;
				foreach(GameObject option in options)
				{
					if(option.GetComponent<Selectable>().interactable)
						anyOption = true;
				}
				if(anyOption)
				{
					if(dirDown[0])
					{
						while(!options [index].GetComponent<Selectable> ().interactable)
						{
							index = (index + 1) % options.Count;
						}
					}
					else
					{
						while(!options [index].GetComponent<Selectable> ().interactable)
						{
							index = index - 1;
							if(index < 0)
								index = options.Count - 1;
						}
					}
				}
			}

			if (options.Count > index) 
			{
				options [index].GetComponent<Selectable> ().Select();
			}
		}
		else if(lastMode != mode)
		{
			EventSystem.current.SetSelectedGameObject(null);
		}

		// The first input update selects the starting entry even in mouse mode.
		if (firstRun) 
		{
			if (options.Count > index) 
			{
				options [index].GetComponent<Selectable> ().Select();
			}
			firstRun = false;
		}
		lastMode = mode;

		return true;
	}

	public virtual void CreateMenu()
	{

	}

	void OnConfirmDown()
	{
		if (options.Count > index) 
		{
			PointerEventData eventData = new PointerEventData (EventSystem.current);
			// Confirm becomes a synthetic pointer click on the current entry, so the option's
			// normal click handling runs.
			ExecuteEvents.Execute (options [index], eventData, ExecuteEvents.pointerClickHandler);
		}
	}
}

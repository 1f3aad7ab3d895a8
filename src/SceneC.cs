using UnityEngine;

public class SceneC : MonoBehaviour 
{
	public static SceneC sc;

	// Use this for initialization
	void Awake () 
	{
		sc = this;
	}

	/// <summary>
	/// This is empty here. A derived scene controller must override it for option clicks to have
	/// any effect.
	/// </summary>
	public virtual void ExecuteMenuChoice(string choice)
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

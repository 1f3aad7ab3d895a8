/*
 * Fills the city panel every frame from the registry with this year's values, this year's changes
 * and last year's changes, five Text fields for each.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityData : MonoBehaviour {

	public Text v0;
	public Text v1;
	public Text v2;
	public Text v3;
	public Text v4;

	public Text d0;
	public Text d1;
	public Text d2;
	public Text d3;
	public Text d4;

	public Text d20;
	public Text d21;
	public Text d22;
	public Text d23;
	public Text d24;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		d_City city = GameC.gc.registry.ThisYear ();
		d_City cityLast = GameC.gc.registry.LastYear ();

		// Entries 0 to 3 get a percent sign and entry 4 is shown as a bare number, so ThisYear and
		// LastYear must both supply at least five values and deltas.
		v0.text = city.values[0] + "%";
		v1.text = city.values[1] + "%";
		v2.text = city.values[2] + "%";
		v3.text = city.values[3] + "%";
		v4.text = city.values [4] + "";

		d0.text = city.delta[0] + "%";
		d1.text = city.delta[1] + "%";
		d2.text = city.delta[2] + "%";
		d3.text = city.delta[3] + "%";
		d4.text = city.delta [4] + "";

		d20.text = cityLast.delta[0] + "%";
		d21.text = cityLast.delta[1] + "%";
		d22.text = cityLast.delta[2] + "%";
		d23.text = cityLast.delta[3] + "%";
		d24.text = cityLast.delta [4] + "";

	}

}

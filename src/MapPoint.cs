/*
 * Spawns a MidPoint object from a prefab, links it to this object and the Player-tagged object,
 * and shows or hides it as this component is enabled or disabled.
 */
using UnityEngine;

//generates a midpoint between player and map icon
public class MapPoint : MonoBehaviour {

	public GameObject MapPointMidPoint;
	public GameObject MapPointMidPointInstance;
	public GameObject mapController;

	// Use this for initialization
	void Start () {
		// Without a prefab no instance exists, and the other methods then do nothing.
		if (MapPointMidPoint != null) {
			MapPointMidPointInstance = Instantiate (MapPointMidPoint);
			MidPoint midPoint = MapPointMidPointInstance.GetComponent<MidPoint> (); // GetComponent steht hier
			midPoint.Player = GameObject.FindGameObjectWithTag ("Player");
			midPoint.MapPoint = gameObject;
		}
	}

	private void OnDisable(){
		if(MapPointMidPointInstance != null){
			MapPointMidPointInstance.SetActive (false);
		}
		print ("script was removed");
	}

	/// <summary>
	/// On first enable this runs before Start, so the instance is still null here.
	/// </summary>
	private void OnEnable(){
		if(MapPointMidPointInstance != null){
			MapPointMidPointInstance.SetActive (true);
		}
		print ("script was removed");
	}

	void Update(){
		if (MapPointMidPointInstance == null) {
			return;
		}
		MidPoint midPoint = MapPointMidPointInstance.GetComponent<MidPoint> (); // GetComponent steht hier
		// The player is looked up again every frame, so a replaced player object is picked up.
		midPoint.Player = GameObject.FindGameObjectWithTag ("Player");
	}
}

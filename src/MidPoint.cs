using UnityEngine;

//sits at the midpoint between player and map icon; MapPoint sets both
public class MidPoint : MonoBehaviour {

	public GameObject Player;
	public GameObject MapPoint;

	void Update () {
		// Stays where it is while either is missing, as Player is when nothing is tagged Player.
		if (Player == null || MapPoint == null) {
			return;
		}
		transform.position = (Player.transform.position + MapPoint.transform.position) / 2f;
	}
}

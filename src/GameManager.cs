using UnityEngine;

// What the ninjas share.
public class GameManager : MonoBehaviour {
	// a ninja's fall waits until a hit has played out
	public bool getHit;
	// ninjas alive, ninjas killed
	public int ninjaCount;
	public int countN;
}

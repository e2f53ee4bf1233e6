/*
 * Opens and closes paired sliding doors, and tracks a waypoint step, whenever the object carrying
 * this script passes through named trigger volumes. Start seeds the static arrowCounter from the
 * current level number. OnTriggerEnter and OnTriggerExit then dispatch purely on the other
 * collider's GameObject name. A "DoorN" trigger plays the shared door sound if music is on, then
 * crossfades that door's left and right leaves to their open clip on entry and their close clip on
 * exit. A "PointN" trigger overwrites arrowCounter with a fixed step number. The counter is
 * static, so every instance shares it and any code can read it.
 */
using UnityEngine;

public class DoorsOpened : MonoBehaviour 
{
	/// <summary>
	/// Each L/R pair holds the two leaves of one doorway, assigned in the Inspector. Every leaf
	/// needs an Animation component that carries both the open clip and the "-Close" clip named in
	/// the trigger handlers.
	/// </summary>
	public GameObject Door1L, Door1R, Door2L, Door2R, Door3L, Door3R, Door4L, Door4R, Door5L, Door5R, Door6L, Door6R, Door7L, Door7R, Door8L, Door8R, Door9L, Door9R, Door10L,Door10R, Door11L, Door11R, Door12L, Door12R, Door13L, Door13R;
	/// <summary>
	/// Entering the "Door5b" trigger only ever activates this object; nothing here deactivates or
	/// animates it, so once shown it stays shown.
	/// </summary>
	public GameObject Door5b;
	/// <summary>
	/// Holds the step of the last "Point" trigger entered. Start resets it on every scene load, so
	/// a value never carries over from a previous level.
	/// </summary>
	public static int arrowCounter;

	 void Start ()
	{
		// Levels 7 and above begin at step 5, a value no Point trigger assigns (Point4 gives 4 and
		// Point5 gives 6). For example, levelNumber 7 starts at 5, while levelNumber 6 starts at
		// 0.
		if (LevelManager.Instance.levelNumber >= 7) {
			arrowCounter = 5;
		} else {
			arrowCounter = 0;
		}

	}

	void Update () 
	{
	}

	/// <summary>
	/// Unity calls this when this object's collider enters a trigger. The tests are independent ifs
	/// rather than else-if, but the names are all distinct, so at most one branch matches per call.
	/// Triggers must be named exactly "Door1".."Door13", "Door5b" or "Point1".."Point16", or
	/// nothing happens.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.name == "Door1") {
			// The door sound is gated on the global music flag. GameObject.Find searches for an
			// active object named "doorsound" on every call and returns null when none is active,
			// so that object with an AudioSource must be present whenever music is on.
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}

			print ("enter");
			// CrossFade blends from whatever the leaf is currently playing toward the named clip
			// instead of cutting to it, so re-entering while a door is closing turns it smoothly
			// back toward open. The clip strings are not uniformly formatted across doors, so each
			// must match the clip name exactly as stored on that leaf.
			Door1L.GetComponent<Animation> ().CrossFade ("door01-L");
			Door1R.GetComponent<Animation> ().CrossFade ("door-1-R");

		}
		if (other.name == "Door2") {
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			print ("enter");
			Door2L.GetComponent<Animation> ().CrossFade ("door02-L");
			Door2R.GetComponent<Animation> ().CrossFade ("door-2-R");
		}
		if (other.name == "Door3") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door3L.GetComponent<Animation> ().CrossFade ("door03-L");
			Door3R.GetComponent<Animation> ().CrossFade ("door03-R");
		}
		if (other.name == "Door4") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door4L.GetComponent<Animation> ().CrossFade ("door04-L");
			Door4R.GetComponent<Animation> ().CrossFade ("door04-R");
		}
		if (other.name == "Door5") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door5L.GetComponent<Animation> ().CrossFade ("door05-L");
			Door5R.GetComponent<Animation> ().CrossFade ("door05-R");
		}
		if (other.name == "Door5b") {
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			// This trigger shows a separate object rather than animating leaves, and it has no
			// matching exit branch.
			Door5b.SetActive (true);
		}
		if (other.name == "Door6") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door6L.GetComponent<Animation> ().CrossFade ("door06-L");
			Door6R.GetComponent<Animation> ().CrossFade ("door06-R");
		}
		if (other.name == "Door7") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door7L.GetComponent<Animation> ().CrossFade ("door07-L");
			Door7R.GetComponent<Animation> ().CrossFade ("door07-R");
		}
		if (other.name == "Door8") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door8L.GetComponent<Animation> ().CrossFade ("door08-R");
			Door8R.GetComponent<Animation> ().CrossFade ("door08-L");	
		}
		if (other.name == "Door9") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door9L.GetComponent<Animation> ().CrossFade ("door09-L");
			Door9R.GetComponent<Animation> ().CrossFade ("door09-R");
		}
		if (other.name == "Door10") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door10L.GetComponent<Animation> ().CrossFade("door10-L");
			Door10R.GetComponent<Animation> ().CrossFade("door10-R");
		}
		if (other.name == "Door11") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door11L.GetComponent<Animation> ().CrossFade ("door11-L");
			Door11R.GetComponent<Animation> ().CrossFade ("door11-R");
		}
		if (other.name == "Door12") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door12L.GetComponent<Animation> ().CrossFade ("door12-L");
			Door12R.GetComponent<Animation> ().CrossFade ("door12-R");
		}
		if (other.name == "Door13") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door13L.GetComponent<Animation> ().CrossFade ("door13-L");
			Door13R.GetComponent<Animation> ().CrossFade ("door13-R");
		}

		// Each Point simply overwrites the counter, so the last trigger entered wins. Re-entering
		// an earlier point moves the step back down, for example from 9 back to 2.
		if (other.name == "Point1") {
			arrowCounter = 1;
		}
		if (other.name == "Point2") {
			arrowCounter = 2;
		}
		if (other.name == "Point3") {
			arrowCounter = 3;
		}
		if (other.name == "Point4") {
			arrowCounter = 4;
		}
		// From here on the step is the point number plus one: Point5 gives 6 and Point16 gives 17.
		// This leaves 5 free as the starting value Start gives levels 7 and up.
		if (other.name == "Point5") {
			arrowCounter = 6;
		}
		if (other.name == "Point6") {
			arrowCounter = 7;
		}
		if (other.name == "Point7") {
			arrowCounter = 8;
		}
		if (other.name == "Point8") {
			arrowCounter = 9;
		}
		if (other.name == "Point9") {
			arrowCounter = 10;
		}
		if (other.name == "Point10") {
			arrowCounter = 11;
		}
		if (other.name == "Point11") {
			arrowCounter = 12;
		}
		if (other.name == "Point12") {
			arrowCounter = 13;
		}
		if (other.name == "Point13") {
			arrowCounter = 14;
		}
		if (other.name == "Point14") {
			arrowCounter = 15;
		}
		if (other.name == "Point15") {
			arrowCounter = 16;
		}
		if (other.name == "Point16") {
			arrowCounter = 17;
		}
	}

	/// <summary>
	/// This mirrors OnTriggerEnter for door triggers only, crossfading both leaves to their
	/// "-Close" clips and playing the same sound. Points and "Door5b" have no exit branch, so
	/// leaving them changes neither arrowCounter nor Door5b.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.name == "Door1") {
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}	
			print ("exit");
			Door1L.GetComponent<Animation> ().CrossFade ("door-01-L-Close");
			Door1R.GetComponent<Animation> ().CrossFade ("door-01-R-Close");
		}
		if (other.name == "Door2") {
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}	
			print ("exit");
			Door2L.GetComponent<Animation> ().CrossFade ("door-02-L-Close");
			Door2R.GetComponent<Animation> ().CrossFade ("door-02-R-Close");
		}
		if (other.name == "Door3") {
			print ("exit");
			Door3L.GetComponent<Animation> ().CrossFade ("door03-L-Close");
			Door3R.GetComponent<Animation> ().CrossFade ("door03-R-Close");
			// Here the sound is started after the two crossfades instead of before. Both only
			// begin during this call, so the order makes no audible difference.
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
		}
		if (other.name == "Door4") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door4L.GetComponent<Animation> ().CrossFade ("door04-L-Close");
			Door4R.GetComponent<Animation> ().CrossFade ("door04-R-Close");
		}
		if (other.name == "Door5") {
			print ("enter");
			Door5L.GetComponent<Animation> ().CrossFade ("door05-L-Close");
			Door5R.GetComponent<Animation> ().CrossFade ("door05-R-Close");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
		}
		if (other.name == "Door6") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door6L.GetComponent<Animation> ().CrossFade ("door06-L-Close");
			Door6R.GetComponent<Animation> ().CrossFade ("door06-R-Close");
		}
		if (other.name == "Door7") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door7L.GetComponent<Animation> ().CrossFade ("door07-L-Close");
			Door7R.GetComponent<Animation> ().CrossFade ("door07-R-Close");
		}
		if (other.name == "Door8") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door8L.GetComponent<Animation> ().CrossFade ("door08-R-Close");
			Door8R.GetComponent<Animation> ().CrossFade ("door08-L-Close");
		}
		if (other.name == "Door9") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door9L.GetComponent<Animation> ().CrossFade ("door09-L-Close");
			Door9R.GetComponent<Animation> ().CrossFade ("door09-R-Close");
		}
		if (other.name == "Door10") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door10L.GetComponent<Animation> ().CrossFade("door10-L-Close");
			Door10R.GetComponent<Animation> ().CrossFade("door10-R-Close");
		}
		if (other.name == "Door11") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door11L.GetComponent<Animation> ().CrossFade ("door11-L-Close");
			Door11R.GetComponent<Animation> ().CrossFade ("door11-R-Close");
		}
		if (other.name == "Door12") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door12L.GetComponent<Animation> ().CrossFade ("door12-L-Close");
			Door12R.GetComponent<Animation> ().CrossFade ("door12-R-Close");
		}
		if (other.name == "Door13") {
			print ("enter");
			if (GameManager.Instance.isMusic) {
				GameObject.Find ("doorsound").GetComponent<AudioSource> ().Play ();
			}
			Door13L.GetComponent<Animation> ().CrossFade ("door13-L-Close");
			Door13R.GetComponent<Animation> ().CrossFade ("door13-R-Close");
		}
	}
}

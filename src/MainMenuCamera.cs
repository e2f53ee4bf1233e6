/*
 * Each frame, moves and turns this transform toward target, covering a deltaTime × speed fraction
 * of the remaining gap. MMenu swaps target to glide the view between positions.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour 
{
    public Transform target;
    Quaternion targetlook;
	public float distance  ;
    Vector3 destination;
    Vector3 projection;
    public float speed = 1;
   
	void Start () {
	}

    void Update()
    {
		// Because the fraction applies to whatever gap remains, the motion slows as it nears the
		// target. At 60 fps with speed 1, each frame closes about 1/60 of the gap. target must be
		// assigned, or the first Update throws.
		transform.position = Vector3.Lerp (transform.position, target.position, Time.deltaTime * speed);
		transform.rotation = Quaternion.Lerp (transform.rotation, target.rotation, Time.deltaTime * speed);
    }
}

/*
 * Awake publishes the latest instance, whose AudioSource playMusic and stopMusic start and stop.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public static SoundManager Instance;

	void Awake () 
	{
		Instance = this;
	}

	public void playMusic ()
	{
		GetComponent<AudioSource> ().Play ();
	}

	public void stopMusic ()
	{
		GetComponent<AudioSource> ().Stop ();
	}
}

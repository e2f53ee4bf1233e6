/*
 * Holds two static counters, which Start resets to zero each time a scene with this component
 * loads.
 */
using UnityEngine;

public class EnemiesCount : MonoBehaviour 
{
	static public int EnemiesCounter = 0;

	public static int headShotCounter;

	void Start () 
	{
		EnemiesCounter = 0;
		headShotCounter = 0;
	}

	void Update () 
	{
	
	}
}

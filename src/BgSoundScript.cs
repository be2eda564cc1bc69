using UnityEngine;

/// <summary>
/// Background music holder; DontDestroyOnLoad keeps this object, and so its sound, alive across
/// scene loads.
/// </summary>
public class BgSoundScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}

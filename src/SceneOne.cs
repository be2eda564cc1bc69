/*
 * Drives a menu where two faces pulse in scale and the handlers play the sb1 click sound, record
 * the chosen face in GameManager.Instance.charName before moving to the next build index, go back,
 * restart Scene1, slide the settings buttons in or toggle global audio pause.
 */
using UnityEngine;

public class SceneOne : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Ping-pong looping makes each face grow to 1.1 and shrink back forever; face2 uses half
		// the time of face1, so it pulses twice as fast.
		iTween.ScaleTo(GameObject.Find("face1"),iTween.Hash("x",1.1f,"y",1.1f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("face2"),iTween.Hash("x",1.1f,"y",1.1f,"time",.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is polled with GetKeyDown, so one press requests the previous build index once.
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	void setting()
	{
		GameObject.Find("sb1").GetComponent<AudioSource>().Play();
		// Staggered durations of 0.3 and 0.5 seconds make home arrive before restart.
		iTween.MoveTo(GameObject.Find("home"),new Vector2(-2.49f,1.83f),.3f);
		iTween.MoveTo(GameObject.Find("restart"),new Vector2(-2.49f,0.66f),.5f);
	}
	void home()
	{
		GameObject.Find("sb1").GetComponent<AudioSource>().Play();
		Application.LoadLevel(Application.loadedLevel-1);
		AdsHandler.Instance.ShowIntestitial();
	}
	void restart()
	{
		// The sound only starts when not already playing, so a quick second tap does not restart
		// the clip.
		if(!GameObject.Find("sb1").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("sb1").GetComponent<AudioSource>().Play();
		}
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene1");
		AdsHandler.Instance.ShowIntestitial();
	}
	void sound()
	{
		// AudioListener.pause is static, so the toggle mutes or resumes all audio and stays in
		// effect after later scene loads.
		AudioListener.pause=!AudioListener.pause;
	}
	void face1()
	{
		if(!GameObject.Find("sb1").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("sb1").GetComponent<AudioSource>().Play();
		}
		// The later scenes read charName in Start to choose the character sprite.
		GameManager.Instance.charName="face1";
		Application.LoadLevel(Application.loadedLevel+1);
		AdsHandler.Instance.ShowIntestitial();
	}
	void face2()
	{
		if(!GameObject.Find("sb1").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("sb1").GetComponent<AudioSource>().Play();
		}
		GameManager.Instance.charName="face2";
		Application.LoadLevel(Application.loadedLevel+1);
		AdsHandler.Instance.ShowIntestitial();
	}
}

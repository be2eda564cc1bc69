/*
 * Runs a shower-and-towel stage. Update polls water1's alpha, moving the shower away and enabling
 * the towel collider once the alpha reaches 1. When the towel is enabled and the alpha is back to
 * 0, it slides next in and the towel out. Start chooses the character sprite from
 * GameManager.Instance.charName.
 */
using UnityEngine;
using DG.Tweening;
using DG;

public class SceneTwo : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(GameManager.Instance.charName=="face1")
		{
			GameObject.Find("char").GetComponent<tk2dSprite>().SetSprite("character-1-0");
		}
		if(GameManager.Instance.charName=="face2")
		{
			GameObject.Find("char").GetComponent<tk2dSprite>().SetSprite("character-2-0");
			GameObject.Find("char").transform.localScale=new Vector2(1f,0.85f);
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("water1").GetComponent<tk2dSprite>().color.a >= 1)
		{
			GameObject.Find("shower").transform.DOMove(new Vector2(-10,0),2).SetEase(Ease.Linear);
			GameObject.Find("towel").GetComponent<BoxCollider>().enabled=true;
		}
		// The towel collider is only enabled after water1 reached full alpha, so an alpha of 0
		// here means the water was wiped off.
		if(GameObject.Find("towel").GetComponent<BoxCollider>().enabled)
		{
			if(GameObject.Find("water1").GetComponent<tk2dSprite>().color.a <=0 )
			{
				print("Next");
				GameObject.Find("next").transform.DOMove(new Vector2(2.3f,3f),2).SetEase(Ease.Linear);
				GameObject.Find("towel").transform.DOMove(new Vector2(-10,0),2).SetEase(Ease.Linear);
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	/// <summary>
	/// Advances without showing an interstitial, unlike the next handlers of the other stages.
	/// </summary>
	void next()
	{
		Application.LoadLevel(Application.loadedLevel+1);
	}
	/// <summary>
	/// Durations of 0.3, 0.5 and 0.8 seconds make home, restart and sound arrive one after another.
	/// </summary>
	void setting()
	{
		iTween.MoveTo(GameObject.Find("home"),new Vector2(-2.49f,1.83f),.3f);
		iTween.MoveTo(GameObject.Find("restart"),new Vector2(-2.49f,0.66f),.5f);
		iTween.MoveTo(GameObject.Find("sound"),new Vector2(-2.49f,-0.54f),.8f);
	}
	void home()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
	}
	void restart()
	{
		// Reloads by name, recreating the scene and its collider states.
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene2");
	}
	void sound()
	{
		AudioListener.pause=!AudioListener.pause;
	}
}   

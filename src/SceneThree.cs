/*
 * Runs a staged care sequence by polling sprite alpha every frame. Once mask1 is fully opaque, the
 * brush leaves and the shower collider is enabled. Once water1 is fully opaque, the shower leaves
 * and the towel collider is enabled. When water1 has faded back to zero, the fruits, towel and
 * cream tween. The four fruit handlers each clone a template object, jump it to a target picked by
 * the stored character, and count drops; after two drops the next button is placed on screen.
 */
using UnityEngine;
using DG.Tweening;
using DG;

public class SceneThree : MonoBehaviour 
{
	/// <summary>
	/// Incremented by every fruit handler and never reset within the scene. Reloading the scene
	/// recreates the component and starts it at zero again.
	/// </summary>
	int drops=0;
	/// <summary>
	/// Two x targets a dropped fruit can land on for face1 and for face2.
	/// </summary>
	float[] face1Targets=new float[]{-0.63f,1.72f};
	/// <summary>
	/// Face2 drops also land lower, at y -0.5 instead of 0.
	/// </summary>
	float[] face2Targets=new float[]{-0.9f,1.38f};

	/// <summary>
	/// If charName matches neither face, char keeps its scene sprite. Face2 also squashes height to
	/// 0.85 and moves mask to match.
	/// </summary>
	void Start () 
	{
		if(GameManager.Instance.charName=="face1")
		{
		GameObject.Find("char").GetComponent<tk2dSprite>().SetSprite("character-1-0");
		}
		if(GameManager.Instance.charName=="face2")
		{
			GameObject.Find("char").GetComponent<tk2dSprite>().SetSprite("character-2-0");
		GameObject.Find("char").transform.localScale=new Vector2(1f,0.85f);
			GameObject.Find("mask").transform.localPosition=new Vector2(-0.3f,-4.88f);
		}
	}
	void next()
	{
		Application.LoadLevel(Application.loadedLevel+1);
		AdsHandler.Instance.ShowIntestitial();
	}
	/// <summary>
	/// The stages chain through colliders: the towel check only runs after the shower stage enabled
	/// it, which required water1 alpha to reach 1. Its alpha of 0 therefore means the water was
	/// wiped off, not that it was never applied.
	/// </summary>
	void Update () 
	{
		if(drops>=2)
		{
			GameObject.Find("next").transform.position=new Vector2(2f,3f);
		}
		if(GameObject.Find("mask1").GetComponent<tk2dSprite>().color.a >= 1 )
		{
			GameObject.Find("brush").transform.DOMove(new Vector2(-10,0),2).SetEase(Ease.Linear);
			GameObject.Find("shower").GetComponent<BoxCollider>().enabled=true;
		}

		if(GameObject.Find("shower").GetComponent<BoxCollider>().enabled)
		{
			if(GameObject.Find("water1").GetComponent<tk2dSprite>().color.a >= 1)
			{
				print ("Next");
				GameObject.Find("towel").GetComponent<BoxCollider>().enabled=true;
				GameObject.Find("shower").transform.DOMove(new Vector2(-10,0),2).SetEase(Ease.Linear);
			}
		}
		if(GameObject.Find("towel").GetComponent<BoxCollider>().enabled)
		{
			if(GameObject.Find("water1").GetComponent<tk2dSprite>().color.a <=0 )
			{
				print("Next");
				GameObject.Find("fruits").transform.DOMove(new Vector2(0,-4.12f),2).SetEase(Ease.Linear);
				GameObject.Find("towel").transform.DOMove(new Vector2(-10,0),2).SetEase(Ease.Linear);
				GameObject.Find("cream").transform.DOMove(new Vector2(-10,0),1).SetEase(Ease.Linear);
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
	/// <summary>
	/// Random.Range with integer bounds (0,2) excludes the max, giving index 0 or 1. For face1 the
	/// clone jumps from (-6,0) to x -0.63 or 1.72 in one 2-unit-high jump lasting 1 second. With no
	/// matching charName the clone stays at (-6,0), but drops still counts it.
	/// </summary>
	void pinapple()
	{
		drops+=1;

		GameObject obj=Instantiate(GameObject.Find("p"),new Vector2(-6,0),Quaternion.identity);

		if(GameManager.Instance.charName=="face1")
		{
			obj.transform.DOJump(new Vector2(face1Targets[Random.Range(0,2)],0),2f,1,1f,false);
		}
		if(GameManager.Instance.charName=="face2")
		{
			obj.transform.DOJump(new Vector2(face2Targets[Random.Range(0,2)],-0.5f),2f,1,1f,false);
		}
	}
	/// <summary>
	/// Same as pinapple, cloning the w template.
	/// </summary>
	void water()
	{
		drops+=1;

		GameObject obj=Instantiate(GameObject.Find("w"),new Vector2(-6,0),Quaternion.identity);

		if(GameManager.Instance.charName=="face1")
		{
			obj.transform.DOJump(new Vector2(face1Targets[Random.Range(0,2)],0),2f,1,1f,false);
		}
		if(GameManager.Instance.charName=="face2")
		{
			obj.transform.DOJump(new Vector2(face2Targets[Random.Range(0,2)],-0.5f),2f,1,1f,false);
		}
	}
	/// <summary>
	/// Same as pinapple, cloning the a template.
	/// </summary>
	void avocoda()
	{
		drops+=1;

		GameObject obj=Instantiate(GameObject.Find("a"),new Vector2(-6,0),Quaternion.identity);

		if(GameManager.Instance.charName=="face1")
		{
			obj.transform.DOJump(new Vector2(face1Targets[Random.Range(0,2)],0),2f,1,1f,false);
		}
		if(GameManager.Instance.charName=="face2")
		{
			obj.transform.DOJump(new Vector2(face2Targets[Random.Range(0,2)],-0.5f),2f,1,1f,false);
		}
	}
	/// <summary>
	/// Same as pinapple, cloning the l template.
	/// </summary>
	void lemon()
	{
		drops+=1;

		GameObject obj=Instantiate(GameObject.Find("l"),new Vector2(-6,0),Quaternion.identity);

		if(GameManager.Instance.charName=="face1")
		{
			obj.transform.DOJump(new Vector2(face1Targets[Random.Range(0,2)],0),2f,1,1f,false);
		}
		if(GameManager.Instance.charName=="face2")
		{
			obj.transform.DOJump(new Vector2(face2Targets[Random.Range(0,2)],-0.5f),2f,1,1f,false);
		}
	}
	/// <summary>
	/// All three buttons move to x -2.49, and durations of 0.3, 0.5 and 0.8 seconds make them
	/// arrive top to bottom one after another.
	/// </summary>
	void setting()
	{
		iTween.MoveTo(GameObject.Find("home"),new Vector2(-2.49f,1.83f),.3f);
		iTween.MoveTo(GameObject.Find("restart"),new Vector2(-2.49f,0.66f),.5f);
		iTween.MoveTo(GameObject.Find("sound"),new Vector2(-2.49f,-0.54f),.8f);
	}
	/// <summary>
	/// Unlike the first menu scene, this plays no click sound and shows no interstitial.
	/// </summary>
	void home()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
	}
	void restart()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene3");
	}
	void sound()
	{
		AudioListener.pause=!AudioListener.pause;
	}
}

/*
 * Runs a spot-treatment scene. manager starts a coroutine that takes Drag2 off inj, moves inj
 * across points p1 to p4 while each shrinks to zero, then sends inj away and brings plaster in.
 * The four plaster handlers each clone a template, jump it to a target and lock all plaster
 * colliders for two seconds. Update places the next button once flag1, flag2 and flag3 are all
 * true.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG;

public class SceneThree1 : MonoBehaviour 
{
	/// <summary>
	/// The three flags start false and this class only reads them; all must be true for next to
	/// appear.
	/// </summary>
	public bool flag1;
	public bool flag2;
	public bool flag3;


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
		}
	
	}
	
	void Update () 
	{
		if(flag1 && flag2 && flag3)
		{ 
			print ("--");
			GameObject.Find("next").transform.position=new Vector2(2f,3f);
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}

	/// <summary>
	/// Each call starts a separate treatSpots coroutine.
	/// </summary>
	public void manager()
	{

		StartCoroutine(treatSpots());
	}
	/// <summary>
	/// Each step lasts 1 second of movement plus a 2-second shrink inside a 2-second wait. So p1
	/// starts at 0 s, p2 at 2 s, p3 at 4 s and p4 at 6 s, and at 8 s inj leaves while plaster
	/// enters.
	/// </summary>
	IEnumerator treatSpots()
	{
		Destroy(GameObject.Find("inj").GetComponent<Drag2>());
		
		iTween.MoveTo(GameObject.Find("inj"),GameObject.Find("p1").transform.position,1f);

		GameObject.Find("p1").transform.DOScale(new Vector2(0,0),2f);

		yield return new WaitForSeconds(2);

		iTween.MoveTo(GameObject.Find("inj"),GameObject.Find("p2").transform.position,1f);
		GameObject.Find("p2").transform.DOScale(new Vector2(0,0),2f);

		yield return new WaitForSeconds(2);

		iTween.MoveTo(GameObject.Find("inj"),GameObject.Find("p3").transform.position,1f);
		GameObject.Find("p3").transform.DOScale(new Vector2(0,0),2f);
		
		yield return new WaitForSeconds(2);

		iTween.MoveTo(GameObject.Find("inj"),GameObject.Find("p4").transform.position,1f);
		GameObject.Find("p4").transform.DOScale(new Vector2(0,0),2f);
		
		yield return new WaitForSeconds(2);

		GameObject.Find("inj").transform.DOMove(new Vector2(-10f,0),1f);
		GameObject.Find("plaster").transform.DOMove(new Vector2(0,-4f),1f);

	}
	/// <summary>
	/// Disables all four plaster colliders for two seconds, longer than the 1-second jump, so no
	/// other plaster can be tapped mid-flight.
	/// </summary>
	IEnumerator lockButtons()
	{
		
		GameObject.Find("pl1").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("pl2").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("pl3").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("pl4").GetComponent<BoxCollider>().enabled=false;
		


		yield return new WaitForSeconds(2);

		GameObject.Find("pl1").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("pl2").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("pl3").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("pl4").GetComponent<BoxCollider>().enabled=true;
	}

	/// <summary>
	/// Clones ppl1 at pl1's position and jumps it to i1 in one 1-unit jump over 1 second, then
	/// locks the buttons.
	/// </summary>
	void pl1()
	{
		GameObject obj=Instantiate(GameObject.Find("ppl1"),GameObject.Find("pl1").transform.position,Quaternion.identity);
		
		obj.transform.DOJump(GameObject.Find("i1").transform.position,1f,1,1f,false);
		
		StartCoroutine(lockButtons());

	}
	/// <summary>
	/// Same pattern, using ppl2, pl2 and i2.
	/// </summary>
	void pl2()
	{
		GameObject obj=Instantiate(GameObject.Find("ppl2"),GameObject.Find("pl2").transform.position,Quaternion.identity);
		
		obj.transform.DOJump(GameObject.Find("i2").transform.position,1f,1,1f,false);
		
		StartCoroutine(lockButtons());

	}
	/// <summary>
	/// Same pattern, using ppl3, pl3 and i3.
	/// </summary>
	void pl3()
	{
		GameObject obj=Instantiate(GameObject.Find("ppl3"),GameObject.Find("pl3").transform.position,Quaternion.identity);
		
		obj.transform.DOJump(GameObject.Find("i3").transform.position,1f,1,1f,false);
		
		StartCoroutine(lockButtons());

	}
	/// <summary>
	/// Clones ppl4 at pl4 and jumps it to i1's position, then locks the buttons.
	/// </summary>
	void pl4()
	{
		GameObject obj=Instantiate(GameObject.Find("ppl4"),GameObject.Find("pl4").transform.position,Quaternion.identity);

		obj.transform.DOJump(GameObject.Find("i1").transform.position,1f,1,1f,false);

		StartCoroutine(lockButtons());
		
	}

	void next()	{
		Application.LoadLevel(Application.loadedLevel+1);
		
		AdsHandler.Instance.ShowIntestitial();
	}
}

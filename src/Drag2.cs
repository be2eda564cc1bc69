using UnityEngine;

/// <summary>
/// The injection follows the pointer while dragged; letting go starts the scene's scripted treatment.
/// </summary>
public class Drag2 : MonoBehaviour 
{
	void OnMouseDrag()
	{
		transform.position=Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	void OnMouseUp()
	{
		FindObjectOfType<SceneThree1>().manager();
	}
}

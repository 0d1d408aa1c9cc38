/*
 * When the named button is pressed, flips the active state of every object in the list.
 */
using UnityEngine;

public class ToggleKey : MonoBehaviour
{
	public string buttonID;
	public GameObject[] toggleList = new GameObject[]{};

	public void Update()
	{
		if( Input.GetButtonDown(buttonID) )
		{
			foreach( GameObject obj in toggleList )
			{
				obj.SetActive(!obj.activeSelf);
			}
		}
	}
}

/*
 * Button handler that loads the scene named "test1" to start play.
 */
using UnityEngine;

public class NewGame : MonoBehaviour 
{
	public void OnClick()
	{
		Application.LoadLevel("test1");
	}
}

/*
 * Button handler that shows the title screen and hides the credits screen.
 */
using UnityEngine;

public class ReturnToMenu : MonoBehaviour 
{
	public GameObject titleScreen;
	public GameObject creditsScreen;
	public void OnClick()
	{
		titleScreen.SetActive(true);
		creditsScreen.SetActive(false);
	}
}

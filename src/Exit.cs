using UnityEngine;

public class Exit : MonoBehaviour {

  //This on click will exit the game
  public void OnClick() {
    Debug.Log("Quit");
    // Quit is ignored in the editor, so the log confirms clicks.
    Application.Quit();
  }
}

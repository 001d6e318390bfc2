using UnityEngine;

public class BackToMenu : MonoBehaviour {

  //Onclick function changes the current scene to the titlescene
  public void OnClick() {
    // The scene named here must be listed in the build settings.
    Application.LoadLevel("titles");
  }
}

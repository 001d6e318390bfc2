using UnityEngine;

public class Credits : MonoBehaviour {
  public GameObject titleScreen, creditsScreen;
  //This on click will call the two buttons to switch between the two scenes
  public void OnClick() {
    // Both screens must be assigned in the inspector, or this throws.
    titleScreen.SetActive(false);
    creditsScreen.SetActive(true);
  }
}

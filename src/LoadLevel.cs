using UnityEngine;

public class LoadLevel : MonoBehaviour {
  public string SceneName; //This is the string that must be filled in within the editor for each instance of LoadLevel

  //When the player overlaps the redbox in the scene
  public void OnTriggerEnter2D(Collider2D collider) {
    if (collider.tag == "Player") {
      // The static hide flag outlives the scene load until ShowHint runs.
      Hint.HideHint();
      Application.LoadLevel(SceneName); //Loads whatever the SceneName is set to
    }
  }
}

using UnityEngine;

public class MenuPan : MonoBehaviour {
  public Vector3 targetPosition = new Vector3(10f,0,-10);

  void Start () {}

  void FixedUpdate () {

    //sets position to move slowly to the right forever
    transform.position = new Vector3(transform.position.x+.005f,0,-10);
  }
}

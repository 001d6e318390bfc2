using UnityEngine;

public class HologramFlicker : MonoBehaviour {

  public float level;

  void FixedUpdate() {
    // Offset starts from the origin each step, so jitter never drifts; the radius is level/100.
    transform.localPosition = Vector3.zero + Random.insideUnitSphere * (level * 0.01f); //Creates a subtle flickering effect for the hologram cameras
  }
}

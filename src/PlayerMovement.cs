/*
 * Moves the object along x each frame by the Horizontal axis times speed.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public float speed = 5f;

	void Update()
	{
		transform.position += new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0f, 0f);
	}
}

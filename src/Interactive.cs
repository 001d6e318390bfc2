/*
 * The calls the example and tests use to act on an object, with or without a user.
 */
using UnityEngine;

public interface Interactive
{
	void Interact();
	void Interact(GameObject gameObject);
}

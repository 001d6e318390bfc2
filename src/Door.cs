/*
 * Opens or closes a door through the Switchable calls: opening disables the blocking collider,
 * tints the child light green and plays the opening animation, and closing reverses each of these.
 */
using UnityEngine;

public class Door : MonoBehaviour, Switchable
{
	public bool open;
	
	private Animator animator;
	private BoxCollider2D collider;
	private Light light;
	
	public AudioClip doorOpen;

	public void Start()
	{
		animator = gameObject.GetComponent<Animator>();
		collider = gameObject.GetComponent<BoxCollider2D>();
		light = gameObject.GetComponentInChildren<Light>();
		// The open flag set in the inspector takes effect here, after the components are fetched,
		// because SwitchOn uses them.
		if(open)
			SwitchOn();
	}
	
	public void SwitchToggle()
	{
		if(!open)
			SwitchOn();
		else
			SwitchOff();
	}
	
	public void SwitchOn()
	{
		open = true;
		collider.enabled = false;
		light.color = new Color(0f, 0.8f, 0f, 1f);
		animator.Play("OpeningDoor");
		AudioSource.PlayClipAtPoint(doorOpen, transform.position);
	}

	public void SwitchOff()
	{
		open = false;
		collider.enabled = true;
		light.color = new Color(0.8f, 0f, 0f, 1f);
		animator.Play("ClosingDoor");
		AudioSource.PlayClipAtPoint(doorOpen, transform.position);
	}
}

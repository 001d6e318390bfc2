/*
 * Wall switch that, while enabled and used, toggles every Switchable on its doors list; because it
 * is itself Switchable, another switch can power it on or off.
 */
using UnityEngine;

public class DoorSwitch : MonoBehaviour, Interactive, Switchable 
{
	public GameObject[] doors;
	public bool enabled;
	
	public AudioClip switchOn;
	public AudioClip switchOff;
	
	private Animator animator;

	public bool humanOnly = true;


	// Use this for initialization
	void Start () 
	{
		animator = GetComponentInChildren<Animator>();
		if(enabled)
			animator.SetTrigger("SwitchOn");
	}
	
	public void Interact()
	{
		if(enabled)
		{
			animator.SetTrigger("Activate");

			foreach(GameObject doorObj in doors)
			{
				// Each entry in doors must carry a Switchable component, such as a Door or
				// PoweredLight.
				Switchable door = doorObj.GetComponent(typeof(Switchable)) as Switchable;
			    door.SwitchToggle();
			}
		}
	}

	public void Interact(GameObject gameObject)
	{
		// With humanOnly true only a non-ghost player passes, and with it false only a ghost does.
		if(gameObject.GetComponent<Player>().isGhost() != humanOnly)
			Interact();
	}
	
	public void SwitchToggle()
	{
		if(!enabled)
			SwitchOn();
		else
			SwitchOff();
	}
	
	public void SwitchOn()
	{
		enabled = true;
		animator.SetTrigger("SwitchOn");
		if(switchOn != null)
			AudioSource.PlayClipAtPoint(switchOn, transform.position);
	}

	public void SwitchOff()
	{
		enabled = false;
		if(switchOff != null)
			AudioSource.PlayClipAtPoint(switchOff, transform.position);
		animator.SetTrigger("SwitchOff");
	}
}

/*
 * Runs an opening scene: the child "Human" is held in a scripted animation until Fire1 is pressed,
 * which plays a resurrect animation and, one second later, hands control back by enabling
 * PlayerMovement.
 */
using UnityEngine;

public class Resurrect : MonoBehaviour 
{
	private int storyPoint = 0;
	// Use this for initialization
	void Start () 
	{
		GameObject human = gameObject.transform.FindChild("Human").gameObject;
		human.GetComponent<Animator>().SetBool("Scripted", true);
		Hint.ShowHint("Press E to stand");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetButton("Fire1"))
		{
			if(storyPoint == 0)
			{
				Alive();
				// Moving storyPoint past zero stops Fire1, held over later frames, from running
				// Alive again.
				storyPoint++;
			}
		}
	}
	
	public void Alive()
	{
		GameObject human = gameObject.transform.FindChild("Human").gameObject;
		human.GetComponent<Animator>().SetTrigger("Resurrect");
		Invoke("RestoreControl", 1);
		Hint.HideHint();
	}
	
	public void RestoreControl()
	{
		GameObject human = gameObject.transform.FindChild("Human").gameObject;
		human.GetComponent<Animator>().SetBool("Scripted", false);
		gameObject.GetComponent<PlayerMovement>().enabled = true;
	}
	
}

using UnityEngine;

public class Bed : MonoBehaviour, Interactive 
{
	GameObject player = null;
	SpriteRenderer playerBody;
	// Use this for initialization
	void Start () 
	{
		playerBody = gameObject.transform.FindChild("body").GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Interact()
	{
		Interact(gameObject);
	}
	
	public void Interact(GameObject gameObject)
	{
		// A ghost can only use the bed that holds its own body; other ghosts are ignored.
		if(gameObject.GetComponent<Player>().isGhost())
			if(gameObject != player)
				return;
		
		// The first use puts the user to sleep and shows the body; the same user using it again
		// wakes.
		if(gameObject != player)
		{
			Debug.Log("Sleeping!");
			player = gameObject;
			playerBody.enabled = true;
		}
		else
		{
			Debug.Log("Waking!");
			player = null;
			playerBody.enabled = false;
		}
		
		// For the player and the ghost
		gameObject.GetComponent<Player>().toggleGhost();
		gameObject.GetComponent<Player>().setBed(this.gameObject);
	}
}

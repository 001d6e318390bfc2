/*
 * Shows a hint once, when the player touches this object's collider, and hides it again after
 * HintLife seconds.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class ProximityHint : MonoBehaviour 
{
	public string HintText;
	public float HintLife;
	private bool hintShown = false;
	public bool ghostOnly = false;
	private Player player;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	public void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "Player")
		   if(!hintShown)
		       if(ghostOnly == player.isGhost())
				{
					Hint.ShowHint(HintText);
					hintShown = true;
					Invoke("HideHint", HintLife);
				}
	}
	public void OnCollisionEnter2D(Collision2D collision)
	{
		OnTriggerEnter2D(collision.collider);
	}
	public void HideHint()
	{
		Hint.HideHint();
	}
}

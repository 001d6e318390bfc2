/*
 * Plays the footstep clip here at a tenth of full volume.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour 
{
	public AudioClip footstep;
	public void PlayFootstep()
	{
		AudioSource.PlayClipAtPoint(footstep, transform.position, 0.1f);
	}
}

/*
 * Keeps the player's ghost flag, which toggleGhost flips, and a bed set by setBed.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	private bool ghost = false;
	private GameObject bed;

	public bool isGhost()
	{
		return ghost;
	}

	public void toggleGhost()
	{
		ghost = !ghost;
	}

	public void setBed(GameObject bed)
	{
		this.bed = bed;
	}
}

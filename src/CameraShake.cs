/*
 * Makes the camera follow the object named "Player" every frame, and jitters it around that
 * position while the shake timer counts down.
 */
using UnityEngine;
 
public class CameraShake : MonoBehaviour {
 
    public Transform camTransform;
	
	// The amount that the camera should shake and the decrease
    public float shake = 0.5f;
    public float shakeAmount = 0.7f;
	public float decreaseFactor = 0.5f;

    private Vector3 originalPos;
	
	// Player to effect
	public GameObject player;
 
    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }
 
    void OnEnable()
    {
		player = GameObject.Find("Player");
    }
 
    void Update()
    {
		// With shake 0.5 and decreaseFactor 0.5, the timer lasts about one second, and each offset
		// falls inside a sphere of radius shakeAmount.
		if(shake > 0)
		{
			camTransform.position = player.transform.position + Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0;
			camTransform.position = player.transform.position;
		}
		
		
    }
}

using UnityEngine;

public class FlickerLight : MonoBehaviour 
{
	Light light;
	// Use this for initialization
	void Start () 
	{
		light = GetComponentInChildren<Light>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Range gives 0 to 99, so 91 to 99 toggles: about 9% per frame.
		if(Random.Range(0, 100) > 90)
			light.enabled = !light.enabled;
	}
}

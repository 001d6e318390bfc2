/*
 * A light that a switch can turn on, turn off or flip by enabling its Light component.
 */
using UnityEngine;

public class PoweredLight : MonoBehaviour, Switchable 
{
	private Light light;
	void Start()
	{
		light = GetComponent<Light>();
	}
	public void SwitchOn()
	{
		light.enabled = true;
	}
	public void SwitchOff()
	{
		light.enabled = false;
	}
	public void SwitchToggle()
	{
		light.enabled = !light.enabled;
	}
}

/// <summary>
/// Declares switching on, off and toggling, and holds no state of its own.
/// </summary>
public interface Switchable
{
	void SwitchOn();
	void SwitchOff();
	void SwitchToggle();
}

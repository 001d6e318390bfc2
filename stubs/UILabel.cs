// Stand-in for NGUI's UILabel, not NGUI: the text and the colour that Hint sets.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color = new Color(1f, 1f, 1f, 1f);
}

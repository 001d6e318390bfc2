using UnityEngine;

public class Hint : MonoBehaviour {
  private static float alpha;
  private static bool hide;
  private static UILabel hint = null;
  void Start () {
    // Needs an object named commentary with a UILabel; the last Start overwrites the static label.
    hint = (UILabel)GameObject.Find("commentary").GetComponent("UILabel");
  }
  void Update () {
    // Show/Hide Hints smoothly
    if (hint.color.a < 1 && !hide) { //Show Hint
      hint.color = new Color(hint.color.r,
                                    hint.color.g,
                                    hint.color.b,
                                    hint.color.a+.05f);
    } else if (hint.color.a > 0 && hide) { //Hide Hint
      hint.color = new Color(hint.color.r,
                                    hint.color.g,
                                    hint.color.b,
                                    hint.color.a-.05f);
    }
  }

  //Static functions readible by any script that run on the red box in the scene
  //Shows hint
  public static void ShowHint(string message) {
    hide = false;
    // Alpha restarts at zero so each new message fades in.
    hint.color = new Color(hint.color.r,
                                    hint.color.g,
                                    hint.color.b,
                                    0);
    hint.text = message;
  }
  //Hides hint
  public static void HideHint() {
    // Only sets the flag; Update does the fading.
    hide = true;
  }
}

/*
 * Shows a non-negative integer as a row of child GUI textures, with one image per decimal digit
 * and optional comma and cost-sign images. Awake gathers the children once, and every method walks
 * that same array. Each method picks its targets by object name ("Digit0", "Comma0", "CostSign")
 * or by the "Digit" and "Comma" tags, so the child hierarchy must use those names. UpdateNumber
 * redraws everything on each call, while hide and show switch whole child objects on or off.
 */
using UnityEngine;

public class DisplayNumbers : MonoBehaviour {

    /// <summary>
    /// Indexed by digit value 0 to 9, so it needs at least ten entries.
    /// </summary>
    public Texture[] digits;
    public Texture blankDigit;
    /// <summary>
    /// Index 0 is used while a comma is hidden and index 1 while it shows, so both entries must
    /// exist.
    /// </summary>
    public Texture[] commas;
    public Texture costSign;
    public bool keepDigit0 = false;

    private GUITexture[] childGUITextures;

	// Use this for initialization
	void Awake () {
        // Includes a GUITexture on this object itself, and only children present at Awake; any
        // added later are never updated.
        childGUITextures = transform.GetComponentsInChildren<GUITexture>();
    }

    public void hide(){
        for (int i = 0; i < childGUITextures.Length; i++){
            // Turns off whole objects, so later UpdateNumber calls still change textures but
            // nothing appears until show is called.
            childGUITextures[i].gameObject.active = false;
        }
    }

    public void show(){
        for (int i = 0; i < childGUITextures.Length; i++){
            childGUITextures[i].gameObject.active = true;
        }
    }

    public void UpdateNumber(int amount)
    {
        if (amount >= 0) {
            // The number of decimal digits sets the array size, so 1234 gives four slots.
            int length = amount.ToString().Length;
            int[] arDigits = new int[length];

            int tempAmount = (int)Mathf.Abs(amount);
            int digit = 0;
            if (tempAmount == 0) {
                arDigits[0] = 0;
            } else {
                // Fills the least significant digit first: 1234 gives {4,3,2,1}, so the child
                // named "Digit0" shows the ones place.
                while (tempAmount > 0) {
                    arDigits[digit] = tempAmount % 10;
                    tempAmount /= 10;
                    digit++;
                }
            }

          for (int i = 0; i < childGUITextures.Length; i++){
              if (childGUITextures[i].name == "CostSign" && costSign != null) {
                  childGUITextures[i].enabled = true;
              }
              // Every tagged digit is first reset to blank, or to zero when keepDigit0 is set. The
              // loop below then overwrites only the positions the number needs, so with keepDigit0
              // the unused leading places show zeros.
              if (childGUITextures[i].tag == "Digit") {
                  if (keepDigit0 && digits[0] != null) {
                      childGUITextures[i].texture = digits[0];
                      childGUITextures[i].enabled = true;
                  } else {
                      childGUITextures[i].texture = blankDigit;
                      childGUITextures[i].enabled = false;
                  }
              }
                
              for (int k = 0; k < arDigits.Length; k++){
                  if (childGUITextures[i].name == "Digit" + k) {
                      childGUITextures[i].texture = digits[arDigits[k]];
                      childGUITextures[i].enabled = true;
                  }
              }

              if (childGUITextures[i].name == "Comma0") {
                  // A first comma appears from four digits up (1000), and a second from seven
                  // digits up (1000000).
                  if (amount.ToString().Length > 3) {
                      childGUITextures[i].texture = commas[1];
                      childGUITextures[i].enabled = true;
                  } else {
                      childGUITextures[i].texture = commas[0];
                      childGUITextures[i].enabled = false;
                  }
              }
              
              if (childGUITextures[i].name == "Comma1") {
                  if (amount.ToString().Length > 6) {
                      childGUITextures[i].texture = commas[1];
                      childGUITextures[i].enabled = true;
                  } else {
                      childGUITextures[i].texture = commas[0];
                      childGUITextures[i].enabled = false;
                  }
              }
          }
        } else {// Hide all text if amount is negative
            for (int i = 0; i < childGUITextures.Length; i++){
                if (childGUITextures[i].name == "CostSign") {
                    childGUITextures[i].enabled = false;
                }
                if (childGUITextures[i].tag == "Digit") {
                    childGUITextures[i].enabled = false;
                }
                if (childGUITextures[i].tag == "Comma") {
                    childGUITextures[i].enabled = false;
                }
            }
        }
    }
}

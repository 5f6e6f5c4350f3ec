/*
 * Button on the open garage screen that switches StartFactory to the Achievement state. It is
 * shown only in the Open state when IronSlaysMain.isLite is false. It handles touches each frame
 * and also reacts to a mouse click.
 */
using UnityEngine;

public class AchievementButton : CustomButtonTextures {
    GUITexture gui;
    bool touchBegan;

    StartFactory factoryScript;

    // Use this for initialization
    void Start () {
        GameObject factory = GameObject.Find("StartFactory");
        factoryScript = factory.GetComponent("StartFactory") as StartFactory;
        gui = GetComponent<GUITexture>();
        touchBegan = false;
    }

    // Update is called once per frame
    void Update () {
        if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open && !IronSlaysMain.isLite){
            ButtonEnabled(true);
            int count = Input.touchCount;
            // Touches checked before the one on the button clear the pressed look. The touch that
            // hits then sets it again, and the loop stops.
            for (int i = 0; i < count; i++){
                Touch touch = Input.GetTouch(i);
                if (gui.HitTest(touch.position, Camera.main)){
                    switch (touch.phase) {
                    case TouchPhase.Began:
                        touchBegan = true;
                        Touched(true);
                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        if (touchBegan)
                            Touched(true);
                        break;
                    // The action fires only if the press began on the button, so a finger that
                    // slides on from elsewhere and lifts here does nothing.
                    case TouchPhase.Ended:
                        if (touchBegan)
                            PerformAction();
                        touchBegan = false;
                        Touched(false);
                        break;
                    default:
                        touchBegan = false;
                        Touched(false);
                        break;
                    }
                    break;
                } else {
                    Touched(false);
                }
            }
        } else {
            ButtonEnabled(false);
            Touched(false);
            touchBegan = false;
        }
    }

    void OnMouseDown() {
        PerformAction();
    }

    private void PerformAction(){
        // Rechecked here because OnMouseDown calls this without the Update gate, so a click in
        // another state does nothing.
        if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open) {
            PlaySound();
            factoryScript.SetFactoryState(StartFactory.FactoryState.Achievement);
        }
    }
}

/*
 * Shows a buy-to-unlock panel during map selection whenever the factory reports that the level can
 * be unlocked with energy, and hides it otherwise. Its Buy button opens the item mall's unlock
 * purchase.
 */
using UnityEngine;

public class unlockStage : MonoBehaviour
{
  private StartFactory factoryScript;
  private GUITexture gTexture;
  private bool display = false;
  private GUITextureButton unlockMapStageBtn = null;

  void Start () 
  {
    GameObject obj =  GameObject.Find("StartFactory");
    factoryScript = obj.GetComponent ("StartFactory") as StartFactory;
    gTexture = (GUITexture)GetComponent(typeof(GUITexture));

    unlockMapStageBtn = transform.Find("UnlockMapStageBtn").gameObject.GetComponent<GUITextureButton>();
    unlockMapStageBtn.buttonEventHandler += this.OnButtonClick;

    setDisplay(false);
  }

  void Update ()
  {
    if (factoryScript.GetFactoryState () == StartFactory.FactoryState.ChooseMap)
    {   
      if (factoryScript.canGameLevelUnlockByEnergy ()) 
      {
        if(!display)
        {
          setDisplay(true);
        }
      } 
      else 
      {
        if(display)
        {
          setDisplay(false);
        }
      }  
    }
    else
    {
      if(display)
      {
        setDisplay(false);
      }
    }
  }

  /// <summary>
  /// The root object is reactivated after the recursive toggle, so this component's Update keeps
  /// polling while the children stay hidden.
  /// </summary>
  private void setDisplay(bool flag)
  {
    gameObject.SetActiveRecursively(flag);
    gameObject.active = true;
    display = flag;
  }

  private void OnButtonClick(string buttonName)
  {
    // A click is ignored while the buy pane is already showing, so the purchase is not opened
    // twice.
    if (buttonName == "Buy" && !ItemmallBuyPane.Instance.IsDisplay)
    {
      ItemmallBuyPane.Instance.unlockMapStage();
    }
  }

}

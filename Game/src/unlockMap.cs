/*
 * Shows an unlock prompt over the map picker. Each instance watches one map type, and while that
 * map is selected and its level is still locked, it turns its GUITexture on with that map's prompt
 * image; otherwise it hides the texture.
 */
using UnityEngine;

public class unlockMap : MonoBehaviour {
  public Texture unlockSeaBase = null;
  public Texture unlockFrontLineBase = null;

  public StartFactory.ChooseMapType mapType = StartFactory.ChooseMapType.None;

  private StartFactory factoryScript;
  private GUITexture gTexture;
  private bool display = false;

  void Start () {
    GameObject obj =  GameObject.Find("StartFactory");
    factoryScript = obj.GetComponent ("StartFactory") as StartFactory;
    gTexture = (GUITexture)GetComponent(typeof(GUITexture));
  }

  void Update () {
    Texture t = null;
    
    if (factoryScript.GetFactoryState () == StartFactory.FactoryState.ChooseMap 
    && factoryScript.GetMapType () == mapType
    && factoryScript.IsGameLevelUnlocked () == false)
    {
      // Jungle has no prompt image, so t stays null and the panel hides.
      switch(factoryScript.GetMapType ())
      {
      case  StartFactory.ChooseMapType.Jungle:
        break;
      case  StartFactory.ChooseMapType.SeaBase:
        t = unlockSeaBase;
        break;
      case  StartFactory.ChooseMapType.FrontLine:
        t = unlockFrontLineBase;
        break;
      }
    }

    if(t != null)
    {
      // The display flag keeps the texture from being reassigned and re-enabled every frame.
      if(!display || guiTexture.texture != t)
      {
        gTexture.texture = t;
        gTexture.enabled = true;
        display = true;
      }   
    }else
    {
      if(t == null && display)
      {
        gTexture.enabled = false;
        display = false;
      }
    }

  }
}

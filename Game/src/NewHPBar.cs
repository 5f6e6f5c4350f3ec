using UnityEngine;

/// <summary>
/// Shrinks the bar from its starting width. usage runs 0 to 100, where 100 leaves no width.
/// </summary>
public class NewHPBar : MonoBehaviour {
	
	public float usage = 0;
	
	private GUITexture gTexture;
	private Rect defaultPixelInset;
	
	private float curUsage;
	private bool inited = false;
	
	void Start()
	{
		if (inited) {
			return;
		}
		gTexture = GetComponent<GUITexture>();
		defaultPixelInset = guiTexture.pixelInset;
		inited = true;
	}
	
	void Update ()
	{
		if (Mathf.Abs(curUsage - usage) >= 0.001f) {
			SetBar(usage);
		}
	}
	
	public void SetBar (float newUsage)
	{
		// SetBar can be called before Start has run, so it captures the default inset itself
		// first, and the engine's later Start keeps it.
		if (inited == false) {
			Start();
		}
		
		if (newUsage < 0) {
			newUsage = 0;
		} else if (newUsage > 100) {
			newUsage = 100;
		}
		
		// Example: starting width 200 and usage 25 give a width of 150.
		float width = defaultPixelInset.width * ((100 - newUsage) / 100);
		Rect newInset = defaultPixelInset;
		newInset.width = width;
		
		gTexture.pixelInset = newInset;
		curUsage = newUsage;
	}
}

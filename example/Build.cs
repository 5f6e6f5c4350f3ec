// Helpers that put the scenes together as the engine's editor would: objects, blank placeholder
// textures, GUI textures at their own places on the screen, buttons and number displays.
using UnityEngine;

public static class Build
{
	// Tappable things get places of their own; the strip at the top is left free for swipes.
	const int cellWidth = 40, cellHeight = 24, columns = 12;
	static int nextCell;

	public static void Reset() { nextCell = 0; }

	public static Rect NextCell()
	{
		int cell = nextCell++;
		return new Rect(cell % columns * cellWidth, cell / columns * cellHeight, cellWidth - 2, cellHeight - 2);
	}

	public static Texture2D Texture(string name)
	{
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	public static Texture[] Textures(params string[] names)
	{
		Texture[] textures = new Texture[names.Length];
		for (int i = 0; i < names.Length; i++) textures[i] = Texture(names[i]);
		return textures;
	}

	public static GameObject Object(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		if (tag != null) go.tag = tag;
		return go;
	}

	// An object showing a GUI texture named after it.
	public static GameObject Shown(string name, Transform parent = null, string texture = null)
	{
		GameObject go = Object(name, parent);
		GUITexture gui = go.AddComponent<GUITexture>();
		gui.texture = Texture(texture ?? name);
		gui.pixelInset = NextCell();
		return go;
	}

	// An object whose GUI texture the scene starts with switched off.
	public static GameObject Hidden(string name, Transform parent = null, string texture = null)
	{
		GameObject go = Shown(name, parent, texture);
		go.guiTexture.enabled = false;
		return go;
	}

	// A button: its GUI texture, its pressed look and its sound.
	public static T Button<T>(string name, Transform parent = null) where T : CustomButtonTextures
	{
		GameObject go = Shown(name, parent);
		go.AddComponent<AudioSource>();
		T button = go.AddComponent<T>();
		button.normalTexture = go.guiTexture.texture;
		button.touchedTexture = Texture(name + "-touched");
		return button;
	}

	public static GUITextureButton PaneButton(string name, Transform parent, string buttonName)
	{
		GUITextureButton button = Button<GUITextureButton>(name, parent);
		button.buttonName = buttonName;
		return button;
	}

	public static Texture[] Digits()
	{
		return Textures("0", "1", "2", "3", "4", "5", "6", "7", "8", "9");
	}

	// A DisplayNumbers with its digit children (tagged "Digit") and commas (tagged "Comma").
	public static DisplayNumbers Numbers(string name, Transform parent, int digits = 7)
	{
		GameObject go = Object(name, parent);
		for (int i = 0; i < digits; i++) Shown("Digit" + i, go.transform, "blank").tag = "Digit";
		Shown("Comma0", go.transform, "comma").tag = "Comma";
		Shown("Comma1", go.transform, "comma").tag = "Comma";
		DisplayNumbers numbers = go.AddComponent<DisplayNumbers>();
		numbers.digits = Digits();
		numbers.blankDigit = Texture("blank");
		numbers.commas = Textures("no-comma", "comma");
		return numbers;
	}

	// A TextureNum with its digit children.
	public static TextureNum TextureNumber(string name, Transform parent, int digits = 3)
	{
		GameObject go = Object(name, parent);
		TextureNum number = go.AddComponent<TextureNum>();
		number.numTexture = new Texture2D[10];
		for (int i = 0; i < 10; i++) number.numTexture[i] = Texture(i.ToString());
		number.digitTexture = new GUITexture[digits];
		for (int i = 0; i < digits; i++) number.digitTexture[i] = Shown("Digit" + i, go.transform, "blank").guiTexture;
		number.defaultPixelInset = new Rect(0, 0, 10, 16);
		return number;
	}
}

/*
 * Shows a smoothed frame time and frame rate at the top left and the system language name at the
 * top right, and keeps itself alive across scene loads.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {
	public string language;
	private float deltaTime = 0.0f;
	
	void Start () {
		DontDestroyOnLoad (this);
		language = Application.systemLanguage.ToString ();
	}
	void Update()
	{
		// Exponential moving average that moves 10% toward the latest frame time each frame. For
		// example, 0.020 with a 0.030 frame becomes 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
		
		GUIStyle style = new GUIStyle();
		GUIStyle styleLanguage = new GUIStyle ();
		
		// Sizes use integer percentages of the screen height: at 1080 px both labels share a 21 px
		// strip with 32 px fonts, so the text runs below the rect.
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		styleLanguage.alignment = TextAnchor.UpperRight;
		style.fontSize = h * 3 / 100;
		styleLanguage.fontSize = h * 3 / 100;
		style.normal.textColor = new Color (1.0f, 0.56f, 0.50f, 1.0f);
		styleLanguage.normal.textColor = new Color (1.0f, 0.56f, 0.50f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		
		GUI.Label(rect, text, style);
		GUI.Label (rect, language, styleLanguage);
	}
}

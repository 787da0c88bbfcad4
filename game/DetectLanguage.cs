/*
 * Sets this object's Image sprite to match the device's system language, which is read once at
 * start. English, Spanish, Japanese, Korean, Portuguese and Russian are covered.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetectLanguage : MonoBehaviour {
	public string language;
	private Image images;
	public Sprite en;
	public Sprite es;
	public Sprite ja;
	public Sprite ko;
	public Sprite pt;
	public Sprite ru;


	void Start () {
		language = Application.systemLanguage.ToString ();
		images = gameObject.GetComponent<Image> ();
	}

	/// <summary>
	/// Any other language matches no branch, so the Image keeps its current sprite; the comparisons
	/// are repeated every frame.
	/// </summary>
	void Update () {
		if (language.Equals ("English")) {
			images.sprite=en;
		}
		if (language.Equals ("Spanish")) {
			images.sprite=es;
		}
		if (language.Equals ("Japanese")) {
			images.sprite=ja;
		}
		if (language.Equals ("Korean")) {
			images.sprite=ko;
		}
		if (language.Equals ("Portuguese")) {
			images.sprite=pt;
		}
		if (language.Equals ("Russian")) {
			images.sprite=ru;
		}
	}
}

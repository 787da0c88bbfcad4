/*
 * Shows the sound and ambiance toggle buttons with sprites that match the device's system language
 * and the on/off flags stored in PlayerPrefs. Start reads the language name, then checkSprites
 * fills both buttons from the stored "Sound" and "Ambiance" values. The two toggle methods flip
 * one stored flag each and set that button's sprite in the same step, so the image stays in step
 * with the preference without calling checkSprites again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sounds : MonoBehaviour
{
    public Sprite soundOff, soundOn, ambianceOff, ambianceOn;
    public Button soundButton, ambianceButton;
    /// <summary>
    /// Holds a SystemLanguage enum name such as "English". The field is public, but Start
    /// overwrites any value set in the Inspector.
    /// </summary>
    public string language;
    private Image images;

    /// <summary>
    /// There are six sprites for each button state, one for each language name that the methods
    /// below match.
    /// </summary>
    public Sprite soundOnEn, soundOnEs, soundOnJa, soundOnKo, soundOnPt, soundOnRu,
    soundOffEn, soundOffEs, soundOffJa, soundOffKo, soundOffPt, soundOffRu,
    ambOnEn, ambOnEs, ambOnJa, ambOnKo, ambOnPt, ambOnRu,
    ambOffEn, ambOffEs, ambOffJa, ambOffKo, ambOffPt, ambOffRu; 

    void Start()
    {
        // ToString gives the enum member's name, so the comparisons need exact names like
        // "Portuguese". A language outside the six leaves every button sprite unchanged.
        language = Application.systemLanguage.ToString();

        // This must run after language is set, because every branch in checkSprites compares
        // against it.
        checkSprites();
    }

    /// <summary>
    /// Syncs both button images with the stored preferences. It is public, so other code can call
    /// it again.
    /// </summary>
    public void checkSprites()
    {
        // Only a stored 1 counts as on. A missing key reads as 0, so it shows the off sprite.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {

            // These are separate ifs, but at most one name can equal language, so at most one
            // sprite is assigned.
            if (language == "English")
                soundButton.GetComponent<Image>().sprite = soundOnEn;
            if (language == "Spanish")
                soundButton.GetComponent<Image>().sprite = soundOnEs;
            if (language == "Japanese")
                soundButton.GetComponent<Image>().sprite = soundOnJa;
            if (language == "Korean")
                soundButton.GetComponent<Image>().sprite = soundOnKo;
            if (language == "Portuguese")
                soundButton.GetComponent<Image>().sprite = soundOnPt;
            if (language == "Russian")
                soundButton.GetComponent<Image>().sprite = soundOnRu;

        }
        else
        {
            if (language == "English")
                soundButton.GetComponent<Image>().sprite = soundOffEn;
            if (language == "Spanish")
                soundButton.GetComponent<Image>().sprite = soundOffEs;
            if (language == "Japanese")
                soundButton.GetComponent<Image>().sprite = soundOffJa;
            if (language == "Korean")
                soundButton.GetComponent<Image>().sprite = soundOffKo;
            if (language == "Portuguese")
                soundButton.GetComponent<Image>().sprite = soundOffPt;
            if (language == "Russian")
                soundButton.GetComponent<Image>().sprite = soundOffRu;

        }
        // Ambiance is read and shown the same way as Sound, but from its own key and button.
        if (PlayerPrefs.GetInt("Ambiance") == 1)
        {
            if (language == "English")
                ambianceButton.GetComponent<Image>().sprite = ambOnEn;
            if (language == "Spanish")
                ambianceButton.GetComponent<Image>().sprite = ambOnEs;
            if (language == "Japanese")
                ambianceButton.GetComponent<Image>().sprite = ambOnJa;
            if (language == "Korean")
                ambianceButton.GetComponent<Image>().sprite = ambOnKo;
            if (language == "Portuguese")
                ambianceButton.GetComponent<Image>().sprite = ambOnPt;
            if (language == "Russian")
                ambianceButton.GetComponent<Image>().sprite = ambOnRu;
        }
        else
        {
            if (language == "English")
                ambianceButton.GetComponent<Image>().sprite = ambOffEn;
            if (language == "Spanish")
                ambianceButton.GetComponent<Image>().sprite = ambOffEs;
            if (language == "Japanese")
                ambianceButton.GetComponent<Image>().sprite = ambOffJa;
            if (language == "Korean")
                ambianceButton.GetComponent<Image>().sprite = ambOffKo;
            if (language == "Portuguese")
                ambianceButton.GetComponent<Image>().sprite = ambOffPt;
            if (language == "Russian")
                ambianceButton.GetComponent<Image>().sprite = ambOffRu;
        }
    }

    /// <summary>
    /// Flips the stored Sound flag and sets the matching sprite directly instead of going through
    /// checkSprites.
    /// </summary>
    public void SoundOffOn()
    {
        // Only 0 or a missing key switches sound on. Any other stored value, such as 1, is written
        // back as 0.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            if (language == "English")
                soundButton.GetComponent<Image>().sprite = soundOnEn;
            if (language == "Spanish")
                soundButton.GetComponent<Image>().sprite = soundOnEs;
            if (language == "Japanese")
                soundButton.GetComponent<Image>().sprite = soundOnJa;
            if (language == "Korean")
                soundButton.GetComponent<Image>().sprite = soundOnKo;
            if (language == "Portuguese")
                soundButton.GetComponent<Image>().sprite = soundOnPt;
            if (language == "Russian")
                soundButton.GetComponent<Image>().sprite = soundOnRu;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            if (language == "English")
                soundButton.GetComponent<Image>().sprite = soundOffEn;
            if (language == "Spanish")
                soundButton.GetComponent<Image>().sprite = soundOffEs;
            if (language == "Japanese")
                soundButton.GetComponent<Image>().sprite = soundOffJa;
            if (language == "Korean")
                soundButton.GetComponent<Image>().sprite = soundOffKo;
            if (language == "Portuguese")
                soundButton.GetComponent<Image>().sprite = soundOffPt;
            if (language == "Russian")
                soundButton.GetComponent<Image>().sprite = soundOffRu;
        }

    }

    /// <summary>
    /// Does the same as SoundOffOn, but for the Ambiance key and ambianceButton.
    /// </summary>
    public void AmbianceSoundOffOn()
    {
        // A missing Ambiance key reads as 0, so the first toggle turns ambiance on.
        if (PlayerPrefs.GetInt("Ambiance") == 0)
        {
            PlayerPrefs.SetInt("Ambiance", 1);
            if (language == "English")
                ambianceButton.GetComponent<Image>().sprite = ambOnEn;
            if (language == "Spanish")
                ambianceButton.GetComponent<Image>().sprite = ambOnEs;
            if (language == "Japanese")
                ambianceButton.GetComponent<Image>().sprite = ambOnJa;
            if (language == "Korean")
                ambianceButton.GetComponent<Image>().sprite = ambOnKo;
            if (language == "Portuguese")
                ambianceButton.GetComponent<Image>().sprite = ambOnPt;
            if (language == "Russian")
                ambianceButton.GetComponent<Image>().sprite = ambOnRu;
        }
        else
        {
            PlayerPrefs.SetInt("Ambiance", 0);
            if (language == "English")
                ambianceButton.GetComponent<Image>().sprite = ambOffEn;
            if (language == "Spanish")
                ambianceButton.GetComponent<Image>().sprite = ambOffEs;
            if (language == "Japanese")
                ambianceButton.GetComponent<Image>().sprite = ambOffJa;
            if (language == "Korean")
                ambianceButton.GetComponent<Image>().sprite = ambOffKo;
            if (language == "Portuguese")
                ambianceButton.GetComponent<Image>().sprite = ambOffPt;
            if (language == "Russian")
                ambianceButton.GetComponent<Image>().sprite = ambOffRu;
        }
    }
}

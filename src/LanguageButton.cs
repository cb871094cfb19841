/*
 * Highlights the button whose selected string equals the language passed to LangSelected. It shows
 * imageOff and makes image opaque. Every other button hides imageOff and drops image to 60% alpha,
 * keeping its color.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour {
    public Image image;
    public Image imageOff;
    public string selected;

    void LangSelected(string selectLang){
        if(selectLang == selected){
            imageOff.enabled = true;
            Color color = image.color;
            color.a = 1;
            image.color = color;
        }
        else{
            imageOff.enabled = false;
            Color color = image.color;
            color.a = 0.6f;
            image.color = color;
        }
    }
}

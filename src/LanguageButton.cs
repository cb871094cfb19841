using UnityEngine;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour {
    public Image image;
    public Image imageOff;
    public string selected;

    /// <summary>
    /// The chosen language gets a fully opaque image with its overlay on; every other one fades to
    /// 0.6 alpha with the overlay off.
    /// </summary>
    void LangSelected(string selectLang){
        if(selectLang == selected){
            imageOff.enabled = true;
            int s = 1;
            Color n = image.color;
            n.a = s;
            image.color = n;
        }
        else{
            imageOff.enabled = false;
            float s = 0.6f;
            Color n = image.color;
            n.a = s;
            image.color = n;
        }
    }
}

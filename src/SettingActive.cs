using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SmartLocalization;
using UnityScript.Lang;

[Serializable]
public class SettingActive : MonoBehaviour
{
    public Image image;

    public Image imageOff;

    public bool selected;

    public SettingActive()
    {
    }

    public virtual void CheckSelected(object selected)
    {
        if (RuntimeServices.ToBool(selected))
        {
            ((Behaviour)imageOff).enabled = false;
            // The int 1 becomes 1f, which is full opacity.
            int alpha = 1;
            Color color = ((Graphic)image).color;
            color.a = alpha;
            ((Graphic)image).color = color;
        }
        else
        {
            ((Behaviour)imageOff).enabled = true;
            // Switched-off settings keep the icon visible at 30% opacity, with the off image
            // shown.
            float alpha = 0.3f;
            Color color = ((Graphic)image).color;
            color.a = alpha;
            ((Graphic)image).color = color;
        }
    }

    public virtual void Main()
    {
    }
}

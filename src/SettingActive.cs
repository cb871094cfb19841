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
            Color color = ((Graphic)image).color;
            color.a = 1;
            ((Graphic)image).color = color;
        }
        else
        {
            ((Behaviour)imageOff).enabled = true;
            // Switched-off settings keep the icon visible at 30% opacity, with the off image
            // shown.
            Color color = ((Graphic)image).color;
            color.a = 0.3f;
            ((Graphic)image).color = color;
        }
    }

    public virtual void Main()
    {
    }
}

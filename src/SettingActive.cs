/*
 * Shows whether a setting is on or off by hiding or showing an off image and setting the main
 * icon's opacity.
 */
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

    /// <summary>
    /// The argument goes through RuntimeServices.ToBool, so non-bool values are accepted; it hides
    /// the selected field, which is not read here.
    /// </summary>
    public virtual void CheckSelected(object selected)
    {
        if (RuntimeServices.ToBool(selected))
        {
            imageOff.enabled = false;
            Color color = image.color;
            // Switched-on settings show the icon fully opaque.
            color.a = 1;
            image.color = color;
        }
        else
        {
            imageOff.enabled = true;
            // Switched-off settings keep the icon visible at 30% opacity, with the off image
            // shown.
            Color color = image.color;
            color.a = 0.3f;
            image.color = color;
        }
    }

    public virtual void Main()
    {
    }
}

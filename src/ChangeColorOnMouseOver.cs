/*
 * Highlights an object under the mouse pointer by setting its material colour to mouseOverColor on
 * enter, then restoring the colour saved at Start on exit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ChangeColorOnMouseOver : MonoBehaviour
{
    private UnityEngine.Color defColor;
    public UnityEngine.Color mouseOverColor;
    public virtual void Start()
    {
        defColor = this.renderer.material.color;
    }
    public virtual void OnMouseEnter()
    {
        this.renderer.material.color = mouseOverColor;
    }
    public virtual void OnMouseExit()
    {
        this.renderer.material.color = defColor;
    }
    public virtual void Main()
    {
    }
    public ChangeColorOnMouseOver()
    {
    }
}

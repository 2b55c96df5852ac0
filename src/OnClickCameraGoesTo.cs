/*
 * Clicking this object retargets a SmoothFollow2 camera to newTarget; with newTarget unset the
 * click does nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OnClickCameraGoesTo : MonoBehaviour
{
    public SmoothFollow2 smoothFollow;
    public UnityEngine.GameObject newTarget;
    public virtual void OnMouseDown()
    {
        if (newTarget) smoothFollow.target = newTarget.transform;
    }
    public virtual void Main()
    {
    }
    public OnClickCameraGoesTo()
    {
    }
}

/*
 * Shows a texture for three seconds and then loads the scene numbered levelToLoad. The timer
 * counts scaled time, so it does not advance while the time scale is zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TitleScene : MonoBehaviour
{
    public UnityEngine.Texture texture;
    public int levelToLoad;
    private float timeShowing = 3;
    private float currentTime;
    public virtual void Start()
    {
        currentTime = 0;
    }
    public virtual void Update()
    {
        currentTime += UnityEngine.Time.deltaTime;
        if (!(currentTime <= timeShowing))
        {
            UnityEngine.Application.LoadLevel(levelToLoad);
            UnityEngine.Debug.Log("load(" + levelToLoad + ")");
        }
    }
    public virtual void OnGUI()
    {
        int minSize;
        minSize = UnityEngine.Mathf.Min(UnityEngine.Screen.width, UnityEngine.Screen.height);
        checked
        {
            // Draws the largest centred square that fits the screen. At 1280×720, minSize is 720
            // and the rect is x 280, y 0, size 720×720; the division is integer division.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((float)(UnityEngine.Screen.width / 2 - minSize / 2)), ((float)(UnityEngine.Screen.height / 2 - minSize / 2)), ((float)minSize), ((float)minSize)), texture);
        }
    }
    public virtual void Main()
    {
    }
}

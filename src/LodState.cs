using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public enum LodState
{
    BEGIN,
    INGAME,
    PAUSE,
    HELP,
    WIN,
    RANKING,
}

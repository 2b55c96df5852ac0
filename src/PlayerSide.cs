using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public enum PlayerSide
{
    LEFT = 0,
    RIGHT = 1,
}

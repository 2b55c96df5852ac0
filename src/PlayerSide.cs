/*
 * Which half of the court a player occupies: LEFT 0, RIGHT 1.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum PlayerSide
{
    LEFT = 0,
    RIGHT = 1,
}

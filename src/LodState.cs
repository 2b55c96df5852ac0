/*
 * Lists a shorter set of game phases, from beginning through ranking.
 */
using System;
using UnityEngine;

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

/*
 * Lists the screens and phases of the game's menu and play flow.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum Lod2State
{
    START,
    MAINMENU,
    PLAY,
    RANKING,
    HELP1,
    HELP2,
    HELP3,
    CREDITS,
    PAUSE,
    EXIT,
    MULTIPLAYEREND,
    SINGLEPLAYEREND,
    INGAME,
}

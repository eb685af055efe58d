/*
 * Declares two game states, Play and Pause.
 */
using UnityEngine;

public enum GameState
{
    Play,
    Pause
};

using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Script;
using Assets.Script.Street;
using Assets.Script.Home;

/// <summary>
/// Movement states of the player character.
/// </summary>
public enum CharState
{
    Idle,
    Run,
    Jump
}

/*
 * Holds the level's LevelType, BombDiffuse or Mission, set when the scene is built.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    public enum LevelType
    {
        BombDiffuse,
        Mission
    }

    public LevelType levelType;
}

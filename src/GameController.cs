/*
 * Links a level's GameController to its LevelController, which Scenes.Level assigns before the
 * scene activates.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public LevelController level;
}

/*
 * Declares a parameterless power-up callback type and the power-up kinds, each pinned to a fixed
 * integer value.
 */
using UnityEngine;

public delegate void PowerUpFunc();

public enum PowerUpType
{
    ScorePoint = 0,
    HealthUp = 1,
    Invert = 2,
    Nuke = 3,
    Shake = 4,
    SlowMotion = 5,
    SpeedShot = 6,
    SpeedUp = 7,
    TripleShot = 8
}

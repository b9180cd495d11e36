/// <summary>
/// Enumerates achievement identifiers, grouped into game start, credits, points, time, no-damage
/// and shot sets.
/// </summary>
public enum EAchievement
{
    StartGame3,
    SeeCredits1,

    Points1,
    Points010,
    Points0500,
    Points01000,
    Points02500,
    Points05000,
    Points010000,

    Time060,
    Time0120,
    Time0500,
    Time0900,

    NoDamage060,
    NoDamage0300,
    NoDamage0600,

    Shot0100,
    Shot0500,
}

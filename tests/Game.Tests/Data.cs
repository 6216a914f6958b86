// Paths through level 1 (Level_01.csv) from the start, in pillar drags: the ball sits in front of the pillar at yaw 10.
public static class Path1
{
    public const string IntoRing2 = "drag -350";      // turns ring 1's gap under the ball
    public const string OntoBarrier2 = "drag -450";   // from ring 2: the red sector comes under the ball
    public const string ThroughRing2 = "drag 2700";   // from ring 2: over its floor to its open gap
    public const string Streak = "drag -450";         // from ring 3: through rings 3, 4, 5, sprint, smash ring 6, land at the end
    public const string AfterRevive = "drag -350";    // the revived ring's gap, onto ring 3's floor
    public const string OntoBarrier3 = "drag 2150";   // from there, ring 3's red sector
}

/*
 * Behaviour states that zombie agents switch on in their per-frame updates.
 */
namespace Zombies
{
    #region enums
    enum AgentState
    {
        Flee,
        Wander,
        Chase,
        Persuit,
        Seek,
        Attack,
        Interpolate,
        Beserk,
        Exploded,
        Stand,
        Dead
    }
    #endregion
}

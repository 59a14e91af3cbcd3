/*
 * What a token is doing, which picks the sprite atlas of its animation in LudoCharacterData: resting,
 * hinted as a move the local player can make, or moving along the track.
 */
namespace Ludo.Data
{
    public enum TokenState
    {
        Idle,
        Hint,
        Move
    }
}

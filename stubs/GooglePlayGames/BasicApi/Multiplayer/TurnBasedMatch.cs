/*
 * Plug-in stand-in: the Play Games turn-based match type. The game only names it in its
 * MatchDelegate; no match is ever made.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch
    {
    }
}

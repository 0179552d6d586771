/*
 * Plug-in stand-in: the Play Games multiplayer invitation type. The game only names it in its
 * InvitationReceivedDelegate; no invitation is ever made.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

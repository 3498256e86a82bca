namespace GooglePlayGames.BasicApi
{
    using System;
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Delegate type used to specify the callback for when an invitation is received from another user.
    /// When this callback is called, the client can decide whether to accept it directly (by
    /// calling <see cref="PlayGamesPlatform.AcceptInvitation"/>) or show it to the user first (to give the
    /// user a chance to say yes or no).
    /// </summary>
    /// <param name="invitation">Invitation that was received.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> then you should accept the invitation immediately.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    using System;

    /// <summary>
    /// Delegate type used for the callback for turn-based match notifications.
    /// </summary>
    /// <param name="match">Match about which you are being notified.</param>
    /// <param name="shouldAutoLaunch">If set to <c>true</c> then you should immediately
    /// start playing this match (for example, this can be the case if the user accepted the match
    /// from the Play Games app, so you do not have to show your own inbox. In that case, you should
    /// immediately show your game UI and start playing).</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}

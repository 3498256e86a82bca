namespace GooglePlayGames
{
    using UnityEngine;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Plugin version constants.
    /// </summary>
    public class PluginVersion
    {
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";
        public const long MinGmsCoreVersionCode = 4452000L;
    }

    /// <summary>
    /// Factory responsible for generating an implementation of the IPlayGamesClient. Inside the
    /// Unity editor this is a dummy implementation; everywhere else it is the AndroidClient implementation.
    /// </summary>
    internal class PlayGamesClientFactory
    {

        /// <summary>
        /// Returns a <see cref="IPlayGamesClient"/> implementation appropriate to the
        /// platform. In the editor, it returns a no-op implementation <see cref="DummyClient"/>.
        /// Otherwise, it returns a <see cref="GooglePlayGames.Android.AndroidClient"/>.
        /// </summary>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // Attempts to run Android code in the editor will cause crashes.
            if (Application.isEditor)
            {
                // In the editor a no-op client is returned, so Play Games calls made while testing
                // there never run Android code.
                return new DummyClient();
            }

            // Every player build that is not the editor gets the Android client, whatever the
            // build target.
            return new Android.AndroidClient();
        }
    }
}

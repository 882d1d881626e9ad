using System;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Native
{
    /// <summary>
    /// An AppStateClient which just throws NotImplementedExceptions carrying the
    /// message it was created with, for games that have not configured AppState.
    /// </summary>
    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            mMessage = Misc.CheckNotNull(message);
        }

        /// <summary>
        /// Throws before touching the listener, so no load callback ever arrives. UpdateState
        /// behaves the same way.
        /// </summary>
        public void LoadState(int slot, BasicApi.OnStateLoadedListener listener)
        {
            throw new System.NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data, BasicApi.OnStateLoadedListener listener)
        {
            throw new System.NotImplementedException(mMessage);
        }
    }
}

/*
 * Holds a snapshot of audio endpoint names and a shared lock. Execute later passes that snapshot
 * to Program.Api_UpdatePlaybackDevices while holding the lock.
 */
using System.Collections.Generic;
using Obvoto.BaseClasses;
using System.Diagnostics;

namespace SoldaTo
{
    /// <summary>
    /// Command with which you can update the plugins Audio Router state.
    /// </summary>
    public class AudioRouterCommand : ICommand
    {
        public AudioRouterCommand(List<string> audioEndpoints, object audioLock)
        {
            // The list is copied so later changes by the caller don't alter what Execute sends,
            // and a null list stays null, which makes Execute do nothing.
            this.audioEndpoints = audioEndpoints != null ? new List<string>(audioEndpoints) : null;
            this.audioLock = audioLock;
        }

        public void Execute()
        {
            if (audioEndpoints != null)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Calling Api_UpdatePlaybackDevices with " + audioEndpoints.Count + "Outputs");
                // Other code locking the same object can't run alongside this update.
                lock (audioLock)
                {
                    Program.Api_UpdatePlaybackDevices(audioEndpoints);
                }
            }
        }

        List<string> audioEndpoints;
        object audioLock;
    }
}

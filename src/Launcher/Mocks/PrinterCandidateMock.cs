/*
 * Plays one audio file at a time through a MediaPlayer control. Play stops any current playback
 * first and then makes a new player for the new file. Errors while playing or stopping are
 * swallowed.
 */
using System;
using System.IO;
using MediaPlayer;

namespace Launcher.Mocks
{
	internal class PrinterCandidateMock
	{
		private MediaPlayerClass player;

		internal PrinterCandidateMock()
		{
		}

		internal bool IsPlaying()
		{
			return player != null && player.PlayState == MPPlayStateConstants.mpPlaying;
		}

		internal void Play(string path)
		{
			Stop();
			// The earlier playback is already stopped, so a missing file simply ends with nothing
			// playing.
			if (!File.Exists(path))
			{
				return;
			}
			try
			{
				player = new MediaPlayerClass();
				player.FileName = path;
				player.Volume = -1600;
				player.Play();
			}
			catch (Exception)
			{
			}
		}

		internal void Stop()
		{
			// Acts only while the player is playing. A player in any other state is left as it is
			// until the next Play replaces it.
			if (!IsPlaying())
			{
				return;
			}
			try
			{
				player.Stop();
				player = null;
			}
			catch (Exception)
			{
			}
		}

		internal static bool SearchWrapper()
		{
			return true;
		}

		internal static bool InvokeWrapper()
		{
			return false;
		}
	}
}

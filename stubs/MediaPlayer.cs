// Stand-in for the Windows Media Player COM interop (MediaPlayer.MediaPlayerClass), which Mono
// lacks. It keeps the file name, volume and play state that PrinterCandidateMock uses; it plays
// no sound.
namespace MediaPlayer
{
    public enum MPPlayStateConstants
    {
        mpStopped = 0,
        mpPaused = 1,
        mpPlaying = 2
    }

    public class MediaPlayerClass
    {
        public string FileName { get; set; }

        public int Volume { get; set; }

        public MPPlayStateConstants PlayState { get; private set; }

        public void Play()
        {
            PlayState = MPPlayStateConstants.mpPlaying;
        }

        public void Stop()
        {
            PlayState = MPPlayStateConstants.mpStopped;
        }
    }
}

/*
 * Plays a WAV file held in memory through the framework's SoundPlayer; Play returns at once while
 * the sound goes on in the background, so the metronome loop is not held up.
 */
using System.IO;
using System.Media;
namespace GuitarChords
{
  public class Sound
  {
    private SoundPlayer player;

    public Sound(byte[] wav)
    {
      player = new SoundPlayer(new MemoryStream(wav));
    }

    public virtual void Play()
    {
      player.Play();
    }
  }
}

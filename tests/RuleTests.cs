/*
 * The rules the jobs rest on: parsing a chord line, note look-up at the edges of the neck, the fret
 * window of the diagram, Chords' look-up by index, and the metronome's clamping.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace GuitarChords.Tests
{
  public class RuleTests
  {
    /// <summary>
    /// The eighth field "C" marks a common chord; a missing field or any other value does not.
    /// </summary>
    [Theory]
    [InlineData("Am;-1;0;2;2;1;0;C", true)]
    [InlineData("Am;-1;0;2;2;1;0", false)]
    [InlineData("Am;-1;0;2;2;1;0;x", false)]
    public void ChordLineGivesNameFretsAndCommonMark(string line, bool common)
    {
      Chord chord = new Chord(line);

      Assert.Equal("Am", chord.ToString());
      // -1 stands for a muted string.
      Assert.Equal(new[] { -1, 0, 2, 2, 1, 0 }, Enumerable.Range(0, 6).Select(chord.GetFret));
      Assert.Equal(common, chord.CommonChord);
    }

    [Fact]
    public void GetNoteIsEmptyOffTheNeckAndOnMutedStrings()
    {
      Chord c = new Chord("C;-1;3;2;0;1;0");

      // String 5 is the high E, and three frets above E is G.
      Assert.Equal("G", Chord.GetNote(5, 3));
      // A string outside 0..5 or a fret outside 0..23 gives an empty note.
      Assert.Equal("", Chord.GetNote(-1, 0));
      Assert.Equal("", Chord.GetNote(6, 0));
      Assert.Equal("", Chord.GetNote(0, -1));
      Assert.Equal("", Chord.GetNote(0, 24));
      // The A string pressed at fret 3 gives C, while muted string 0 and index 6 give "".
      Assert.Equal("C", c.GetNote(1));
      Assert.Equal("", c.GetNote(0));
      Assert.Equal("", c.GetNote(6));
    }

    [Fact]
    public void FretRangeMovesTheWindowOnlyPastFretSix()
    {
      Chord open = new Chord("N;-1;0;0;0;0;-1");
      Chord upToSix = new Chord("C#;-1;4;6;6;6;4");
      Chord upToEight = new Chord("D#;-1;6;8;8;8;6");
      // With no pressed fret, FirstFret gives 14 and LastFret gives 1.
      Assert.Equal(14, open.FirstFret());
      Assert.Equal(1, open.LastFret());
      Assert.Equal(4, upToSix.FirstFret());
      Assert.Equal(6, upToSix.LastFret());
      Assert.Equal(8, upToEight.LastFret());

      ChordsPanel panel = new ChordsPanel { Size = new Size(216, 150) };
      panel.ShowChord(upToSix);
      // Up to fret 6 the window starts at fret 1, so the D string's fret 6 is drawn in column 5.
      Assert.True(Ui.DotAt(Ui.Paint(panel), panel, 2, 5));
      panel.ShowChord(upToEight);
      // Past fret 6 the window starts at the lowest pressed fret, 6, so the A string's fret 6 is
      // drawn in column 0.
      Assert.True(Ui.DotAt(Ui.Paint(panel), panel, 1, 0));
    }

    [Fact]
    public void GetChordIsNullOutsideTheActiveList()
    {
      // Two chords, and only the first is marked common.
      Chords chords = new Chords(new MemoryStream(Encoding.ASCII.GetBytes("C;-1;3;2;0;1;0;C\nCm;-1;3;5;5;4;3\n")));

      Assert.Null(chords.GetChord(-1));
      Assert.Null(chords.GetChord(2));
      Assert.Equal("Cm", chords.GetChord(1).name);
      chords.SetOnlyCommon(true);
      // With the filter on, only one chord is active, so index 1 is out of range.
      Assert.Null(chords.GetChord(1));
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(120, 120)]
    [InlineData(400, 300)]
    public void TempoIsClampedAndSetsTheTickLength(int bpm, int expected)
    {
      TactPanel panel = new TactPanel();
      // The default tempo already sets the tick; for example, 120 bpm gives 60000/12/120 = 41 ms.
      Assert.Equal(60000 / 12 / panel.getTact(), Ui.Field<int>(panel, "timeToSleep"));

      // Tempos below 2 are raised to 2 and tempos above 300 are lowered to 300; the clamped value
      // is returned.
      Assert.Equal(expected, panel.setTact(bpm));
      Assert.Equal(60000 / 12 / expected, Ui.Field<int>(panel, "timeToSleep"));
    }

    [Theory]
    [InlineData(-1, 0)]
    [InlineData(5, 5)]
    [InlineData(13, 12)]
    public void BeatIsClampedToTwelve(int beat, int expected)
    {
      TactPanel panel = new TactPanel();
      // The beat is clamped to the range 0..12.
      panel.setBeat(beat);

      Assert.Equal(expected, panel.getBeat());
    }
  }
}

/*
 * One test a job of the program, each through MainForm or TactForm as the program builds them,
 * with the embedded chord data and the real resources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GuitarChords.Properties;
using Xunit;

namespace GuitarChords.Tests
{
  /// <summary>
  /// Ui's assembly attribute turns off parallel test runs, so these tests run one at a time, and
  /// Ui.Open's search of Application.OpenForms sees only the dialog this test opened.
  /// </summary>
  public class JobTests
  {
    /// <summary>
    /// First throws if no chord has that name, so each caller names a chord the embedded data
    /// holds.
    /// </summary>
    static MainForm WithChord(string name)
    {
      MainForm form = new MainForm();
      ListBox list = Ui.Find<ListBox>(form);
      list.SelectedItem = list.Items.Cast<Chord>().First(c => c.name == name);
      return form;
    }

    [Fact]
    public void StartListsEveryEmbeddedChordInOrder()
    {
      // Builds the expected names straight from the embedded resource, keeping the text before the
      // first ';' of each line, so the test follows the data rather than a fixed list.
      List<string> names = new List<string>();
      using (StreamReader reader = new StreamReader(typeof(MainForm).Assembly.GetManifestResourceStream("GuitarChords.GuitarChords.dat")))
        for (string line; (line = reader.ReadLine()) != null;)
          names.Add(line.Split(';')[0]);

      ListBox list = Ui.Find<ListBox>(new MainForm());

      // Without this check the test would pass on an empty resource, where both sequences are
      // empty.
      Assert.NotEmpty(names);
      // The list items are compared through ToString, so count and order must both match the file.
      Assert.Equal(names, list.Items.Cast<object>().Select(o => o.ToString()));
    }

    [Fact]
    public void ChoosingAChordDrawsItsDotsAndCrosses()
    {
      // C is x32010: the A string is pressed at fret 3, the low E string is muted.
      ChordsPanel panel = Ui.Find<ChordsPanel>(WithChord("C"));
      Bitmap bitmap = Ui.Paint(panel);

      // String 1 is the A string and column 2 is fret 3, so that cell's centre must hold the dot
      // colour.
      Assert.True(Ui.DotAt(bitmap, panel, 1, 2));
      int borderX = Ui.Field<int>(panel, "borderX");
      // Counts dark pixels in a 3x3 square that ends one pixel left of borderX and one pixel above
      // the given string's row.
      Func<Point, int> crossInk = p => Ui.Count(bitmap, new Rectangle(borderX - 4, p.Y - 4, 3, 3), c => c.R < 160);
      // The low E string is muted in x32010, so ink is expected there; the high E string (5) is
      // open, so none is.
      Assert.True(crossInk(Ui.Spot(panel, 0, 0)) > 0);
      Assert.Equal(0, crossInk(Ui.Spot(panel, 5, 0)));
    }

    [Fact]
    public void CommonBoxFiltersTheListAndKeepsIndicesInStep()
    {
      MainForm form = new MainForm();
      ListBox list = Ui.Find<ListBox>(form);
      CheckBox common = Ui.Find<CheckBox>(form, "Common");
      // The unfiltered count is kept so both clicks can be checked against it.
      int all = list.Items.Count;

      Ui.Click(common);
      // The range 1 to all-1 shows the filter drops some chords but not every one.
      Assert.InRange(list.Items.Count, 1, all - 1);
      Assert.All(list.Items.Cast<Chord>(), c => Assert.True(c.CommonChord));
      // Assert.Same needs the very Chord object the list shows, so the panel's chord has to be
      // looked up in the filtered list.
      list.SelectedIndex = list.Items.Count - 1;
      Assert.Same(list.SelectedItem, Ui.Field<Chord>(Ui.Find<ChordsPanel>(form), "chord"));

      // A second click clears the filter and restores the full count.
      Ui.Click(common);
      Assert.Equal(all, list.Items.Count);
    }

    [Fact]
    public void NoteBoxesPaintTheLabelsOnlyWhileChecked()
    {
      MainForm form = WithChord("C");
      ChordsPanel panel = Ui.Find<ChordsPanel>(form);
      CheckBox chordNotes = Ui.Find<CheckBox>(form, "Chord notes");
      CheckBox fretNotes = Ui.Find<CheckBox>(form, "Fret notes");
      Bitmap off = Ui.Paint(panel);
      // The dot on the A string at fret 3, and the open G string's cell at fret 2.
      Point dot = Ui.Spot(panel, 1, 2);
      // A 10x10 square around the dot's centre.
      Rectangle dotArea = new Rectangle(dot.X - 5, dot.Y - 5, 10, 10);
      int gapX = Ui.Field<int>(panel, "gapX"), gapY = Ui.Field<int>(panel, "gapY");
      Point cell = Ui.Spot(panel, 3, 1);
      // Stays 3 pixels inside each side of the column and 2 pixels below the cell's top edge, then
      // takes the upper half of the row gap less 3 pixels, so only label ink is counted there.
      Rectangle cellArea = new Rectangle(cell.X - gapX / 2 + 3, cell.Y - gapY / 2 + 2, gapX - 6, gapY / 2 - 3);
      Func<Color, bool> white = c => c.ToArgb() == Color.White.ToArgb();
      Func<Color, bool> ink = c => c.R < 200;

      // Each box is checked, painted and unchecked in turn, so each bitmap shows the effect of one
      // box alone.
      Ui.Click(chordNotes);
      Bitmap chordLabels = Ui.Paint(panel);
      Ui.Click(chordNotes);
      Ui.Click(fretNotes);
      Bitmap fretLabels = Ui.Paint(panel);
      Ui.Click(fretNotes);
      Bitmap offAgain = Ui.Paint(panel);

      // With both boxes off, the dot area has no white pixel.
      Assert.Equal(0, Ui.Count(off, dotArea, white));
      Assert.True(Ui.Count(chordLabels, dotArea, white) > 0);
      Assert.Equal(0, Ui.Count(off, cellArea, ink));
      Assert.True(Ui.Count(fretLabels, cellArea, ink) > 0);
      // The sum is zero only when both areas are blank again after the boxes are unchecked.
      Assert.Equal(0, Ui.Count(offAgain, cellArea, ink) + Ui.Count(offAgain, dotArea, white));
    }

    /// <summary>
    /// Stands in for both metronome sounds; Play is overridden, so the empty WAV passed to the base
    /// is never played.
    /// </summary>
    class Recorder : Sound
    {
      readonly List<bool> clicks;
      readonly bool accent;
      readonly Action after;

      public Recorder(List<bool> clicks, bool accent, Action after) : base(new byte[0])
      {
        this.clicks = clicks;
        this.accent = accent;
        this.after = after;
      }

      public override void Play()
      {
        // The click is recorded before the hook runs, so the hook sees a count that includes this
        // click.
        clicks.Add(accent);
        after();
      }
    }

    [Fact]
    public void MetronomeRunsUntilStoppedWithAnAccentEveryBeatthClick()
    {
      TactForm form = new TactForm();
      TactPanel panel = Ui.Find<TactPanel>(form);
      // The tempo list is the one that offers 298, and the beat list is the first other list box.
      ListBox bpm = form.Controls.OfType<ListBox>().First(l => l.Items.Contains(298));
      ListBox beat = form.Controls.OfType<ListBox>().First(l => l != bpm);
      Button button = Ui.Find<Button>(form);
      // Setting SelectedItem has to reach the panel; getTact and getBeat confirm that it did.
      bpm.SelectedItem = 298;
      beat.SelectedItem = 3;
      Assert.Equal(298, panel.getTact());
      Assert.Equal(3, panel.getBeat());

      List<bool> clicks = new List<bool>();
      Bitmap repaint = null;
      Action stopAtSeven = () =>
      {
        // A repaint while the loop runs, as when the panel is uncovered, must not start a second loop.
        if (clicks.Count == 1) repaint = Ui.Paint(panel);
        else if (clicks.Count == 7) Ui.Click(button);
      };
      // The accent sound records true and the plain sound records false, so the list shows the
      // accent pattern.
      panel.beatSound = new Recorder(clicks, true, stopAtSeven);
      panel.noBeatSound = new Recorder(clicks, false, stopAtSeven);
      Ui.Click(button);
      Assert.Equal("Stop", button.Text);
      Assert.True(panel.getOn());
      Ui.Paint(panel); // runs the loop until the seventh click presses Stop

      Assert.Equal("Start", button.Text);
      Assert.False(panel.getOn());
      // With beat 3 the accent falls on the fourth and seventh clicks, three apart, and the
      // seventh is the last because its hook presses Stop.
      Assert.Equal(new[] { false, false, false, true, false, false, true }, clicks);
      // The repaint taken at the first click must hold no pure red pixel.
      Assert.Equal(0, Ui.Count(repaint, new Rectangle(Point.Empty, repaint.Size), c => c.ToArgb() == Color.Red.ToArgb()));
      // Both sound resources must carry a WAV header, with "RIFF" at byte 0 and "WAVE" at byte 8.
      foreach (byte[] wav in new[] { Resources.beat, Resources.nobeat })
      {
        Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
        Assert.Equal("WAVE", Encoding.ASCII.GetString(wav, 8, 4));
      }
      Assert.NotEqual(Resources.beat, Resources.nobeat);
    }

    [Fact]
    public void ClosingTheRunningMetronomeEndsItsLoop()
    {
      List<bool> clicks = new List<bool>();
      Ui.Open<TactForm>(new MainForm(), "Tools", "Metronome", dialog =>
      {
        TactPanel panel = Ui.Find<TactPanel>(dialog);
        Button button = Ui.Find<Button>(dialog);
        // The loop must end when the dialog closes at the first click, not when Stop is pressed at the tenth.
        Action closeAtOne = () => { if (clicks.Count == 1) dialog.Close(); else if (clicks.Count == 10) Ui.Click(button); };
        panel.beatSound = new Recorder(clicks, true, closeAtOne);
        panel.noBeatSound = new Recorder(clicks, false, closeAtOne);
        // 300 is the highest tempo, so each tick lasts 60000/12/300 = 16 ms.
        panel.setTact(300);
        Ui.Click(button);
        panel.Update(); // runs the loop now
      });

      // A single click shows the loop ended as soon as the dialog closed.
      Assert.Single(clicks);
    }

    [Fact]
    public void RunPumpsMessagesForTenSecondsAndReturns()
    {
      // A background thread cannot keep the test process alive if Run never returns; the 15 s join
      // allows 5 s over the ten in the test's name.
      System.Threading.Thread run = new System.Threading.Thread(new TactPanel().Run) { IsBackground = true };
      run.Start();

      Assert.True(run.Join(15000));
    }

    [Fact]
    public void AboutPaintsTheBackgroundPicture()
    {
      Bitmap bitmap = null;
      Ui.Open<AboutForm>(new MainForm(), "Info", "About...", about => bitmap = Ui.Paint(about));
      Bitmap picture = Resources.AboutBackground;

      // The centre pixel of the painted form must equal the centre pixel of the picture.
      Assert.Equal(picture.GetPixel(picture.Width / 2, picture.Height / 2).ToArgb(),
                   bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2).ToArgb());
    }

    [Fact]
    public void ToolsTextOpensTheTextDialog()
    {
      int panels = 0;
      // The count is taken inside the callback because Open closes the dialog right after it.
      Ui.Open<TextForm>(new MainForm(), "Tools", "Text", text => panels = text.Controls.OfType<TextPanel>().Count());

      Assert.Equal(1, panels);
    }
  }
}

/*
 * Reads chord definitions one per text line, building a Chord from each and keeping two lists:
 * every chord, and the subset flagged common. A reference switched by SetOnlyCommon picks which
 * list callers get, so GetChords and GetChord always refer to the same active list.
 */
using System.Collections;
using System.IO;
using System.Text;
namespace GuitarChords
{
  /// <summary>
  /// Description: Holds chord definitions
  /// </summary>
  public class Chords
  {
    public bool OnlyCommon = false;
    /// <summary>
    /// Always points at chordsAll or chordsCommon itself, never a copy.
    /// </summary>
    protected ArrayList chords;
    protected ArrayList chordsAll = new ArrayList(1250);
	protected ArrayList chordsCommon = new ArrayList(100);

    public Chords(Stream stream)
    {
      chords = chordsAll;
      StreamReader sr = new StreamReader(stream,Encoding.Default);
      string line = sr.ReadLine();
      while(line!=null){
        Chord chord = new Chord(line);
        chords.Add(chord);
        if(chord.CommonChord){
          chordsCommon.Add(chord);
        }
        line = sr.ReadLine();
      }
      sr.Close();
      stream.Close();
    }
    
    public ArrayList GetChords()
    {
      return chords;
    }

    public Chord GetChord(int i)
    {
      // Out-of-range indices, including -1 for no selection, yield null.
      if(i<0 || i>=chords.Count) return null;
      return (Chord)chords[i];
    }

    public void SetOnlyCommon(bool only)
    {
      if(only){
        chords = chordsCommon;
      }else{
        chords = chordsAll;
      }
    }
  }
}

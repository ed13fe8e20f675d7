/*
 * Models a guitar chord as a name plus one fret number per string, parsed from a
 * semicolon-separated string, and maps string and fret pairs to note names through a static table.
 * The static constructor fills that table once, before any member of the class is used. An
 * instance starts with every string at -1 through Init and is then filled by SetChord. GetNote
 * reads the table at a string's stored fret, while FirstFret and LastFret find the span of fretted
 * positions, skipping open (0) and unplayed (-1) strings.
 */
using System;
using System.Windows.Forms;

namespace GuitarChords
{
	public class Chord
	{
		public enum guitarStrings {stringe, stringH, stringG, stringD, stringA, stringE};

		public const int MAX_FRETS = 6;

		/// <summary>
		/// Indexed as [string, fret]: 7 rows of 27 frets, where row 6 holds only empty strings.
		/// </summary>
		public static string[,] notes;

		public string name ="";
		/// <summary>
		/// One entry per string, where -1 marks an unplayed string and 0 looks up the note in
		/// column 0 of that string's row.
		/// </summary>
		protected int[] frets = new int[MAX_FRETS];
		public bool CommonChord;

		public Chord()
		{
			Init ();
		}

		public Chord(string chordString)
		{
			Init ();
			SetChord(chordString);
		}

		// Keine Bunde gespielt.
		public void Init()
		{
			for(int i=0; i <= 5; i++)
				frets[i] = -1;
		}

		/// <summary>
		/// Frets are accepted only up to 23, though the table has columns to 26, so any
		/// out-of-range string or fret yields an empty string instead of throwing; for example,
		/// GetNote(0, 5) returns "A".
		/// </summary>
		public static string GetNote(int stringNr, int fretNr)
		{
			if(stringNr < 0 || stringNr > 5)
				return "";

			if(fretNr < 0 || fretNr > 23)
				return "";
			return Chord.notes[stringNr, fretNr];
		}
		public string GetNote(int stringNr)
		{
			// An unplayed string (-1) returns an empty string before the -1 could be used as an
			// array index.
			if(stringNr < 0 || stringNr > 5 || frets[stringNr] == -1)
				return "";
			return Chord.notes[stringNr, frets[stringNr]];
		}

		public void SetChord(string chordString)
		{
			// Expects at least seven fields, name;f0;f1;f2;f3;f4;f5, with an optional eighth field
			// "C"; fewer fields throw IndexOutOfRangeException and a non-numeric fret throws
			// FormatException. For example, "A;0;2;2;2;0;-1;C" sets name "A", the six frets and
			// CommonChord.
			string[] splitted = chordString.Split(';');
			name = splitted[0];
			for(int i = 0; i <= 5; i++)
				frets[i]= Convert.ToInt32(splitted[i+1]);
			// CommonChord is only ever set to true here and never cleared, so a reused instance
			// keeps its earlier value.
			if(splitted.Length > 7 && "C".Equals(splitted[7].Trim()))
				CommonChord = true;
		}

		public int GetFret(int stringNr)
		{
			// There is no range check, so a string number outside 0 to 5 throws
			// IndexOutOfRangeException.
			return frets[stringNr];
		}

		public int FirstFret()
		{
			// If no string is fretted above 0, the start value 14 is returned; frets
			// {0,2,2,2,0,-1} give 2.
			int first = 14;
			foreach (int fretNr in frets)
				if(fretNr < first && fretNr > 0)
					first = fretNr;
			return first;
		}

		public int LastFret()
		{
			// Starting at 1 means an all-open or unplayed chord returns 1; frets {0,2,3,2,0,-1}
			// give 3.
			int last = 1;
			foreach (int fretNr in frets)
				if(fretNr > last && fretNr > 0)
					last = fretNr;
			return last;
		}

		public override string ToString()
		{
			return name;
		}

		static Chord()
		{
			notes = new string[7,27];
			notes[0,0] = "E"; notes[0,1] = "F"; notes[0,2] = "F#"; notes[0,3] = "G"; notes[0,4] = "G#"; notes[0,5] = "A"; notes[0,6] = "A#"; notes[0,7] = "B";
			notes[0,8] = "C"; notes[0,9] = "C#"; notes[0,10] = "D"; notes[0,11] = "D#";
			notes[0,12] = "E"; notes[0,13] = "F"; notes[0,14] = "F#"; notes[0,15] = "G"; notes[0,16] = "G#"; notes[0,17] = "A"; notes[0,18] = "A#"; notes[0,19] = "B";
			notes[0,20] = "C"; notes[0,21] = "C#"; notes[0,22] = "D"; notes[0,23] = "D#";
			notes[0,24] = "E"; notes[0,25] = "F"; notes[0,26] = "F#";

			notes[1,0] = "A"; notes[1,1] = "A#"; notes[1,2] = "B";
			notes[1,3] = "C"; notes[1,4] = "C#"; notes[1,5] = "D"; notes[1,6] = "D#"; notes[1,7] = "E";
			notes[1,8] = "F"; notes[1,9] = "F#"; notes[1,10] = "G"; notes[1,11] = "G#";
			notes[1,12] = "A"; notes[1,13] = "A#"; notes[1,14] = "B";
			notes[1,15] = "C"; notes[1,16] = "C#"; notes[1,17] = "D"; notes[1,18] = "D#"; notes[1,19] = "E";
			notes[1,20] = "F"; notes[1,21] = "F#"; notes[1,22] = "G"; notes[1,23] = "G#";
			notes[1,24] = "A"; notes[1,25] = "A#"; notes[1,26] = "B";

			notes[2,0] = "D"; notes[2,1] = "D#";
			notes[2,2] = "E"; notes[2,3] = "F"; notes[2,4] = "F#"; notes[2,5] = "G"; notes[2,6] = "G#"; notes[2,7] = "A";
			notes[2,8] = "A#"; notes[2,9] = "B"; notes[2,10] = "C"; notes[2,11] = "C#";
			notes[2,12] = "D"; notes[2,13] = "D#"; notes[2,14] = "E"; notes[2,15] = "F"; notes[2,16] = "F#"; notes[2,17] = "G"; notes[2,18] = "G#"; notes[2,19] = "A";
			notes[2,20] = "A#"; notes[2,21] = "B"; notes[2,22] = "C"; notes[2,23] = "C#";
			notes[2,24] = "D"; notes[2,25] = "D#"; notes[2,26] = "E";

			notes[3,0] = "G"; notes[3,1] = "G#"; notes[3,2] = "A";  notes[3,3] = "A#"; notes[3,4] = "B";
			notes[3,5] = "C"; notes[3,6] = "C#"; notes[3,7] = "D"; notes[3,8] = "D#"; notes[3,9] = "E";
			notes[3,10] = "F"; notes[3,11] = "F#"; notes[3,12] = "G"; notes[3,13] = "G#"; notes[3,14] = "A";
			notes[3,15] = "A#"; notes[3,16] = "B";
			notes[3,17] = "C"; notes[3,18] = "C#"; notes[3,19] = "D"; notes[3,20] = "D#"; notes[3,21] = "E";
			notes[3,22] = "F"; notes[3,23] = "F#"; notes[3,24] = "G"; notes[3,25] = "G#"; notes[3,26] = "A";

			notes[4,0] = "B"; 	notes[4,1] = "C"; notes[4,2] = "C#"; notes[4,3] = "D"; notes[4,4] = "D#";
			notes[4,5] = "E"; notes[4,6] = "F"; notes[4,7] = "F#"; notes[4,8] = "G"; notes[4,9] = "G#";
			notes[4,10] = "A"; notes[4,11] = "A#"; notes[4,12] = "B";
			notes[4,13] = "C"; notes[4,14] = "C#"; notes[4,15] = "D"; notes[4,16] = "D#"; notes[4,17] = "E";
			notes[4,18] = "F"; notes[4,19] = "F#"; notes[4,20] = "G"; notes[4,21] = "G#"; notes[4,22] = "A";
			notes[4,23] = "A#"; notes[4,24] = "B"; notes[4,25] = "C"; notes[4,26] = "C#";

			notes[5,0] = "E";
			notes[5,1] = "F"; notes[5,2] = "F#"; notes[5,3] = "G"; notes[5,4] = "G#"; notes[5,5] = "A";notes[5,6] = "A#";
			notes[5,7] = "B"; notes[5,8] = "C"; notes[5,9] = "C#"; notes[5,10] = "D"; notes[5,11] = "D#";
			notes[5,12] = "E"; notes[5,13] = "F"; notes[5,14] = "F#"; notes[5,15] = "G"; notes[5,16] = "G#"; notes[5,17] = "A";notes[5,18] = "A#";
			notes[5,19] = "B"; notes[5,20] = "C"; notes[5,21] = "C#"; notes[5,22] = "D"; notes[5,23] = "D#";
			notes[5,24] = "E"; notes[5,25] = "F"; notes[5,26] = "F#";

			notes[6,0] = ""; notes[6,1] = ""; notes[6,2] = ""; notes[6,3] = ""; notes[6,4] = ""; notes[6,5] = "";
			notes[6,6] = ""; notes[6,7] = ""; notes[6,8] = ""; notes[6,9] = ""; notes[6,10] = ""; notes[6,11] = "";
			notes[6,12] = ""; notes[6,13] = ""; notes[6,14] = ""; notes[6,15] = ""; notes[6,16] = ""; notes[6,17] = "";
			notes[6,18] = ""; notes[6,19] = ""; notes[6,20] = ""; notes[6,21] = ""; notes[6,22] = ""; notes[6,23] = "";
			notes[6,24] = ""; notes[6,25] = ""; notes[6,26] = "";
		}
	}
}

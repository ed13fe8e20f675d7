using System;
using System.Windows.Forms;

namespace GuitarChords
{
	public class Chord
	{
		public enum guitarStrings {stringe, stringH, stringG, stringD, stringA, stringE};

		public const int MAX_FRETS = 6;

		public static string[,] notes;

		public string name ="";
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
			if(stringNr < 0 || stringNr > 5 || frets[stringNr] == -1)
				return "";
			return Chord.notes[stringNr, frets[stringNr]];
		}

		public void SetChord(string chordString)
		{
			string[] splitted = chordString.Split(';');
			name = splitted[0];
			for(int i = 0; i <= 5; i++)
				frets[i]= Convert.ToInt32(splitted[i+1]);
			if(splitted.Length > 7 && "C".Equals(splitted[7].Trim()))
				CommonChord = true;
		}

		public int GetFret(int stringNr)
		{
			return frets[stringNr];
		}

		public int FirstFret()
		{
			int first = 14;
			foreach (int fretNr in frets)
				if(fretNr < first && fretNr > 0)
					first = fretNr;
			return first;
		}

		public int LastFret()
		{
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
			string[,] tempS = new string[7,27];
			tempS[0,0] = "E"; tempS[0,1] = "F"; tempS[0,2] = "F#"; tempS[0,3] = "G"; tempS[0,4] = "G#"; tempS[0,5] = "A"; tempS[0,6] = "A#"; tempS[0,7] = "B";
			tempS[0,8] = "C"; tempS[0,9] = "C#"; tempS[0,10] = "D"; tempS[0,11] = "D#";
			tempS[0,12] = "E"; tempS[0,13] = "F"; tempS[0,14] = "F#"; tempS[0,15] = "G"; tempS[0,16] = "G#"; tempS[0,17] = "A"; tempS[0,18] = "A#"; tempS[0,19] = "B";
			tempS[0,20] = "C"; tempS[0,21] = "C#"; tempS[0,22] = "D"; tempS[0,23] = "D#";
			tempS[0,24] = "E"; tempS[0,25] = "F"; tempS[0,26] = "F#";

			tempS[1,0] = "A"; tempS[1,1] = "A#"; tempS[1,2] = "B";
			tempS[1,3] = "C"; tempS[1,4] = "C#"; tempS[1,5] = "D"; tempS[1,6] = "D#"; tempS[1,7] = "E";
			tempS[1,8] = "F"; tempS[1,9] = "F#"; tempS[1,10] = "G"; tempS[1,11] = "G#";
			tempS[1,12] = "A"; tempS[1,13] = "A#"; tempS[1,14] = "B";
			tempS[1,15] = "C"; tempS[1,16] = "C#"; tempS[1,17] = "D"; tempS[1,18] = "D#"; tempS[1,19] = "E";
			tempS[1,20] = "F"; tempS[1,21] = "F#"; tempS[1,22] = "G"; tempS[1,23] = "G#";
			tempS[1,24] = "A"; tempS[1,25] = "A#"; tempS[1,26] = "B";

			tempS[2,0] = "D"; tempS[2,1] = "D#";
			tempS[2,2] = "E"; tempS[2,3] = "F"; tempS[2,4] = "F#"; tempS[2,5] = "G"; tempS[2,6] = "G#"; tempS[2,7] = "A";
			tempS[2,8] = "A#"; tempS[2,9] = "B"; tempS[2,10] = "C"; tempS[2,11] = "C#";
			tempS[2,12] = "D"; tempS[2,13] = "D#"; tempS[2,14] = "E"; tempS[2,15] = "F"; tempS[2,16] = "F#"; tempS[2,17] = "G"; tempS[2,18] = "G#"; tempS[2,19] = "A";
			tempS[2,20] = "A#"; tempS[2,21] = "B"; tempS[2,22] = "C"; tempS[2,23] = "C#";
			tempS[2,24] = "D"; tempS[2,25] = "D#"; tempS[2,26] = "E";

			tempS[3,0] = "G"; tempS[3,1] = "G#"; tempS[3,2] = "A";  tempS[3,3] = "A#"; tempS[3,4] = "B";
			tempS[3,5] = "C"; tempS[3,6] = "C#"; tempS[3,7] = "D"; tempS[3,8] = "D#"; tempS[3,9] = "E";
			tempS[3,10] = "F"; tempS[3,11] = "F#"; tempS[3,12] = "G"; tempS[3,13] = "G#"; tempS[3,14] = "A";
			tempS[3,15] = "A#"; tempS[3,16] = "B";
			tempS[3,17] = "C"; tempS[3,18] = "C#"; tempS[3,19] = "D"; tempS[3,20] = "D#"; tempS[3,21] = "E";
			tempS[3,22] = "F"; tempS[3,23] = "F#"; tempS[3,24] = "G"; tempS[3,25] = "G#"; tempS[3,26] = "A";

			tempS[4,0] = "B"; 	tempS[4,1] = "C"; tempS[4,2] = "C#"; tempS[4,3] = "D"; tempS[4,4] = "D#";
			tempS[4,5] = "E"; tempS[4,6] = "F"; tempS[4,7] = "F#"; tempS[4,8] = "G"; tempS[4,9] = "G#";
			tempS[4,10] = "A"; tempS[4,11] = "A#"; tempS[4,12] = "B";
			tempS[4,13] = "C"; tempS[4,14] = "C#"; tempS[4,15] = "D"; tempS[4,16] = "D#"; tempS[4,17] = "E";
			tempS[4,18] = "F"; tempS[4,19] = "F#"; tempS[4,20] = "G"; tempS[4,21] = "G#"; tempS[4,22] = "A";
			tempS[4,23] = "A#"; tempS[4,24] = "B"; tempS[4,25] = "C"; tempS[4,26] = "C#";

			tempS[5,0] = "E";
			tempS[5,1] = "F"; tempS[5,2] = "F#"; tempS[5,3] = "G"; tempS[5,4] = "G#"; tempS[5,5] = "A";tempS[5,6] = "A#";
			tempS[5,7] = "B"; tempS[5,8] = "C"; tempS[5,9] = "C#"; tempS[5,10] = "D"; tempS[5,11] = "D#";
			tempS[5,12] = "E"; tempS[5,13] = "F"; tempS[5,14] = "F#"; tempS[5,15] = "G"; tempS[5,16] = "G#"; tempS[5,17] = "A";tempS[5,18] = "A#";
			tempS[5,19] = "B"; tempS[5,20] = "C"; tempS[5,21] = "C#"; tempS[5,22] = "D"; tempS[5,23] = "D#";
			tempS[5,24] = "E"; tempS[5,25] = "F"; tempS[5,26] = "F#";

			tempS[6,0] = ""; tempS[6,1] = ""; tempS[6,2] = ""; tempS[6,3] = ""; tempS[6,4] = ""; tempS[6,5] = "";
			tempS[6,6] = ""; tempS[6,7] = ""; tempS[6,8] = ""; tempS[6,9] = ""; tempS[6,10] = ""; tempS[6,11] = "";
			tempS[6,12] = ""; tempS[6,13] = ""; tempS[6,14] = ""; tempS[6,15] = ""; tempS[6,16] = ""; tempS[6,17] = "";
			tempS[6,18] = ""; tempS[6,19] = ""; tempS[6,20] = ""; tempS[6,21] = ""; tempS[6,22] = ""; tempS[6,23] = "";
			tempS[6,24] = ""; tempS[6,25] = ""; tempS[6,26] = "";
			Chord.notes = tempS;
		}
	}
}

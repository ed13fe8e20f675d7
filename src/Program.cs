/*
 * Starts the Windows Forms message loop on an MTA-marked thread with the chord viewer as main
 * window.
 */
using System;
using System.Windows.Forms;

namespace GuitarChords
{
  static class Program
  {
    /// <summary>
    /// Der Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    [MTAThread]
    static void Main()
    {
      Application.Run(new MainForm());
    }
  }
}

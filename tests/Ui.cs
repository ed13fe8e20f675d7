/*
 * Test helpers: find a form's controls, raise the clicks and paints that Windows Forms would
 * raise, read a panel's layout after painting, and open a dialog from a menu and close it again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GuitarChords.Tests
{
  static class Ui
  {
    public static T Find<T>(Control parent, string text = null) where T : Control
    {
      return parent.Controls.OfType<T>().First(c => text == null || c.Text == text);
    }

    public static T Field<T>(object o, string name)
    {
      return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Raise(Control c, string method, EventArgs e)
    {
      typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
    }

    public static void Click(Control c)
    {
      Raise(c, "OnClick", EventArgs.Empty);
    }

    public static Bitmap Paint(Control c)
    {
      Bitmap bitmap = new Bitmap(c.ClientSize.Width, c.ClientSize.Height);
      using (Graphics g = Graphics.FromImage(bitmap))
        Raise(c, "OnPaint", new PaintEventArgs(g, c.ClientRectangle));
      return bitmap;
    }

    /// <summary>Centre of a ChordsPanel cell: string 0 (low E) is the bottom row.</summary>
    public static Point Spot(Control panel, int stringNr, int column)
    {
      int gapX = Field<int>(panel, "gapX");
      return new Point(Field<int>(panel, "borderX") + column * gapX + gapX / 2,
                       Field<int>(panel, "borderY") + Field<int>(panel, "gapY") * (5 - stringNr));
    }

    /// <summary>Whether the painted bitmap holds a chord dot's dark blue at that cell's centre.</summary>
    public static bool DotAt(Bitmap bitmap, Control panel, int stringNr, int column)
    {
      Point p = Spot(panel, stringNr, column);
      return bitmap.GetPixel(p.X, p.Y).ToArgb() == Color.FromArgb(0, 0, 139).ToArgb();
    }

    public static int Count(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
    {
      int n = 0;
      for (int x = area.Left; x < area.Right; x++)
        for (int y = area.Top; y < area.Bottom; y++)
          if (match(bitmap.GetPixel(x, y))) n++;
      return n;
    }

    /// <summary>Clicks a menu item of the main window, checks the dialog it shows, then closes it.</summary>
    public static void Open<T>(Form main, string menu, string item, Action<T> check) where T : Form
    {
      T dialog = null;
      Timer timer = new Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
        if (dialog == null) return;
        timer.Stop();
        check(dialog);
        dialog.Close();
      };
      timer.Start();
      main.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == menu)
        .MenuItems.Cast<MenuItem>().First(m => m.Text == item).PerformClick();
      Assert.NotNull(dialog);
    }
  }
}

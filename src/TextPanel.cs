/*
 * Panel that fills itself white and writes the word test in a small monospace font at a fixed
 * point.
 */
using System.Drawing;
using System.Windows.Forms;
namespace GuitarChords
{
  class TextPanel : Panel
  {
    public TextPanel()
    {
      InitializeComponent();
    }
    
    private void InitializeComponent()
    {
    }
    
    protected void PaintTest1(PaintEventArgs e)
    {
    }  
    
    protected override void OnPaint(PaintEventArgs e)
    {
      SolidBrush wBrush = new SolidBrush(Color.White);
      e.Graphics.FillRectangle(wBrush,0,0,this.Size.Width,this.Size.Height);
      SolidBrush brush = new SolidBrush(Color.Black);
      Font font= new Font(FontFamily.GenericMonospace,8);
      // The position 99,99 is fixed, so on a panel smaller than that the text lies outside the
      // visible area.
      e.Graphics.DrawString("test",font,brush,99,99);
      wBrush.Dispose(); brush.Dispose(); font.Dispose();
    }
    
    protected void GetSizeTest(PaintEventArgs e)
    {
    }
  }  
}

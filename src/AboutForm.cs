/*
 * Dialog that, on every repaint, stretches the whole given bitmap over its client area, scaling
 * the full source image to the window size.
 */
using System.Drawing;
using System.Windows.Forms;
namespace GuitarChords
{
  public class AboutForm : Form
  {
    Bitmap backgroundImage;

    public AboutForm(Bitmap backgroundImage)
    {
      this.backgroundImage = backgroundImage;
      InitializeComponent();
    }
  
    private void InitializeComponent()
    {
      this.ClientSize = new System.Drawing.Size(240, 320);
    }
    
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint (e);
      e.Graphics.DrawImage(backgroundImage,ClientRectangle,new Rectangle(0,0,backgroundImage.Width,backgroundImage.Height),GraphicsUnit.Pixel);
    }
  }
}

/*
 * Dialog hosting a TextPanel that fills the form minus 5-pixel margins, sized once from the form's
 * initial outer size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace GuitarChords
{
  public class TextForm : Form
  {
    private TextPanel panel;
    public int borderX = 5;
    public int borderY = 5;
    
    public TextForm()
    {
      // The InitializeComponent() call is required for Windows Forms designer support.
      InitializeComponent();
    }
    
    private void InitializeComponent()
    {
      panel = new TextPanel();
      panel.Location = new Point(borderX,borderY);
      panel.Size = new Size(this.Size.Width-2*borderX,this.Size.Height-2*borderY);
      
      this.Controls.Add(panel);
      
      this.Text = "Text";
    }
    
    public void ListBoxBeatChanged(object sender, EventArgs e)
    {
    }
  }
}

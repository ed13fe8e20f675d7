/*
 * Metronome dialog: the tempo and beats-per-bar list boxes push their selections into a TactPanel,
 * and a Start/Stop button switches it. Controls are laid out once from the form's initial size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace GuitarChords
{
  public class TactForm : System.Windows.Forms.Form
  {
    private TactPanel panel;
    private ListBox listBoxBeat;
    private ListBox listBoxTact;
    private Button buttonStart;
    
    public TactForm()
    {
      InitializeComponent();
    }
    
    /// <summary>
    /// Setting the default selections 90 and 4 already fires the change handlers, and the explicit
    /// set calls that follow repeat them.
    /// </summary>
    private void InitializeComponent()
    {
      int borderX = this.Size.Width/20;
      int borderY = this.Size.Height/20;
      Label labelBeat = new Label();
      Label labelTact = new Label();
      
      int labelHeight = labelBeat.Size.Height+3;
      int listBoxHeight = (int)(this.Size.Height*0.66);
      int panelHeight = this.Size.Height-listBoxHeight-(int)(3.5*borderY)-labelHeight;
      int w = (this.Size.Width-(int)(2.5*borderX))/2;
      int panelWidth = this.Size.Width-2*borderX;
      int h=borderY;

   		
      panel = new TactPanel();
      panel.Location = new Point(borderX,h);
      panel.Size = new Size(panelWidth,panelHeight);
      h+=panelHeight+borderY;

      labelTact.Location = new Point(borderX,h);
      labelTact.Size = new Size(w,labelHeight);
      labelTact.Text = "BPM";
      h+=labelHeight+borderY/2;
   		
      listBoxTact = new ListBox();
      listBoxTact.Location = new Point(borderX,h);
      listBoxTact.Size = new Size(w,listBoxHeight);
      for(int i=10;i<300;i+=2)
      {
        listBoxTact.Items.Add(i);
      }
      listBoxTact.SelectedIndexChanged += new EventHandler(listBoxTactChanged);
      listBoxTact.SelectedItem = 90;
      h=h-labelHeight-borderY/2;

      labelBeat.Location = new Point((int)(1.5*borderX+w),h);
      labelBeat.Size = new Size(w,labelHeight);
      labelBeat.Text = "Beat";
      h+=labelHeight+borderY/2;

      listBoxBeat = new ListBox();
      listBoxBeat.Location = new Point((int)(1.5*borderX+w),h);
      listBoxBeat.Size = new Size(w,listBoxHeight/2);
      for(int i=1;i<12;i++)
      {
        listBoxBeat.Items.Add(i);
      }
      listBoxBeat.SelectedIndexChanged += new EventHandler(ListBoxBeatChanged);
      listBoxBeat.SelectedItem = 4;
      panel.setBeat((int)listBoxBeat.SelectedItem);
      panel.setTact((int)listBoxTact.SelectedItem);
      h+=listBoxBeat.Size.Height;

      buttonStart = new Button();
      buttonStart.Location = new Point((int)(1.5*borderX+w),h);
      buttonStart.Size = new Size(w,listBoxHeight/2);
      buttonStart.Text = "Start";
      buttonStart.Click += new EventHandler(ButtonStartClicked);

      this.Controls.Add(panel);
      this.Controls.Add(labelBeat);
      this.Controls.Add(labelTact);
      this.Controls.Add(listBoxBeat);
      this.Controls.Add(listBoxTact);
      this.Controls.Add(buttonStart);

      this.Text = "Taktell";
    }
    
    public void ListBoxBeatChanged(object sender, EventArgs e)
    {
      panel.setBeat((int)listBoxBeat.SelectedItem);
    }
    
    public void listBoxTactChanged(object sender, EventArgs e)
    {
      panel.setTact((int)listBoxTact.SelectedItem);
    }
    
    protected override void OnClosed(EventArgs e)
    {
      // Closing the dialog while the metronome runs ends the paint loop, so ShowDialog can return.
      panel.setOn(false);
      base.OnClosed(e);
    }
    
    public void ButtonStartClicked(object sender, EventArgs e)
    {
      // The button caption doubles as the running state.
      if(buttonStart.Text=="Start")
      {
        buttonStart.Text="Stop";
        panel.setOn(true);
      }
      else
      {
        buttonStart.Text="Start";
        panel.setOn(false);
      }
      // Invalidate only schedules a repaint; the panel's paint handler then runs the metronome
      // loop while on is set.
      panel.Invalidate();
    }
  }
}

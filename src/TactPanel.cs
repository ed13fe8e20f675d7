/*
 * Runs the metronome inside its paint handler: while on is set, OnPaint loops, drawing red bars
 * that sweep right, then erasing them sweeping left, pumping messages with Application.DoEvents
 * and sleeping out each tick. Each time the sweep reaches either end a click plays, an accented
 * one every beat-th click. setTact turns BPM into a tick length so one sweep across all bars lasts
 * one beat. setOn(false), reached through a button click handled inside DoEvents, ends the loop.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GuitarChords.Properties;
namespace GuitarChords
{
  class TactPanel : Panel
  {
    /// <summary>
    /// Number of bar slots, also the ticks per sweep used when setTact derives the tick length.
    /// </summary>
    protected int bars = 12;
    /// <summary>
    /// Set by every setter; the paint loop consumes it by clearing the panel once.
    /// </summary>
    protected bool init = true;
    /// <summary>
    /// Set while OnPaint runs the loop, so a repaint that DoEvents dispatches does not start another.
    /// </summary>
    protected bool running;
    protected bool on;
    protected bool directionRight = true;
    /// <summary>
    /// Clicks since the last accent; starts at 0.
    /// </summary>
    protected int current;
    /// <summary>
    /// Current slot of the sweep, from 0 to bars.
    /// </summary>
    protected int position;
    protected int border;
    protected int barGapX = 5;
    protected int barX;
    protected int barY;
    int tact = 90;
    int beat = 4;
    public Sound beatSound;
    public Sound noBeatSound;
    /// <summary>
    /// Tick length in milliseconds; 90 BPM gives 60000/12/90 = 55.
    /// </summary>
    protected int timeToSleep = 55;
    SolidBrush brushRed = new SolidBrush(Color.Red);
    SolidBrush brushWhiteSmoke = new SolidBrush(Color.WhiteSmoke);
    
    public TactPanel()
    {
      InitializeComponent();
      beatSound = new Sound(Resources.beat);
      noBeatSound = new Sound(Resources.nobeat);
    }
    
    protected override void Dispose(bool disposing)
    {
      // Clearing on makes a running paint loop leave at its next check.
      this.on = false;
      if(disposing)
      {
        brushRed.Dispose();
        brushWhiteSmoke.Dispose();
      }
      base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
    }
    
    protected void DrawBackground(PaintEventArgs e)
    {
      e.Graphics.FillRectangle(brushWhiteSmoke,0,0,this.Size.Width,this.Size.Height);
      Pen p = new Pen(Color.Black);      
      e.Graphics.DrawRectangle(p,0,0,this.Size.Width-1,this.Size.Height-1);
      p.Dispose();
    }
    
    protected void Tick(PaintEventArgs e)
    {
      if(directionRight)
      {
        // Slot is computed before position moves on; reaching bars turns the sweep around.
        int x = border+(barX+barGapX)*(position++);

        if(position==bars)
        {
          directionRight = false;
        }
        e.Graphics.FillRectangle(brushRed,x,border,barX,barY);
      }
      else
      {
        // Uses the slot before decrementing; reaching 0 turns the sweep back right.
        int x = border+(barX+barGapX)*(position--);
        if(position==0)
        {
          directionRight = true;
        }
        if(position<(bars-1)) 
          e.Graphics.FillRectangle(brushWhiteSmoke,x,border,barX,barY);
      }
      
      // With beat 4, current goes 0,1,2,3 giving plain clicks, then 4 gives an accent and resets
      // to 1, so after that every fourth click is accented.
      if(position==0 || position==bars)
      {
        if((current++)>=beat)
        {
          current = 1;
          Play(true);
        }
        else
        {
          Play(false);
        }
      }
    }
    
    protected override void OnPaint(PaintEventArgs e)
    {
      // With 12 bars, a gap of 5 and a 200-pixel width: barX (200-65)/12 = 11, border (200-192)/2
      // = 4, barY height minus 8.
      barX = (this.Size.Width - (bars+1)*barGapX)/bars;
      border = (this.Size.Width - (barGapX+barX) * bars) / 2;
      barY = this.Size.Height-2*border;
    
      DrawBackground(e);
      if(running) return;
      running = true;

      DateTime start;
      int elapsed=0;
      // DoEvents lets the Stop click and other messages run inside this loop; the sleep subtracts
      // the time spent drawing and is never negative.
      while(on)
      {
        start = DateTime.Now;
        if(init)
        {
          init = false;
          DrawBackground(e);
        }
        Tick(e);
        Application.DoEvents();
        elapsed=(int)(DateTime.Now-start).TotalMilliseconds;
        elapsed=timeToSleep-elapsed;
        if(elapsed<0) elapsed=0;
        Thread.Sleep(elapsed);
      }
      running = false;
    }
    
    public void Run()
    {
      for(int i=0;i<10;i++)
      {
        Application.DoEvents();
        Thread.Sleep(1000);
      }
    }

    public bool getOn()
    {
      return on;
    }
    
    public void setOn(bool pOn)
    {
      init = true;
      this.on=pOn;
    }
    
    public int getBeat()
    {
      return beat;
    }
    
    public void setBeat(int pBeat)
    {
      init = true;
      // Clamped to 0..12; with 0 the accent test always passes, so every click is accented.
      if(pBeat<=0)
      {
        beat = 0;
      }
      else if(pBeat>=12)
      {
        beat = 12;
      }
      else
      {
        beat = pBeat;
      }
    }
    
    public int getTact()
    {
      return tact;
    }
    
    public int setTact(int pTact)
    {
      init = true;
      // Clamped to 2..300 before the tick length is derived.
      if(pTact<=2)
      {
        tact = 2;
      }
      else if(pTact>=300)
      {
        tact = 300;
      }
      else
      {
        tact = pTact;
      }
      // Integer division: 300 BPM gives 60000/12/300 = 16 ms.
      timeToSleep=60000/bars/tact;
      return tact;
    }
    
    private void Play(bool pBeat)
    {
      // Any exception from playing is swallowed; a message appears only when the last Win32 error
      // is nonzero.
      int error=0;
      try
      {
        if(pBeat)
        {
          beatSound.Play();
        }
        else
        {
          noBeatSound.Play();
        }
      }
      catch
      {
        error = Marshal.GetLastWin32Error();
        if(error!=0)
        {
          MessageBox.Show("Error " + error.ToString() + "PlaySound() failed");
        }
      }

    }
  }
}

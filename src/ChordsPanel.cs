/*
 * Draws a six-string, six-fret chord diagram: OnPaint first paints the grid, string names and
 * optional per-fret note labels, then the current chord's fret numbers, dots and crosses.
 * DrawBackground measures the letter G and derives borders and gaps into fields that DrawChord and
 * the dot size reuse, so it must run first in each paint. When a chord reaches past fret 6, the
 * visible window starts at its first fret; both drawing steps compute that window the same way.
 * The public setters store state and repaint immediately.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace GuitarChords
{
  class ChordsPanel : Panel
  {
    /// <summary>
    /// Last non-null chord shown; ShowChord ignores null, so it is never cleared once set.
    /// </summary>
    private Chord chord;
    private int borderX;
    private int borderY;
    /// <summary>
    /// Layout values written by DrawBackground on each paint and read by DrawChord; zero until the
    /// first paint.
    /// </summary>
    private SizeF sizeG;
    private int gapX;
    private int gapY;
    private bool showNote;
    private bool showBackgroundNote;

    public ChordsPanel()
    {
      InitializeComponent();
    }
    
    private void InitializeComponent()
    {
    }
    
    public void ShowChord(Chord chord)
    {
      if(chord==null) return;
      this.chord = chord;
      this.Refresh();
    }
    
    public void ShowNote(bool showNote)
    {
      this.showNote = showNote;
      this.Refresh();
    }
    
    public void ShowBackgroundNote(bool showBackgroundNote)
    {
      this.showBackgroundNote = showBackgroundNote;
      this.Refresh();
    }
    
    protected override void OnMouseDown(MouseEventArgs e)
    {
      // Mouse presses are raised as Click events of the panel.
      base.OnClick(e);
    }
    
    protected void DrawBackground(PaintEventArgs e)
    {
      Font font = new Font(FontFamily.GenericSerif,10);
      SolidBrush brush = new SolidBrush(Color.Black);
      SolidBrush wBrush = new SolidBrush(Color.WhiteSmoke);
      Pen dotPen = new Pen(Color.Black);
      Pen bPen = new Pen(Color.DarkGray);
      e.Graphics.FillRectangle(wBrush,0,0,this.Size.Width,this.Size.Height);
      e.Graphics.DrawRectangle(bPen,0,0,this.Size.Width-1,this.Size.Height-1);		
      sizeG = e.Graphics.MeasureString("G",font);
      
      // Geometry follows the G size: left border about 1.9 letter widths, top and bottom borders
      // 1.2 letter heights, six fret columns across the rest and five string gaps. A G of 8x15 on
      // a 216x150 panel gives borderX 15, gapSub 2, borderY 18, gapX (216-15-2)/6 = 33, gapY
      // (150-36)/5 = 22.
      borderX = (int)(sizeG.Width*1.9);
      int gapSub = (int)(sizeG.Width*.3);
      borderY = (int)(sizeG.Height*1.2);
      gapX = (this.Size.Width-borderX-gapSub)/6;
      gapY = (this.Size.Height-2*borderY)/5;
      
      int to = borderY+5*gapY;
      int x,y;
      // Seven vertical fret lines, each three pixels wide (gray, black, gray) centred on
      // borderX+x*gapX; y holds the x coordinate here.
      for(x=0;x<7;x++)
      {
        y = borderX+x*gapX-1;
        e.Graphics.DrawLine(bPen,y,borderY,y,to);
        y++;
        e.Graphics.DrawLine(dotPen,y,borderY,y,to);
        y++;
        e.Graphics.DrawLine(bPen,y,borderY,y,to);
      }
      
      // Six horizontal string lines, the first at borderY.
      for(x=0;x<6;x++){
        e.Graphics.DrawLine(dotPen,borderX,borderY+x*gapY,borderX+6*gapX,borderY+x*gapY);
      }
      // String names run from high e on the top line to low E on the bottom, each vertically
      // centred on its line; y is the x position and x the y position.
      y = gapSub;
      x = borderY-(int)(sizeG.Height/2);
      e.Graphics.DrawString("e",font,brush,y,x);x+=gapY;
      e.Graphics.DrawString("B",font,brush,y,x);x+=gapY;
      e.Graphics.DrawString("G",font,brush,y,x);x+=gapY;
      e.Graphics.DrawString("D",font,brush,y,x);x+=gapY;
      e.Graphics.DrawString("A",font,brush,y,x);x+=gapY;
      e.Graphics.DrawString("E",font,brush,y,x);
      
      if(showBackgroundNote)
      {
        SolidBrush gBrush = new SolidBrush(Color.DimGray);
        
        int xt,yt;
        // Labels are centred in each fret column, half a gap right of the first fret line.
        x = borderX + gapX/2 - 2;
        
        // Same window rule as DrawChord, so the labels line up with the dots.
        int fromFret = 1;
        if(chord!=null){
          int lastFret = chord.LastFret();
          if(lastFret>6){
            fromFret = chord.FirstFret();
          }
        }
        
        string s = null;
        for(xt = 0; xt<6; xt++)
        {
          y = borderY - (int)(sizeG.Height/2) + 1;
          // Rows are filled from the top with yt counting 5 down to 0, matching DrawChord, which
          // draws string 5-i on row i.
          for(yt = 5; yt>=0; yt--)
          {
            s = Chord.GetNote(yt,xt+fromFret);
            SizeF sg = e.Graphics.MeasureString(s,font);
            // Shifting left by 40% of the label width roughly centres it on the column.
            gapSub = (int)(sg.Width * .4);
            e.Graphics.DrawString(s,font,gBrush,x-gapSub,y);
            y+=gapY;
          }
          x+=gapX;
        }      
        gBrush.Dispose();
      }
      font.Dispose(); brush.Dispose(); wBrush.Dispose(); dotPen.Dispose(); bPen.Dispose();
    }
    
    protected void DrawChord(PaintEventArgs e)
    {
      if(chord==null) return;

      Font font = new Font(FontFamily.GenericSerif,8);
      SolidBrush brush = new SolidBrush(Color.Black);
      
      // If any fret used lies past 6, the window starts at the chord's first fret; if FirstFret is
      // 8, the columns are labelled 8 to 13.
      int lastFret = chord.LastFret();
      int fromFret = 1;
      if(lastFret>6){
        fromFret = chord.FirstFret();
      }
      // Fret numbers go along the top edge, a little right of each column's left line.
      int y = -1;
      int x = borderX + gapX/8;

      for(int i=fromFret;i<fromFret+6;i++)
      {
        e.Graphics.DrawString(Convert.ToString(i),font,brush,x,y);
        x+=gapX;
      }

      int f;

      for(int i=0;i<6;i++)
      {
        y = borderY+gapY * i;
        // Row i shows string 5-i, so the top row is string 5.
        f = chord.GetFret(5-i);
        
        // -1 draws a cross on the first fret line, 0 draws nothing, and any other fret gets a dot
        // in its column counted from fromFret.
        if(f==-1)
        {
          DrawCross(e,borderX,borderY+gapY*i,(int)sizeG.Width/3);
        }
        else if(f==0)
        {
        }
        else
        {
          // Dot centre: with f 3, fromFret 1, borderX 15 and gapX 33 this gives 15+66+16 = 97.
          x = borderX + (f-fromFret)*gapX + gapX/2;
          if(showNote)
          {
            // Note dots are (G width + 1) * 2 wide so the name fits, e.g. 18 for a width of 8,
            // against 8 for plain dots.
            DrawDot(e,x,y,(int)(sizeG.Width+1)*2,chord.GetNote(5-i));
          }
          else
          {
            DrawDot(e,x,y,(int)sizeG.Width);
          }
        }
      }
      font.Dispose(); brush.Dispose();
    }
    
    protected void DrawDot(PaintEventArgs e, int x, int y, int size)
    {
      SolidBrush brush = new SolidBrush(Color.DarkBlue);
      e.Graphics.FillEllipse(brush, x - size/2,y - size/2,size,size);
      
      Pen p = new Pen(Color.Black);
      e.Graphics.DrawEllipse(p,x - size/2, y - size/2, size,size);
      brush.Dispose(); p.Dispose();
    }
    
    protected void DrawDot(PaintEventArgs e, int x, int y, int size, string dotText)
    {
      Font font = new Font(FontFamily.GenericSerif,10);
      SolidBrush wBrush = new SolidBrush(Color.White);
      SolidBrush brush = new SolidBrush(Color.DarkBlue);
      e.Graphics.FillEllipse(brush, x - size/2,y - size/2,size,size);
      
      Pen p = new Pen(Color.Black);
      e.Graphics.DrawEllipse(p,x - size/2, y - size/2, size,size);
      
      // Without text the result matches the plain dot; the label is centred and nudged one pixel
      // right and down.
      if(dotText!=null)
      {
        SizeF fTextSize = e.Graphics.MeasureString(dotText,font);
        e.Graphics.DrawString(dotText,font,wBrush,(x-fTextSize.Width/2)+1,(y-fTextSize.Height/2)+1);
      }
      font.Dispose(); wBrush.Dispose(); brush.Dispose(); p.Dispose();
    }
    
    /// <summary>
    /// Both diagonals span 2*size around the given centre.
    /// </summary>
    protected void DrawCross(PaintEventArgs e, int x, int y, int size)
    {
      Pen p = new Pen(Color.Black);
      e.Graphics.DrawLine(p,x-size,y-size,x+size,y+size);
      e.Graphics.DrawLine(p,x-size,y+size,x+size,y-size);
      p.Dispose();
    }
    
    
    /// <summary>
    /// Background must come first because it sets the layout fields DrawChord uses.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      DrawBackground(e);
      DrawChord(e);
    }
  }  
}

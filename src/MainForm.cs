/*
 * Builds the main window: chord definitions are loaded from an embedded resource into Chords,
 * listed as Chord objects in a list box, and the selected one is passed to a ChordsPanel to draw.
 * Three check boxes switch the Chords filter between all and common chords and toggle note labels
 * on the panel. The Common box rebuilds the list from whatever collection Chords now returns, so
 * list indices always match Chords' active list. Layout is computed once in the constructor from
 * the client size at that moment, so resizing later does not move the controls. Menu items open
 * the metronome and about dialogs modally or exit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using GuitarChords.Properties;

namespace GuitarChords{
	public class MainForm : Form
	{
		/// <summary>
		/// Single source of chord data; its current filter decides both what the list shows and how
		/// a list index maps to a chord.
		/// </summary>
		Chords chords;
		ChordsPanel panel;
		ListBox listBox;
		CheckBox commonChordsCB;
    CheckBox notesCB;
    CheckBox backgroundNotesCB;
    /// <summary>
    /// Loaded once here and handed to every AboutForm that is opened.
    /// </summary>
    private Bitmap backgroundImage;
    private MenuItem menuTools;
    private MenuItem menuTact;
    private MenuItem menuSettings;
    private System.ComponentModel.IContainer components;
    private MenuItem menuText;    
    private MenuItem menuExit;
    private MenuItem menuInfo;
    private MenuItem menuAbout;

		public MainForm()
		{
      InitializeComponent();
      Assembly asm = Assembly.GetExecutingAssembly();
      backgroundImage = Resources.AboutBackground;
      // GetManifestResourceStream returns null when no resource has this name, and the Chords
      // constructor would then fail when it creates its reader.
      Stream chordsStream = asm.GetManifestResourceStream("GuitarChords.GuitarChords.dat");
			chords = new Chords(chordsStream);

      this.Menu = new MainMenu();

      menuTools = new MenuItem();
      menuTools.Text = "Tools";
      this.Menu.MenuItems.Add(menuTools);

      menuTact = new MenuItem();
      menuTact.Text = "Metronome";
      menuTools.MenuItems.Add(menuTact);
      menuTact.Click += new EventHandler(MenuToolsTact);
      
      menuText = new MenuItem();
      menuText.Text = "Text";
      menuTools.MenuItems.Add(menuText);
      menuText.Click += new EventHandler(MenuToolsText);

      menuExit = new MenuItem();
      menuExit.Text = "Exit";
      menuTools.MenuItems.Add(menuExit);
      menuExit.Click += new EventHandler(MenuToolsExit);

      menuInfo = new MenuItem();
      menuInfo.Text = "Info";
      this.Menu.MenuItems.Add(menuInfo);

      menuAbout = new MenuItem();
      menuAbout.Text = "About...";
      menuInfo.MenuItems.Add(menuAbout);
      menuAbout.Click += new EventHandler(MenuInfoAbout);

			// Margins are 5% of each side; the panel spans the width minus both margins and takes
			// half the height, but never more than 0.7 of its width. For a 240x300 client area:
			// borderX 12, borderY 15, panelWidth 216, panelHeight 150 (0.7*216 is 151.2, so it
			// stays).
			int borderX = this.ClientSize.Width/20;
			int borderY = this.ClientSize.Height/20;
			int panelWidth = this.ClientSize.Width-2*borderX;
			int panelHeight = this.ClientSize.Height/2;
			if(panelHeight>panelWidth*0.7){
				panelHeight = (int)(panelWidth*0.7);
			}
			int listBoxWidth = (int)(this.ClientSize.Width*0.4);
			// The list box gets the height left above the panel after 2.5 margins, and the check
			// boxes share the remaining width in three rows. Continuing the example: listBoxHeight
			// 300-150-37 = 113, checkBoxWidth 240-96-36 = 108, checkBoxHeight (113-22)/3 = 30.
			int listBoxHeight = this.ClientSize.Height-panelHeight-(int)(2.5*borderY);
			int checkBoxWidth = this.ClientSize.Width-listBoxWidth-3*borderX;
			int checkBoxHeight = (listBoxHeight-(int)(borderY*1.5))/3;
			
			listBox = new ListBox();
			listBox.Location = new Point(borderX,borderY);
			listBox.Size = new Size(listBoxWidth,listBoxHeight);
			
			// The list box displays each Chord through its ToString text; item index equals the
			// index in Chords' active collection.
			ArrayList chordList = chords.GetChords();
			foreach(Chord chord in chordList){
				listBox.Items.Add(chord);
			}
			listBox.SelectedIndexChanged += new EventHandler(listBoxClick);

      int checkBoxY = borderY;
      commonChordsCB = new CheckBox();
      commonChordsCB.Location = new Point(listBoxWidth+2*borderX,checkBoxY);
      commonChordsCB.Size = new Size(checkBoxWidth,checkBoxHeight);
      // Wired to Click; by the time Click is raised the box has already toggled, so the handler
      // reads the new Checked value.
      commonChordsCB.Click+=new EventHandler(CommonChordsCBCheckedChanged);
      commonChordsCB.Text = "Common";
      commonChordsCB.BackColor = Color.Transparent;
      checkBoxY += checkBoxHeight+borderY/2;

      notesCB = new CheckBox();
      notesCB.Location = new Point(listBoxWidth+2*borderX,checkBoxY);
      notesCB.Size = new Size(checkBoxWidth,checkBoxHeight);
      notesCB.Click+=new EventHandler(NotesCBCheckedChanged);
      notesCB.Text = "Chord notes";
      notesCB.BackColor = Color.Transparent;
      checkBoxY += checkBoxHeight+borderY/2;

      backgroundNotesCB = new CheckBox();
      backgroundNotesCB.Location = new Point(listBoxWidth+2*borderX,checkBoxY);
      backgroundNotesCB.Size = new Size(checkBoxWidth,checkBoxHeight);
      backgroundNotesCB.Click+=new EventHandler(BackgroundNotesCBCheckedChanged);
      backgroundNotesCB.Text = "Fret notes";
      backgroundNotesCB.BackColor = Color.Transparent;
			
			panel = new ChordsPanel();
			// The panel sits below the list box with one and a half margins of spacing.
			panel.Location = new Point(borderX,listBoxHeight+(int)(1.5*borderY));
			panel.Size = new Size(panelWidth,panelHeight);

			this.Controls.Add(listBox);
      this.Controls.Add(commonChordsCB);
      this.Controls.Add(notesCB);
      this.Controls.Add(backgroundNotesCB);
			this.Controls.Add(panel);
			
			this.Text = "quadeno GuitarChords";
		}
    /// <summary>
    /// A selection of none gives index -1, for which GetChord returns null and ShowChord ignores
    /// it, so the last drawing stays.
    /// </summary>
    protected void listBoxClick(object sender,EventArgs e){
      ListBox listBox = (ListBox)sender;
      panel.ShowChord(chords.GetChord(listBox.SelectedIndex));
    }
    private void CommonChordsCBCheckedChanged(object sender, EventArgs e)
    {
      CheckBox cb = (CheckBox)sender;
      // Only swaps the collection Chords hands out, so the list must be refilled from it to keep
      // indices in step.
      chords.SetOnlyCommon(cb.Checked);
      // Clearing the items also resets the selection to none.
      listBox.Items.Clear();
			ArrayList chordList = chords.GetChords();
			foreach(Chord chord in chordList){
				listBox.Items.Add(chord);
			}
			// GetChord returns null when nothing is selected, which leaves the panel's current
			// chord in place.
			Chord c = chords.GetChord(listBox.SelectedIndex);
			if(c!=null){
				panel.ShowChord(c);
			}
    }
    /// <summary>
    /// Each box just forwards its state; the panel stores it and repaints at once.
    /// </summary>
    private void NotesCBCheckedChanged(object sender, EventArgs e){
      panel.ShowNote(notesCB.Checked);
    }
    private void BackgroundNotesCBCheckedChanged(object sender, EventArgs e){
      panel.ShowBackgroundNote(backgroundNotesCB.Checked);
    }
		
    protected override void OnPaint(PaintEventArgs e){
      base.OnPaint(e);
    }
    protected override void OnResize(EventArgs e){
      base.OnResize(e);
      // Repaints the form and its children; control positions and sizes stay as set in the
      // constructor.
      this.Refresh();
    }
    /// <summary>
    /// Shown modally, so the main window is blocked until the metronome dialog closes.
    /// </summary>
    protected void MenuToolsTact(object sender, EventArgs e){
      Form frm = new TactForm();
      frm.ShowDialog();      
      frm.Dispose();
    }
    protected void MenuToolsText(object sender, EventArgs e){
      Form frm = new TextForm();
      frm.ShowDialog();      
      frm.Dispose();
    }
		protected void MenuToolsExit(object sender, EventArgs e){
		  Application.Exit();
		}
    protected void MenuInfoAbout(object sender, EventArgs e){
      // Reuses the bitmap loaded at startup instead of reading the resource again.
      Form frm = new AboutForm(backgroundImage);
      frm.ShowDialog();      
      frm.Dispose();
    }
    /// <summary>
    /// Disposes the component container, if one exists, before the base form disposal.
    /// </summary>
    protected override void Dispose( bool disposing ){
      if( disposing ){
        if( components != null ){
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
		private void InitializeComponent()
		{
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(238, 295);
			this.Text = "GuitarChords";
      this.Name = "MainForm";
		}
	}
}

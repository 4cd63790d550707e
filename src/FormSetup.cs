/*
 * Chooses up to three players, each with a shape, colour and auto-fire flag, plus sound, music and
 * match options, and keeps them between runs in a settings file. The constructor groups each row's
 * controls into parallel arrays. Load restores the controls from the file, and Start saves them
 * and builds the player creatures from those same saved lines. MainX, MainY and DataFilePath must
 * be set before the form is shown.
 */
namespace Mayhem {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;

  //Setup dialog: chooses the players and the game options before a game.

  public partial class FormSetup : Form {

    //the rows of players 1 to 3:

    CheckBox[] playsBoxes;
    NumericUpDown[] shapeBoxes;
    Button[] colourButtons;
    CheckBox[] autoFireBoxes;

    public FormSetup() {

      InitializeComponent();

      // Index i in all four arrays is the row of player i+1, and Load and Start both rely on this
      // shared order.
      playsBoxes = new CheckBox[] { checkBoxPlayer1, checkBoxPlayer2, checkBoxPlayer3 };
      shapeBoxes = new NumericUpDown[] { numericUpDownShape1, numericUpDownShape2, numericUpDownShape3 };
      colourButtons = new Button[] { buttonColour1, buttonColour2, buttonColour3 };
      autoFireBoxes = new CheckBox[] { checkBoxAutoFire1, checkBoxAutoFire2, checkBoxAutoFire3 };

      foreach (NumericUpDown n in shapeBoxes) {
        // The designer sets only a minimum of 1 on the shape boxes, so this caps them at the
        // highest shape number Creature allows.
        n.Maximum = Creature.MaxShapeNumber;
      }
      comboBoxDifficulty.SelectedItem = "medium";

    }

    public int MainX { get; set; }
    public int MainY { get; set; }
    public string DataFilePath { get; set; }

    //null unless the game is started:

    public List<Creature> PlayerCreaturesList { get; private set; }

    public bool UseSound { get { return checkBoxSound.Checked; } }
    public bool UseMusic { get { return checkBoxMusic.Checked; } }
    public bool NumberMode { get { return checkBoxNumberMode.Checked; } }
    public bool GoodGuysCarryOn { get { return checkBoxCarryOn.Checked; } }
    public int GoodGuys { get { return (int)numericUpDownGoodGuys.Value; } }
    public int BadGuys { get { return (int)numericUpDownBadGuys.Value; } }
    public int ScoreToWin { get { return (int)numericUpDownScoreToWin.Value; } }
    public string DifficultyLevel { get { return (string)comboBoxDifficulty.SelectedItem; } }

    //The settings file: the options on the first line, then one line for each of players 1 to 3
    //as Creature reads it (shape,red,green,blue,autofire), empty for a player who does not play.

    string SettingsFile() {
      return System.IO.Path.Combine(DataFilePath, "settings.txt");
    }

    private void FormSetup_Load(object sender, EventArgs e) {

      // This is applied at Load so that the caller's MainX and MainY are already set, and the
      // designer's Manual start position keeps it.
      Location = new Point(MainX, MainY);

      if (!File.Exists(SettingsFile())) {
        return;
      }

      // Reading expects the option line and three player lines as buttonStart_Click writes them;
      // bool.Parse accepts the True and False that string.Join produced.
      string[] lines = File.ReadAllLines(SettingsFile());
      string[] o = lines[0].Split(',');

      checkBoxSound.Checked = bool.Parse(o[0]);
      checkBoxMusic.Checked = bool.Parse(o[1]);
      checkBoxNumberMode.Checked = bool.Parse(o[2]);
      checkBoxCarryOn.Checked = bool.Parse(o[3]);
      numericUpDownGoodGuys.Value = int.Parse(o[4]);
      numericUpDownBadGuys.Value = int.Parse(o[5]);
      numericUpDownScoreToWin.Value = int.Parse(o[6]);
      comboBoxDifficulty.SelectedItem = o[7];

      for (int i = 0; i < 3; i++) {
        // An empty line means that player sat out, so the row is unchecked and keeps its designer
        // shape, colour and auto-fire.
        playsBoxes[i].Checked = lines[i + 1] != "";
        if (playsBoxes[i].Checked) {
          Creature cr = new Creature(lines[i + 1]);
          shapeBoxes[i].Value = cr.ShapeNumber;
          colourButtons[i].BackColor = cr.Colour;
          autoFireBoxes[i].Checked = cr.AutoFire;
        }
      }

    }

    private void buttonColour_Click(object sender, EventArgs e) {

      Button button = (Button)sender;

      using (ColorDialog colorDialog = new ColorDialog()) {
        colorDialog.Color = button.BackColor;
        if (colorDialog.ShowDialog() == DialogResult.OK) {
          button.BackColor = colorDialog.Color;
        }
      }

    }

    private void buttonStart_Click(object sender, EventArgs e) {

      string[] lines = new string[4];
      lines[0] = string.Join(",", UseSound, UseMusic, NumberMode, GoodGuysCarryOn, GoodGuys, BadGuys, ScoreToWin, DifficultyLevel);

      PlayerCreaturesList = new List<Creature>();

      for (int i = 0; i < 3; i++) {
        lines[i + 1] = "";
        if (playsBoxes[i].Checked) {
          Color c = colourButtons[i].BackColor;
          lines[i + 1] = string.Join(",", shapeBoxes[i].Value, c.R, c.G, c.B, autoFireBoxes[i].Checked);

          // Parsing the saved line gives the game exactly what the file will restore. The number
          // is the row, so with only rows 1 and 3 checked the list holds players 1 and 3.
          Creature cr = new Creature(lines[i + 1]);
          cr.PlayerNumber = i + 1;
          PlayerCreaturesList.Add(cr);
        }
      }

      File.WriteAllLines(SettingsFile(), lines);
      // Close sets no result of its own, so a caller using ShowDialog tells Start from Quit only
      // by PlayerCreaturesList being non-null.
      Close();

    }

  }

}

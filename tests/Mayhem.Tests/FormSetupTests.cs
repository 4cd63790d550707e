/*
 * Checks the setup dialog end to end. A settings file seeds the controls, and edits made once the
 * form is shown are returned and saved by Start. Quit returns no players, and the built program
 * exits with code 0 when its setup dialog is dismissed with Escape.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Path = System.IO.Path;
using System.Windows.Forms;
using Mayhem;
using Xunit;

public class FormSetupTests {

  /// <summary>
  /// Searches nested controls by name and takes the first match; an unknown name throws on the
  /// empty result array.
  /// </summary>
  static T Control<T>(Form form, string name) where T : Control {
    return (T)form.Controls.Find(name, true)[0];
  }

  static FormSetup Run(string dataFilePath, string button, System.Action<FormSetup> change) {
    FormSetup form = new FormSetup { DataFilePath = dataFilePath };
    // Shown fires after Load has read the settings file, so the callback sees loaded values; the
    // button click then closes the dialog and ShowDialog returns.
    form.Shown += delegate {
      change(form);
      Control<Button>(form, button).PerformClick();
    };
    form.ShowDialog();
    return form;
  }

  [Fact]
  public void StartingGivesBackTheShownPlayersAndOptionsAndSavesThem() {
    string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    Directory.CreateDirectory(dir);
    string file = Path.Combine(dir, "settings.txt");
    // Player 2's line is empty, so its row starts unchecked; the callback checks it and gives it
    // shape 12 and colour 1,2,3, which Start must return and save.
    File.WriteAllLines(file, new[] { "False,True,True,False,2,4,9,hard", "7,0,128,255,True", "", "3,10,20,30,False" });

    using (FormSetup form = Run(dir, "buttonStart", f => {
      Assert.False(Control<CheckBox>(f, "checkBoxPlayer2").Checked);
      Assert.Equal(7, (int)Control<NumericUpDown>(f, "numericUpDownShape1").Value);
      Control<CheckBox>(f, "checkBoxPlayer2").Checked = true;
      Control<NumericUpDown>(f, "numericUpDownShape2").Value = 12;
      Control<Button>(f, "buttonColour2").BackColor = Color.FromArgb(1, 2, 3);
    })) {
      Assert.Equal(new[] { 1, 2, 3 }, form.PlayerCreaturesList.ConvertAll(c => c.PlayerNumber));
      Creature p1 = form.PlayerCreaturesList[0];
      Assert.Equal(new object[] { 7, Color.FromArgb(0, 128, 255), true }, new object[] { p1.ShapeNumber, p1.Colour, p1.AutoFire });
      Assert.Equal(Color.FromArgb(1, 2, 3), form.PlayerCreaturesList[1].Colour);
      Assert.Equal(new object[] { false, true, true, false, 2, 4, 9, "hard" },
        new object[] { form.UseSound, form.UseMusic, form.NumberMode, form.GoodGuysCarryOn, form.GoodGuys, form.BadGuys, form.ScoreToWin, form.DifficultyLevel });
      // Player 2's new line lands in its own slot, while the option line and the other two player
      // lines come back unchanged.
      Assert.Equal(new[] { "False,True,True,False,2,4,9,hard", "7,0,128,255,True", "12,1,2,3,False", "3,10,20,30,False" }, File.ReadAllLines(file));
    }

    using (FormSetup form = Run(dir, "buttonQuit", f => { })) {
      Assert.Null(form.PlayerCreaturesList);
    }

    // Closing the dialog that the program opens ends the program cleanly.
    ProcessStartInfo start = new ProcessStartInfo("mono", "Mayhem.exe") { UseShellExecute = false };
    start.EnvironmentVariables["HOME"] = dir;
    using (Process program = Process.Start(start)) {
      // Escape is pressed again until the dialog is shown and takes it.
      for (int i = 0; i < 30 && !program.WaitForExit(1000); i++) {
        Process.Start("xdotool", "search --onlyvisible --name \"Mayhem v1.2 Setup\" windowfocus key Escape").WaitForExit(5000);
      }
      Assert.True(program.HasExited);
      Assert.Equal(0, program.ExitCode);
    }
    Directory.Delete(dir, true);
  }
}

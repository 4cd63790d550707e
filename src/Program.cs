/*
 * Enables visual styles, then runs FormMain on an STA thread until that window closes.
 */
namespace Mayhem {
  using System;
  using System.Windows.Forms;

  static class Program {

    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormMain());
    }

  }

}

// Stand-in for the Windows Media Player ActiveX control, which cannot run here. It has only the
// members that the game uses and plays its URL through System.Media.SoundPlayer.
namespace WMPLib {
  public enum WMPPlayState { wmppsStopped, wmppsPlaying }
}

namespace AxWMPLib {
  using System.ComponentModel;
  using System.IO;
  using System.Media;
  using System.Windows.Forms;

  public class AxWindowsMediaPlayer : Control, ISupportInitialize {

    SoundPlayer soundPlayer;
    bool loop;

    public string URL { get; set; }
    public AxHost.State OcxState { get; set; }
    public WMPLib.WMPPlayState playState { get; private set; }

    // The control answers for its own Ctlcontrols and settings objects.
    public AxWindowsMediaPlayer Ctlcontrols { get { return this; } }
    public AxWindowsMediaPlayer settings { get { return this; } }

    public void setMode(string mode, bool on) {
      if (mode == "loop") {
        loop = on;
      }
    }

    public void play() {
      stop();
      // The game gives Windows-style relative paths such as sounds\music.wav.
      soundPlayer = new SoundPlayer(URL.Replace('\\', Path.DirectorySeparatorChar));
      if (loop) {
        soundPlayer.PlayLooping();
      } else {
        soundPlayer.Play();
      }
      playState = WMPLib.WMPPlayState.wmppsPlaying;
    }

    public void stop() {
      if (soundPlayer != null) {
        soundPlayer.Stop();
      }
      playState = WMPLib.WMPPlayState.wmppsStopped;
    }

    public void BeginInit() {
    }

    public void EndInit() {
    }
  }
}

/*
 * Runs a side-scrolling grid game in which player creatures, friendly computer creatures and
 * hostile computer creatures (PlayerNumber 0) move square by square, collect Things, fire
 * projectiles and push an advancing barrier. On load the form runs Setup, which reads options from
 * a modal dialog and prepares the media players, then Start, which resets the lists and switches
 * on timer1. Each timer1 tick scrolls the view a little and advances a sub-step counter. When that
 * counter wraps to zero, one full game step runs: movement, status changes, input and AI,
 * collision resolution, ageing, tidying, spawning, end checks and bombs. Every tick then ages
 * fading projectiles, tests hits at interpolated positions and repaints both panels. Result stops
 * the loop and slides the result panel in with timerResult, and the creature, Thing and projectile
 * lists are shared by all of these methods together with the static DisplayParameters.
 */
namespace Mayhem {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Media;
  using System.Windows.Forms;

  //Class for main panel. Contains everything:

  public partial class FormMain : Form {

    /// <summary>
    /// Set in FormMain_Load to a "mayhem" folder under the roaming application-data folder and
    /// passed to the setup dialog before it is shown.
    /// </summary>
    string dataFilePath;

    /// <summary>
    /// One generator shared by spawning, respawn rows, AI target and move choices, Thing placement
    /// and very_easy damage scaling.
    /// </summary>
    Random random = new Random();
    int moveSteps = 24;    //number of timer steps between game squares

  //players:

    List<Creature> playerCreaturesList;

  //everything else:

    List<Creature> creaturesList;       //all creatures in the game and also Things bearing
    /// <summary>
    /// Projectiles are advanced once per game step. Those marked Fading are kept only for their
    /// flash and are skipped by hit processing.
    /// </summary>
    List<Projectile> projectilesList;   //all projectiles in the game
    /// <summary>
    /// Counts timer1 ticks from 0 to moveSteps - 1. The full game step runs only on the tick where
    /// it wraps back to 0.
    /// </summary>
    int timerStep;
    /// <summary>
    /// Equals timerStep / moveSteps, a fraction in [0, 1). Xnow/Ynow and the Draw methods use it to
    /// place sprites between their old and new squares. For example, with 24 steps, tick 6 gives
    /// 0.25.
    /// </summary>
    float progress;                     //for animating projectiles
  //sounds:

    SoundPlayer soundPlayerPop = new SoundPlayer("sounds/pop.wav");
    /// <summary>
    /// Relative paths are resolved against the process's current directory when the sound is
    /// loaded.
    /// </summary>
    SoundPlayer soundPlayerHum = new SoundPlayer("sounds/hum.wav");
    SoundPlayer soundPlayerElectricity = new SoundPlayer("sounds/electricity.wav");
  //buttons for player control:

    bool player1Left, player1Right, player1Up, player1Down, player1Fire;    
    /// <summary>
    /// Set by KeyDown and cleared by KeyUp, but read only once per game step. A press and release
    /// that both fall between two game steps leaves no trace.
    /// </summary>
    bool player2Left, player2Right, player2Up, player2Down, player2Fire;
    bool player3Left, player3Right, player3Up, player3Down, player3Fire;
  //for things in addition to the crazy guys:

    List<Thing> thingsList;

  //setup variables:

    bool useSound, useMusic;
    /// <summary>
    /// goodGuys and badGuys are the target numbers of CPU creatures on each side, topped up at most
    /// one per side per step. crystalsCollected counts crystals picked up by non-hostile creatures
    /// and is compared with DisplayParameters.BarrierNumber.
    /// </summary>
    int goodGuys, badGuys, crystalsCollected;
    /// <summary>
    /// When false, the game ends with a loss as soon as no player creature has lives left. When
    /// true, play goes on until a score or barrier ending.
    /// </summary>
    bool goodGuysCarryOn;
    /// <summary>
    /// Overwritten by Setup from the dialog's ScoreToWin.
    /// </summary>
    int winKills = 12;             //number of kills to win
    /// <summary>
    /// Compared as a literal string: "very_hard", "hard", "medium", "easy" or "very_easy".
    /// </summary>
    string difficultyLevel;
    /// <summary>
    /// Both counters stop at winKills because ApplyDamage only increments while below it.
    /// </summary>
    int goodKills = 0, badKills = 0;   //numbers of kills
    /// <summary>
    /// Set to 255 on a kill and lowered by 8 every tick, so a glow fades out after 32 ticks (255 /
    /// 8 rounded up).
    /// </summary>
    int goodScoreGlow = 0;
    int badScoreGlow = 0;
    /// <summary>
    /// Passed to every Creature.Draw call. It also decides whether winners are restored to full
    /// lives before the result banner draws them.
    /// </summary>
    bool numberMode = false;       //true for number mode in sprites, false for dead mode (for results)

    /// <summary>
    /// Set by Result. The result painter checks it for "Bad" to decide which side is shown as
    /// winners.
    /// </summary>
    string resultString = "error";

    public FormMain() {

      // Builds the controls only. The game lists stay null until Start, which is why the paint
      // handlers test them for null.
      InitializeComponent();

    }

  //Setup method:
  
    //uses the FormSetup panel to set things up and gets numberMode

    public void Setup() {

      // The dialog is placed at the main form's position and told where the data folder is before
      // being shown.
      FormSetup formSetup = new FormSetup();

      formSetup.MainX = Left;
      formSetup.MainY = Top;
      formSetup.Text = Text + " Setup";

      formSetup.DataFilePath = dataFilePath;
      // ShowDialog blocks until the dialog closes, so every property read below reflects the
      // user's final choices.
      formSetup.ShowDialog();
      
      playerCreaturesList = formSetup.PlayerCreaturesList;
      // A null creature list is treated as the user quitting. The process exits with code 0 before
      // any game state is built.
      if (playerCreaturesList == null) {
        Environment.Exit(0);
      }

      useSound = formSetup.UseSound;
      useMusic = formSetup.UseMusic;
      numberMode = formSetup.NumberMode;
      goodGuys = formSetup.GoodGuys;
      badGuys = formSetup.BadGuys;

      goodGuysCarryOn = formSetup.GoodGuysCarryOn;  //stop when no 'good' creatures left

      winKills = formSetup.ScoreToWin;
      difficultyLevel = formSetup.DifficultyLevel;
      goodKills = 0;
      badKills = 0;

      // Fewer ticks per game step makes the whole game run faster. For example, very_hard uses 22
      // ticks and medium uses 30. easy and very_easy both use 36, and very_easy differs only
      // through the damage scaling in ApplyDamage. An unrecognised level leaves moveSteps at its
      // previous value.
      if (difficultyLevel == "very_hard")
        moveSteps = 22;
      if (difficultyLevel == "hard")
        moveSteps = 24;
      if (difficultyLevel == "medium")
        moveSteps = 30;
      if (difficultyLevel == "easy")
        moveSteps = 36;
      if(difficultyLevel == "very_easy")
        moveSteps = 36;

      // Disposed only after every property needed from it has been copied.
      formSetup.Dispose();

    //read and setup sounds:

      WMPMusic.URL = "sounds\\music.wav";
      // Each player is stopped right after its URL is set, so nothing sounds until it is asked to
      // play. Music is then started only if chosen.
      WMPMusic.Ctlcontrols.stop();
      // Music and rocket flight loop. The die and bang effects play once per call to play.
      WMPMusic.settings.setMode("loop", true);
      if (useMusic)
        WMPMusic.Ctlcontrols.play();
      
      WMPDie.URL = "sounds\\die.wav";
      WMPDie.Ctlcontrols.stop();
      WMPDie.settings.setMode("loop", false);

      WMPRocketFlight.URL = "sounds\\zoosh.wav";
      WMPRocketFlight.Ctlcontrols.stop();
      // The looping flight sound is started and stopped by CheckRocketSound according to whether
      // any rocket projectile exists.
      WMPRocketFlight.settings.setMode("loop", true);

      WMPRocketBang.URL = "sounds\\bang.wav";
      WMPRocketBang.Ctlcontrols.stop();
      WMPRocketBang.settings.setMode("loop", false);

    }

  //Start method:

    //Called once on form load (from setup panel). Use as many times as you want to start a new game.

    private void FormMain_Load(object sender, EventArgs e) {

      // Directory.CreateDirectory does nothing if the folder already exists, so this is repeatable
      // on every launch.
      dataFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\mayhem";
      System.IO.Directory.CreateDirectory(dataFilePath);

      pictureBox1.BackColor = DisplayParameters.BackgroundColour;
      // Setup must run before Start because Start copies playerCreaturesList, which Setup fills.
      // Setup may also end the process.
      Setup();
      Start();

    }

    public void Start() {

      // The resize handler is called directly to size both panels and compute SquareSize before
      // the first step uses them. It ignores its arguments, so nulls are fine.
      FormMain_Resize(null, null);

    //display parameters:

      DisplayParameters.XOffset = 0.0f;
      // Restarts the world scroll at column 0 and the barrier requirement at its first value. Both
      // live in static DisplayParameters, so they carry over between games unless reset here.
      DisplayParameters.BarrierNumber = DisplayParameters.BarrierStep;

      creaturesList = new List<Creature>();
      // Only player creatures start in the list. CPU creatures are added later by the per-step
      // spawning code.
      creaturesList.AddRange(playerCreaturesList);

      foreach (Creature cr in creaturesList) {
        // Marking players "out" lets the first game step transport them onto the left edge through
        // the normal respawn path.
        cr.Status = "out";
      }

      thingsList = new List<Thing>();

      projectilesList = new List<Projectile>();
      crystalsCollected = 0;

      // Clearing every key flag stops keys held at the end of a previous game from moving or
      // firing in the new one.
      player1Left = false;
      player1Right = false;
      player1Up = false;
      player1Down = false;
      player1Fire = false;   

      player2Left = false;
      player2Right = false;
      player2Up = false;
      player2Down = false;
      player2Fire = false;

      player3Left = false;
      player3Right = false;
      player3Up = false;
      player3Down = false;
      player3Fire = false;

      // The first tick scrolls and counts. The first full game step happens when timerStep next
      // wraps to 0.
      timer1.Enabled = true;  //kicks off the main loop

    }

    private void FormMain_Resize(object sender, EventArgs e) {

      // A minimised form has a zero-sized client area, so laying out now would shrink the panels
      // and the square size to nothing.
      if (WindowState == FormWindowState.Minimized) {
        return;
      }

      pictureBox1.Left = 0;
      pictureBox1.Top = 0;
      // The board gets three quarters of the width and the info panel gets the remaining quarter,
      // both at full height.
      pictureBox1.Width = (int)(0.75f * ClientSize.Width);
      pictureBox1.Height = ClientSize.Height;

      pictureBoxInfo.Left = pictureBox1.Width;
      pictureBoxInfo.Top = 0;
      pictureBoxInfo.Width = ClientSize.Width - pictureBox1.Width;
      pictureBoxInfo.Height = ClientSize.Height;

      // Squares are sized so the map's rows exactly fill the board height, with integer division.
      // For example, a 399-pixel board and 12 rows give 33-pixel squares.
      DisplayParameters.SetSquareSize(pictureBox1.Height / Map.YSize());

    }

  //Main timer:

    private void timer1_Tick(object sender, EventArgs e) {

      // While minimised the timer keeps firing but the game neither scrolls nor steps.
      if (WindowState == FormWindowState.Minimized) {
        return;
      }

      // With moveSteps 24 each tick adds 0.2 / 24 ≈ 0.0083 squares, so the view scrolls 0.2
      // squares per full game step at every difficulty.
      float chunkSize = 0.2f/moveSteps;  //how much to move barrier along each time (always less than SquareSize!)

      // The timer is switched off while this tick is processed so no tick can start mid-step. It
      // is switched back on at the end unless a result is showing.
      timer1.Enabled = false;
      timerStep++;
      // For example, with moveSteps 24, ticks 1 to 23 only interpolate and tick 24 resets to 0 and
      // runs the game step.
      if (timerStep == moveSteps) {
        timerStep = 0;
      }
      progress = (float)timerStep / moveSteps;  //for the Draw methods, so sprites appear to move smoothly

      // Scrolling is continuous, not tied to game steps, which is what eventually pushes creatures
      // and Things off the left edge.
      DisplayParameters.XOffset += chunkSize;

      //end barrier:

      if (timerStep == 0) {

      //--------Move creatures and everything else:
      
      //projectiles (move these first because some of them will have been zapped by sprites):
        //move projectiles:

        Predicate<Projectile> pStun = delegate(Projectile p) {
          return p.Type == "stun";
        };

        // Stun markers are placed by Fire at the target's square and live for exactly one game
        // step. They are cleared here at the start of the next one.
        projectilesList.RemoveAll(pStun);

        // Projectiles move first so later hit tests see them at their new squares.
        foreach (Projectile pr in projectilesList) {
          pr.X = pr.X + pr.U;
          pr.Y = pr.Y + pr.V;
        }

      //sprites:

        foreach (Creature cr in creaturesList) {
          // U and V were decided in the previous step and trimmed by the collision pass, so this
          // move never enters a wall or an occupied square.
          cr.X = cr.X + cr.U;
          cr.Y = cr.Y + cr.V;
        }

        // Losing when the barrier falls behind the left edge calls Result. That stops timer1, but
        // the rest of this game step still runs.
        if (DisplayParameters.BarrierX() < DisplayParameters.XOffset) {  //if barrier gets behind world edge...
          Result("Bad Guys Win!");
        }

        // Each creature passes through out → appearing → in → disappearing → out, with one
        // transition per game step.
        foreach (Creature cr in creaturesList) {

        //revival, transport and respawn:
      
          if (cr.Lives == 0 & cr.Status == "in") {
            // A creature whose lives reached zero while in play starts leaving.
            cr.Status = "disappearing";
          }

          if (cr.Status == "out") {
            // Parking out creatures at column -100 keeps them off every visible square. It also
            // lets the cpuAtLeft filter below remove CPU creatures that have left play.
            cr.X = -100;
          }

          // A dead player's lives are refilled only once the countdown set in ApplyDamage has
          // reached zero. The transport branch below then brings it back.
          if (cr.PlayerNumber > 0 & cr.Lives == 0 & cr.RespawnCountdown == 0) {  //respawn player creatures on the left
            cr.Lives = Creature.MaxLives;
          }

          // A player with lives but out of play is placed on the first whole column right of the
          // left edge, on a random row. For example, XOffset 5.3 gives column 6. If that square is
          // taken it simply retries next step.
          if (cr.PlayerNumber > 0 & cr.Status == "out" & cr.Lives > 0) {  //transport onto left edge
            int respawnX = (int)(DisplayParameters.XOffset + 1);
            int respawnY = random.Next(Map.YSize());

            if (respawnX < DisplayParameters.BarrierX()) {
              if (IsEmpty(respawnX, respawnY)) {
                cr.Status = "appearing";
                cr.X = respawnX;
                cr.Y = respawnY;  //randomly
              }
            } else {
              // If the barrier has reached the entry column there is nowhere to enter, so the
              // player is killed instead.
              cr.Lives = 0;  //kill creature if can't enter
              cr.Status = "disappearing";
              if (useSound) {
                WMPDie.Ctlcontrols.play();
              }
            }
          } else if (cr.Status == "appearing") {  //finish transport
            // After one step of appearing the creature is in play and starts with no velocity.
            cr.Status = "in";
            cr.U = 0;
            cr.V = 0;
          } else if (cr.Status == "disappearing") {
            cr.Status = "out";
          }

        //remove creatures if beyond edges:

          if (cr.Status == "in") {
            // First column beyond the right edge of the view. For example, XOffset 5.3, a
            // 600-pixel board and 30-pixel squares give 5.3 + 20 + 1, truncated to 26.
            int xRightCreature = (int)(DisplayParameters.XOffset + (pictureBox1.Width / DisplayParameters.SquareSize) + 1);
            // Creatures pushed past either edge leave play. Players then re-enter through the
            // transport branch, while CPU creatures are removed later in the step.
            if (cr.X < (int)DisplayParameters.XOffset | cr.X > xRightCreature) {
              cr.Status = "out";
            }
          }

          // Weapon reload counts down once per game step, whoever holds the weapon.
          if (cr.CarriedThing != null && cr.CarriedThing.ReloadCountdown > 0) {
            cr.CarriedThing.ReloadCountdown--;
          }

        //player 1 control:

          if (cr.PlayerNumber == 1 & cr.Status == "in" & cr.StunCountdown == 0) {

          //fire:
            if (player1Fire | cr.AutoFire) {

              // Fire is pressed or AutoFire is set. PlayerChooseTarget returns the nearest valid
              // target, or null when the carried Thing cannot fire now.
              Creature c = PlayerChooseTarget(cr);

              if (c != null) {
                Fire(cr, c);
              }

            }
          //movement:

            cr.U = 0;  //do not move
            // Velocity is cleared each step, so a player stands still unless a key is held at the
            // moment of the step.
            cr.V = 0;

            // Opposite keys cancel each other. Later tests overwrite earlier ones, so vertical
            // wins over horizontal. For example, Left together with Up gives U 0 and V -1.
            if (player1Left & !player1Right) {
              cr.U = -1;
              cr.V = 0;
            }

            if (player1Right & !player1Left) {
              cr.U = 1;
              cr.V = 0;
            }

            if (player1Up & !player1Down) {
              cr.U = 0;
              cr.V = -1;
            }

            if (player1Down & !player1Up) {
              cr.U = 0;
              cr.V = 1;
            }

          }

        //player 2 control:

          if (cr.PlayerNumber == 2 & cr.Status == "in" & cr.StunCountdown == 0) {

          //fire:
            if (player2Fire | cr.AutoFire) {

              // Same firing and movement rules as player 1, using the second player's flags.
              Creature c = PlayerChooseTarget(cr);

              if (c != null) {
                Fire(cr, c);
              }

            }
  
          //movement:

            cr.U = 0;
            cr.V = 0;

            if (player2Left & !player2Right) {
              cr.U = -1;
              cr.V = 0;
            }

            if (player2Right & !player2Left) {
              cr.U = 1;
              cr.V = 0;
            }

            if (player2Up & !player2Down) {
              cr.U = 0;
              cr.V = -1;
            }

            if (player2Down & !player2Up) {
              cr.U = 0;
              cr.V = 1;
            }

          }

          //player 3 control:

          if (cr.PlayerNumber == 3 & cr.Status == "in" & cr.StunCountdown == 0) {

          //fire:
            if (player3Fire | cr.AutoFire) {

              // Same firing and movement rules as player 1, using the arrow keys and Return.
              Creature c = PlayerChooseTarget(cr);

              if (c != null) {
                Fire(cr, c);
              }

            }

            //movement:

            cr.U = 0;
            cr.V = 0;

            if (player3Left & !player3Right) {
              cr.U = -1;
              cr.V = 0;
            }

            if (player3Right & !player3Left) {
              cr.U = 1;
              cr.V = 0;
            }

            if (player3Up & !player3Down) {
              cr.U = 0;
              cr.V = -1;
            }

            if (player3Down & !player3Up) {
              cr.U = 0;
              cr.V = 1;
            }

          }

          // PlayerNumber -1 marks friendly CPU creatures. A stunned one is held still instead of
          // running its strategy.
          if (cr.PlayerNumber == -1 & cr.Status == "in") {  //good CPU creatures

            if (cr.StunCountdown == 0) {
              GoodGuyStrategy(cr);
            } else {
              cr.U = 0;
              cr.V = 0;
            }

          }

          // PlayerNumber 0 marks the hostile side everywhere in this class.
          if (cr.PlayerNumber == 0 & cr.Status == "in") {  //bad CPU creatures

            if (cr.StunCountdown == 0) {
              BadGuyStrategy(cr);
            } else {
              cr.U = 0;
              cr.V = 0;
            }

          }

        //barrier moves to follow any player:

          if (cr.PlayerNumber != 0 & cr.X >= DisplayParameters.BarrierX()) {
            // Any non-hostile creature standing at or beyond the barrier column advances the
            // barrier. The collision pass lets it step onto that column only once enough crystals
            // are collected.
            DisplayParameters.MoveBarrier();
          }

        //check for collecting a Thing, check for bounce on bomb:

          Thing fromThing = null;
          // A picked-up Thing is remembered and removed after the loop, and a dropped Thing is
          // added after it. Changing thingsList inside its own foreach would throw.
          Thing toThing = null;
          foreach (Thing th in thingsList) {
            if (th.X == cr.X & th.Y == cr.Y) {

              if (th.Type == "crystal") {
                fromThing = th;
                if (cr.PlayerNumber != 0) {
                  // Crystals count toward the barrier only when a non-hostile creature collects
                  // them. Hostile creatures just remove them from the board.
                  crystalsCollected++;
                }
              } else if (th.Type == "heart") {
                fromThing = th;
                cr.Lives = Creature.MaxLives;
                // Full lives, with the lives display kept for two game steps' worth of ticks.
                cr.ShowLivesCountdown = 2 * moveSteps;
              } else if (th.Type == "invisibility") {
                fromThing = th;
                // 40 game steps, since the countdown drops once per step further down.
                cr.InvisibleCountdown = 40;
              } else if (th.Type == "invulnerability") {
                fromThing = th;
                cr.InvulnerableCountdown = 40;
              } else {  //something else

              //check if carrying something already and swap contents on same square

                if (cr.CarriedThing != null) {
                  // A creature already carrying something drops it on this square and takes the
                  // new Thing, so weapons are swapped rather than stacked.
                  toThing = cr.CarriedThing;
                  toThing.X = cr.X;
                  toThing.Y = cr.Y;
                }

                cr.CarriedThing = th;  //pick it up
                fromThing = th;
              }

            }
          }

          if (fromThing != null) {
            // This happens outside the foreach because List.Remove during enumeration would throw
            // InvalidOperationException.
            thingsList.Remove(fromThing);
          }

          if (toThing != null) {
            thingsList.Add(toThing);
          }

        }

      //Check for collisions between creatures:

        bool motion;
      
        // Stopping one creature can block another whose destination was that square, so passes
        // repeat until one pass changes nothing.
        do {

          motion = false;

          foreach (Creature cr in creaturesList) {
            // Only moving creatures in play are checked. Everyone else counts as an obstacle whose
            // destination is its own square, because its velocity is zero.
            if (cr.Status == "in" & !(cr.U == 0 & cr.V == 0)) {

            //check for wall:

              if (Map.Wall(cr.X + cr.U, cr.Y + cr.V)) {
                cr.U = 0;
                cr.V = 0;
                motion = true;
              }

              foreach (Creature cr2 in creaturesList) {
                if (cr2 != cr) {

                //check for same destination squares:

                  if (cr.X + cr.U == cr2.X + cr2.U & cr.Y + cr.V == cr2.Y + cr2.V) {
                    cr.U = 0;
                    cr.V = 0;
                    motion = true;
                  }

                //check for swaps:

                  if (cr.X + cr.U == cr2.X & cr.Y + cr.V == cr2.Y & cr.X == cr2.X + cr2.U & cr.Y == cr2.Y + cr2.V) {
                    cr.U = 0;
                    cr.V = 0;
                    motion = true;
                  }
                }
              }

            //check for crossing into right edge:

              if (cr.PlayerNumber != 0 & cr.X + cr.U == DisplayParameters.BarrierX() & crystalsCollected < DisplayParameters.BarrierNumber) {
                cr.U = 0;
                motion = true;
              }

            }
          }

        } while (motion);

      //age sprites (except for transportation - see above):

        foreach (Creature cr in creaturesList) {

          // These countdowns are measured in game steps, not ticks.
          if (cr.InvisibleCountdown > 0) {
            cr.InvisibleCountdown--;
          }

          if (cr.InvulnerableCountdown > 0) {
            cr.InvulnerableCountdown--;
          }

          if (cr.StunCountdown > 0) {
            cr.StunCountdown--;
          }

          // The respawn countdown is forced to zero while a creature is alive, so it runs only
          // while lives are zero.
          if (cr.Lives > 0) {
            cr.RespawnCountdown = 0;
          }

          if (cr.RespawnCountdown > 0) {
            cr.RespawnCountdown--;
          }
        }          
       
      //tidy Things:

      //remove Things at left
        Predicate<Thing> thingsLeft = delegate (Thing t) {
          // Removes Things scrolled off the left. This also removes exploded ground bombs, which
          // are parked at X -1000.
          return t.X < (int)DisplayParameters.XOffset;
        };

        thingsList.RemoveAll(thingsLeft);

      //remove empty firing Things
        Predicate<Thing> thingsEmpty = delegate(Thing t) {
          // Weapons lying on the ground with no ammo left are discarded.
          return t.CanFire() & t.Ammo == 0;
        };

        thingsList.RemoveAll(thingsEmpty);

      //remove projectiles beyond right edge

        int xRight = (int)(DisplayParameters.XOffset + (pictureBox1.Width / DisplayParameters.SquareSize) + 1);

        Predicate<Projectile> rightRemove = delegate(Projectile pr) {
          return pr.X > xRight;
        };

        projectilesList.RemoveAll(rightRemove);
      
      //remove projectiles beyond left edge

        Predicate<Projectile> leftRemove = delegate(Projectile pr) {
          // Covers projectiles behind the view and those parked at X -1000 once their bomb or
          // heart has been handed over.
          return pr.X < (int)DisplayParameters.XOffset;
        };

        projectilesList.RemoveAll(leftRemove);

      //spawn things:

      //crystals to left of barrier with some behind barrier:

        int spawnCrystals = 3;
        // Up to 3 crystals plus the current shortfall may lie on the board. For example,
        // BarrierNumber 5 with 2 collected allows 6.
        if (crystalsCollected < DisplayParameters.BarrierNumber) {
          spawnCrystals += DisplayParameters.BarrierNumber - crystalsCollected;
        }

        // Arguments are the Thing type, the maximum number on the board and the inverse chance per
        // step. A crystal has a 1 in 2 chance, most items 1 in 40.
        RefreshThing("crystal", spawnCrystals, 2);
        // The heart cap equals the number of players plus both CPU targets.
        RefreshThing("heart", playerCreaturesList.Count + goodGuys + badGuys, 6);
        RefreshThing("blaster", 2, 20);
        RefreshThing("blunderbuss", 1, 40);
        RefreshThing("rocket_launcher", 1, 40);
        RefreshThing("autogun", 1, 40);
        RefreshThing("plasma_gun", 1, 40);
        RefreshThing("invisibility", 1, 40);
        RefreshThing("invulnerability", 1, 40);
        RefreshThing("bomb", 1, 40);
        RefreshThing("stunner", 1, 40);
        RefreshThing("medkit", 1, 40);

      //spawn good guys if possible:

        if (DisplayParameters.XOffset < DisplayParameters.BarrierX()) {
          // Friendly CPU creatures spawn only while the barrier is still ahead of the left edge.
          // At most one is added per step, at the left entry column on a random row.
          Predicate<Creature> isGood = delegate(Creature c) {
            return c.PlayerNumber == -1;
          };

          int numGood = creaturesList.FindAll(isGood).Count;
          if (numGood < goodGuys) {
            // Random.Next's upper bound is exclusive, so shapes run from 0 to MaxShapeNumber
            // inclusive.
            int shape = random.Next(Creature.MaxShapeNumber + 1);
            Color col = Color.FromArgb(0, 255, 0);
            Creature cr = new Creature(shape, col);
            cr.X = (int)(DisplayParameters.XOffset + 1);
            cr.Y = random.Next(Map.YSize());
            cr.Status = "appearing";
            cr.PlayerNumber = -1;
            // If the chosen square is taken the new creature is simply dropped, and another
            // attempt is made next step.
            if (IsEmpty(cr.X, cr.Y)) {
              creaturesList.Add(cr);
            }

          }

        }

      //spawn bad guys if possible:

        {
          // Hostile creatures are topped up one per step, entering on the first column beyond the
          // right edge of the view.
          Predicate<Creature> isBad = delegate(Creature c) {
            return c.PlayerNumber == 0;
          };

          int numBad = creaturesList.FindAll(isBad).Count;
          if (numBad < badGuys) {
            int shape = random.Next(Creature.MaxShapeNumber + 1);
            Color col = Color.FromArgb(255, 0, 0);
            Creature cr = new Creature(shape, col);
            // Same column as xRightCreature above, so hostile creatures start just off screen and
            // walk in.
            cr.X = (int)(DisplayParameters.XOffset + pictureBox1.Width / DisplayParameters.SquareSize + 1);
            cr.Y = random.Next(Map.YSize());
            cr.Status = "appearing";
            if (IsEmpty(cr.X, cr.Y)) {
              creaturesList.Add(cr);
            }

          }

        }

      //remove CPU creatures at left edge:
      
        Predicate<Creature> cpuAtLeft = delegate(Creature c) {
          // CPU creatures behind the left edge are deleted, including dead ones parked at -100.
          // Player creatures stay in the list so they can respawn.
          return c.X < (int)DisplayParameters.XOffset & c.PlayerNumber <= 0;
        };

        creaturesList.RemoveAll(cpuAtLeft);  

        if (!goodGuysCarryOn) { //end if no 'good' players left
          Predicate<Creature> livingPlayer = delegate(Creature c) {
            return (c.PlayerNumber > 0) & c.Lives > 0;
          };

          // Counts player creatures with lives. A player waiting on its respawn countdown has 0
          // lives and does not count.
          int numPlayers = creaturesList.FindAll(livingPlayer).Count;
          if (numPlayers == 0) {
            Result("Bad Guys Win!");
          }
        }

      //end based on the good and bad scores:

        if (badKills >= winKills) {
          Result("Bad Guys Win!");
        }

        if (goodKills >= winKills) {
          Result("Good Guys Win!");
        }
      

      //bombs setting off when due:
      
        foreach (Creature cr in creaturesList) {
          // A carried bomb's fuse drops once per step. At zero it explodes on its carrier's square
          // and the carrier loses it.
          if (cr.CarriedThing != null && cr.CarriedThing.Type == "bomb") {

            if (cr.CarriedThing.FuseCountdown > 0) {
              cr.CarriedThing.FuseCountdown--;
            }
          
            if( cr.CarriedThing.FuseCountdown == 0) {
            //create invisible projectile with short fade to flash
              Projectile flash = new Projectile("ninehit", cr.X, cr.Y, 0, 0);
              flash.Damage = 10;
              flash.Fading = true;
              flash.FadeCountdown = Projectile.FadeCountdownLength;
              projectilesList.Add(flash);

              DetonateBombAt(flash);

              cr.CarriedThing = null;
            }
          }
        }

        // Bombs lying on the board burn down the same way.
        foreach (Thing th in thingsList) {
          if (th.Type == "bomb") {

            if (th.FuseCountdown > 0) {
              th.FuseCountdown--;
            }

            if (th.FuseCountdown == 0) {
            //create invisible projectile with short fade to flash
              Projectile flash = new Projectile("ninehit", th.X, th.Y, 0, 0);
              flash.Damage = 10;
              flash.Fading = true;
              flash.FadeCountdown = Projectile.FadeCountdownLength;
              projectilesList.Add(flash);

              DetonateBombAt(flash);

              // A fuse of -1 fails both tests, so the bomb cannot explode again. X -1000 lets
              // thingsLeft delete it next step.
              th.FuseCountdown = -1;
              th.X = -1000;  //remove from list next time
            }

          }
        }

        // A thrown bomb is a projectile carrying the bomb Thing. When its fuse ends, the
        // projectile itself becomes the stationary flash.
        foreach (Projectile pr in projectilesList) {
          if (pr.Type == "bomb") {

            if (pr.CarriedThing.FuseCountdown > 0) {
              pr.CarriedThing.FuseCountdown--;
            }

            if (pr.CarriedThing.FuseCountdown == 0) {
            //change to a flashing projectile
              pr.Type = "ninehit";
              pr.Damage = 10;
              pr.Fading = true;
              pr.FadeCountdown = Projectile.FadeCountdownLength;
              pr.U = 0;
              pr.V = 0;

              DetonateBombAt(pr);
            }

          }
        }

      //rocket sound control if launched

        CheckRocketSound();

      }  //end of the timerStep == 0 stuff (this makes the barrier move)

      // Glows fade every tick, not every game step, so the score bars flash briefly after each
      // kill.
      goodScoreGlow -= 8;
      if (goodScoreGlow < 0) {
        goodScoreGlow = 0;
      }

      badScoreGlow -= 8;
      if (badScoreGlow < 0) {
        badScoreGlow = 0;
      }

    //process hits:

    //age fading projectiles:

      Predicate<Projectile> pFading = delegate(Projectile p) {
        return p.Fading;
      };

      // FindAll returns a separate list, so expired projectiles can be removed from
      // projectilesList while this list is iterated.
      List<Projectile> fadingProjectiles = projectilesList.FindAll(pFading);

      foreach (Projectile pr in fadingProjectiles) {
        pr.FadeCountdown--;
        if (pr.FadeCountdown <= 0) {
          projectilesList.Remove(pr);
        }
      }

    //age damage status displays:

      foreach (Creature cr in creaturesList) {
        // Counted in ticks, so 2 * moveSteps is two game steps.
        if (cr.ShowLivesCountdown > 0) {
          cr.ShowLivesCountdown--;
        }
      }

    //projectile hit processing:

      foreach (Projectile pr in projectilesList) {

        // Only live projectiles hit things. oldType lets the check further down spot a rocket that
        // Hit turned into a ninehit during this tick. The wall test rounds the interpolated
        // position to the nearest square, so an X of 3.6 tests column 4.
        if (!pr.Fading) {

          string oldType = pr.Type;

        //hit wall:

          if (Map.Wall((int)(pr.Xnow(progress) + 0.5), (int)(pr.Ynow(progress) + 0.5))) {

            if (pr.Type == "zap" & useSound) {
              soundPlayerPop.Play();
            }

            if (pr.Type == "plasma" & useSound) {
              soundPlayerHum.Play();
            }

            if (pr.Type == "rocket" & useSound) {
              WMPRocketBang.Ctlcontrols.play();
            }

            // A thrown bomb or heart that hits a wall drops its Thing onto the board at its last
            // square. The carry loop at the end of each tick keeps that square up to date.
            if (pr.Type == "bomb" | pr.Type == "heart") {
              thingsList.Add(pr.CarriedThing);
              pr.CarriedThing = null;
              pr.Type = "to_remove";
              // Parked at X -1000 so the left-edge filter removes it at the next game step.
              pr.X = -1000;  //remove from projectileList in next frame
            } else {
              // Other projectile types are handed to Hit. The rocket sound is then rechecked
              // because Hit may have turned a rocket into something else.
              pr.Hit(progress);
              CheckRocketSound();
            }
          }

        //hit sprite:

          foreach (Creature cr in creaturesList) {

            // A hit means both interpolated positions lie within half a square on each axis.
            // Creatures with no lives are ignored.
            if (cr.Lives > 0 && Math.Abs(pr.Xnow(progress) - cr.Xnow(progress)) < 0.5 & Math.Abs(pr.Ynow(progress) - cr.Ynow(progress)) < 0.5) {

              // Zaps harm only creatures that are not invulnerable, but still reach Hit below
              // either way.
              if (pr.Type == "zap" & cr.InvulnerableCountdown == 0) {
                ApplyDamage(cr, pr);
                if (useSound) {
                  soundPlayerPop.Play();
                }
              }

              // Plasma against an invulnerable creature removes the invulnerability instead of
              // dealing damage.
              if (pr.Type == "plasma") {
                if (cr.InvulnerableCountdown == 0) {
                  ApplyDamage(cr, pr);
                } else {
                  cr.InvulnerableCountdown = 0;  //plasma kills invulnerability
                }
                if (useSound) {
                  soundPlayerHum.Play();
                }
              }

              // A thrown bomb that reaches a creature becomes that creature's carried Thing,
              // replacing whatever it carried. The bomb keeps burning there.
              if (pr.Type == "bomb") {                
                cr.CarriedThing = pr.CarriedThing;
                pr.CarriedThing = null;
                pr.Type = "to_remove";
                pr.X = -1000;  //remove from projectileList in next frame
              } else if (pr.Type == "heart") {                
                // A thrown heart fully heals whichever creature it reaches, whatever its side.
                cr.Lives = Creature.MaxLives;
                cr.ShowLivesCountdown = 2 * moveSteps;
                pr.Type = "to_remove";
                pr.X = -1000;  //remove from projectileList in next frame
              } else {
                pr.Hit(progress);
                CheckRocketSound();
              }

            }
          }

        //rocket collision detonation:
          if (oldType == "rocket" & pr.Type == "ninehit") {

            if (useSound) {
              WMPRocketBang.Ctlcontrols.stop();
              WMPRocketBang.Ctlcontrols.play();
            }

            CheckRocketSound();

            foreach (Creature cr in creaturesList) {

              // Blast distance uses whole-square positions, not interpolated ones.
              float distance2 = (float)Math.Pow(pr.X - cr.X, 2) + (float)Math.Pow(pr.Y - cr.Y, 2);

              // Squared distance below 2.25 covers the 3 × 3 block around the rocket. A diagonal
              // neighbour gives 2 and is hit, while two squares straight away gives 4 and is not.
              if (distance2 < 9.0f / 4 & cr.InvulnerableCountdown == 0) {  //kill everything (except invulnerable) within 1.5 squares of the rocket
                ApplyDamage(cr, pr);
              }

            }

          }

        }  //end of "not Fading" part

      }

    //carry Things with owners:

      foreach (Projectile pr in projectilesList) {
        // Carried Things follow their projectile's interpolated position, rounded to a square, so
        // a Thing dropped at a wall lands where the projectile was.
        if (pr.Type == "bomb" | pr.Type == "heart") {
          pr.CarriedThing.X = (int)(pr.Xnow(progress) + 0.5);
          pr.CarriedThing.Y = (int)(pr.Ynow(progress) + 0.5);
        }
      }

    //end of precessing for current timer state

      pictureBox1.Invalidate();
      // Both panels repaint every tick so interpolated movement and fading glows stay smooth.
      pictureBoxInfo.Invalidate();

      // Result switches timer1 off during this tick, so this test is what keeps the game frozen
      // once a result is shown.
      if (!pictureBoxResult.Visible) {
        timer1.Enabled = true;  //restart timer
      }
    }

    //Draw the map, display barrier, draw creatures and projectiles

    private void pictureBox1_Paint(object sender, PaintEventArgs e) {

      Graphics gfx = e.Graphics;

      // The whole board is redrawn from scratch on every paint.
      gfx.Clear(DisplayParameters.BackgroundColour);

      float offset = DisplayParameters.XOffset;
      float squareSize = DisplayParameters.SquareSize;

    //map:

      using (Pen p = new Pen(Color.Gray)) {
        using (Brush bw = new SolidBrush(Color.Gray)) {
          // Draws every column from the truncated left offset to one past the right edge, shifted
          // by the fractional offset. For example, offset 5.25 with 30-pixel squares draws column
          // 5 at x = -7.5.
          for (int x = (int)offset; x < (int)(offset + pictureBox1.Width / squareSize + 1); x++) {
            for (int y = 0; y < Map.YSize(); y++) {
              gfx.DrawRectangle(p, (x - offset) * squareSize, y * squareSize, squareSize, squareSize);
              if (Map.Wall(x, y)) {
                gfx.FillRectangle(bw, (x - offset) * squareSize, y * squareSize, squareSize, squareSize);
              }
            }
          }
        }
      }

    //display barrier:

      float xBarrier = squareSize * (DisplayParameters.BarrierX() - offset + 0.5f);
      float barrierHeight = squareSize * Map.YSize();

      {
        Font fbn = DisplayParameters.FontBarrierNumber;

        // The pen is 1% of the board height, truncated to whole pixels.
        using (Pen p = new Pen(Color.Cyan, (int)(barrierHeight / 100.0f))) {
          using (Brush bc = new SolidBrush(Color.Cyan)) {

            gfx.DrawLine(p, xBarrier, 0.0f, xBarrier, barrierHeight);

            string s = DisplayParameters.BarrierNumber.ToString();

            gfx.DrawString(s, fbn, bc, xBarrier, 0.0f);

          }
        }


      }

      //draw things:

        if (thingsList != null) {
          foreach (Thing t in thingsList) {
            // Things are drawn on whole squares with no interpolation, shifted only by the scroll
            // offset.
            t.Draw(gfx, t.X - offset, t.Y, false);
          }
        }

      //draw creatures:

        if (creaturesList != null) {
          foreach (Creature cr in creaturesList) {
            // Out creatures are not drawn, while appearing and disappearing ones are, so transport
            // shows for one game step.
            if (cr.Status == "in" | cr.Status == "appearing" | cr.Status == "disappearing") {
              cr.Draw(gfx, cr.X - offset, cr.Y, progress, numberMode, false);
            }
          }
        }

        if (projectilesList != null) {
          foreach (Projectile pr in projectilesList) {
            // Projectiles get only progress and work out their own screen position.
            pr.Draw(gfx, progress);
          }
        }

    }

  //Keyboard control:

    private void FormMain_KeyDown(object sender, KeyEventArgs e) {

      // KeyPreview is set on the form, so these flags are set even while a child control has
      // focus. A held key keeps its flag true until KeyUp.
      if (e.KeyCode == Keys.X) {
        player1Left = true;
      }

      if (e.KeyCode == Keys.C) {
        player1Right = true;
      }

      if (e.KeyCode == Keys.A) {
        player1Up = true;
      }

      if (e.KeyCode == Keys.Z) {
        player1Down = true;
      }

      if (e.KeyCode == Keys.S) {
        player1Fire = true;
      }

      //second player control:

      if (e.KeyCode == Keys.Oemcomma) {  //this is for a French keyboard - should be equal to '<' key
        player2Left = true;
      }

      if (e.KeyCode == Keys.OemPeriod) {  //for French keyboard, should be same as '>'
        player2Right = true;
      }

      if (e.KeyCode == Keys.J) {
        player2Up = true;
      }

      if (e.KeyCode == Keys.M) {
        player2Down = true;
      }

      if (e.KeyCode == Keys.K) {
        player2Fire = true;
      }

    //third player control:

      if (e.KeyCode == Keys.Left) {
        player3Left = true;
      }

      if (e.KeyCode == Keys.Right) {
        player3Right = true;
      }

      if (e.KeyCode == Keys.Up) {
        player3Up = true;
      }

      if (e.KeyCode == Keys.Down) {
        player3Down = true;
      }

      if (e.KeyCode == Keys.Return) {
        player3Fire = true;
      }

    }

    private void FormMain_KeyUp(object sender, KeyEventArgs e) {
      // Mirrors KeyDown exactly, so each flag tracks whether its key is currently held.
      if (e.KeyCode == Keys.X) {
        player1Left = false;
      }

      if (e.KeyCode == Keys.C) {
        player1Right = false;
      }

      if (e.KeyCode == Keys.A) {
        player1Up = false;
      }

      if (e.KeyCode == Keys.Z) {
        player1Down = false;
      }

      if (e.KeyCode == Keys.S) {
        player1Fire = false;
      }

        //second player control:

      if (e.KeyCode == Keys.Oemcomma) {  //see above
        player2Left = false;
      }

      if (e.KeyCode == Keys.OemPeriod) {
        player2Right = false;
      }

      if (e.KeyCode == Keys.J) {
        player2Up = false;
      }

      if (e.KeyCode == Keys.M) {
        player2Down = false;
      }

      if (e.KeyCode == Keys.K) {
        player2Fire = false;
      }

      //third player control:

      if (e.KeyCode == Keys.Left) {  //see above
        player3Left = false;
      }

      if (e.KeyCode == Keys.Right) {
        player3Right = false;
      }

      if (e.KeyCode == Keys.Up) {
        player3Up = false;
      }

      if (e.KeyCode == Keys.Down) {
        player3Down = false;
      }

      if (e.KeyCode == Keys.Return) {
        player3Fire = false;
      }

    }

  //Other processing methods:

    public void AddCrystals(int x1, int x2) {

      // Scans columns x1 to x2 inclusive and every row. Each empty square gets a crystal with
      // chance 1 in invProb.
      for (int x = x1; x <= x2; x++) {
        for (int y = 0; y < Map.YSize(); y++) {

          if (IsEmpty(x, y)) {

            int amount = 25;
            float bonusFactor = 0.5f;
            // The chance falls as the barrier number rises and rises with more players. For
            // example, BarrierNumber 10 with 2 players gives (25 + 5) / 2 = 15, a 1 in 15 chance.
            int invProb = (int)((amount + bonusFactor * DisplayParameters.BarrierNumber) / playerCreaturesList.Count);
            if (random.Next(invProb) == 0) {
              thingsList.Add(new Thing("crystal", x, y));
            }

          }
        }
      }

    }

    /// <summary>
    /// A square is empty only if it has no wall, creature or Thing. Projectiles are not considered.
    /// </summary>
    public bool IsEmpty(int x, int y) {

      if (Map.Wall(x, y)) {
        return false;
      }

      foreach (Creature cr in creaturesList) {
        if (cr.X == x & cr.Y == y) {
          return false;
        }
      }

      foreach (Thing th in thingsList) {
        if (th.X == x & th.Y == y) {
          return false;
        }
      }

      return true;
    }

    private void pictureBoxInfo_Paint(object sender, PaintEventArgs e) {

      Graphics gfx = e.Graphics;

      gfx.Clear(DisplayParameters.BackgroundColour);

      float squareSize = DisplayParameters.SquareSize;

    //draw player creatures and controls:

      if (creaturesList != null) {
        // Each player is shown on row 2 × PlayerNumber in square units, so players 1 to 3 sit on
        // rows 2, 4 and 6.
        foreach (Creature cr in creaturesList) {
          if (cr.PlayerNumber > 0) {

            float y = 2 * cr.PlayerNumber;

            // Drawn with progress 0 so the icon does not shift with the game's interpolation.
            cr.Draw(gfx, 1, y, 0, numberMode, false);
            cr.DrawInfo(gfx);
            
            using (Brush b = new SolidBrush(cr.Colour)) {

              // Fonts are created per paint, sized to a third and a sixth of a square, so they
              // follow the board's scale.
              using (Font f = new Font(FontFamily.GenericSansSerif, squareSize / 3, FontStyle.Regular)) {
                using (Font fs = new Font(FontFamily.GenericSansSerif, squareSize / 6, FontStyle.Regular)) {

                  // Keys are laid out as a diamond from column 6: left at (0, 1), right at (2, 1),
                  // up at (1, 0) and down at (1, 2), in thirds of a square. The fire key is shown
                  // only when AutoFire is off.
                  float xx = 6 * squareSize;
                  float yy = y * squareSize - squareSize / 9;
                  float ys = squareSize / 3;

                  if (cr.PlayerNumber == 1) {
                    gfx.DrawString("X", f, b, xx, yy + ys);
                    gfx.DrawString("C", f, b, xx + 2 * ys, yy + ys);
                    gfx.DrawString("A", f, b, xx + ys, yy);
                    gfx.DrawString("Z", f, b, xx + ys, yy + 2 * ys);
                    if (!cr.AutoFire) {
                      gfx.DrawString("Fire: ", fs, b, xx, yy + 4 * ys);
                      gfx.DrawString("S", f, b, xx + gfx.MeasureString("Fire: ", fs).Width, yy + 3.7f * ys);
                    }
                  } else if (cr.PlayerNumber == 2) {
                    gfx.DrawString("<", f, b, xx, yy + ys);
                    gfx.DrawString(">", f, b, xx + 2.25f * ys, yy + ys);
                    gfx.DrawString("J", f, b, xx + 1.2f * ys, yy);
                    gfx.DrawString("M", f, b, xx + ys, yy + 2 * ys);
                    if (!cr.AutoFire) {
                      gfx.DrawString("Fire: ", fs, b, xx, yy + 4 * ys);
                      gfx.DrawString("K", f, b, xx + gfx.MeasureString("Fire: ", fs).Width, yy + 3.7f * ys);
                    }
                  } else if (cr.PlayerNumber == 3) {
                    gfx.DrawString("←", f, b, xx - 0.2f * ys, yy + ys);
                    gfx.DrawString("→", f, b, xx + 2 * ys, yy + ys);
                    gfx.DrawString("↑", f, b, xx + 1.2f * ys, yy);
                    gfx.DrawString("↓", f, b, xx + 1.2f * ys, yy + 2 * ys);
                    if (!cr.AutoFire) {
                      gfx.DrawString("Fire: ", fs, b, xx, yy + 4 * ys);
                      gfx.DrawString("Enter", f, b, xx + gfx.MeasureString("Fire: ", fs).Width, yy + 3.7f * ys);
                    }
                  }

                }
              }

            }

          }
        }
      }

    //markers and headings:

      float xpos = squareSize;
      
      float ynum = 8 * squareSize;  //a bit up from the players
      {
        Brush bcp = new SolidBrush(Color.Cyan);
        // Crystal text is magenta while short of the barrier requirement and cyan once the barrier
        // can be crossed.
        if (crystalsCollected < DisplayParameters.BarrierNumber) {
          bcp.Dispose();
          bcp = new SolidBrush(Color.Magenta);
        }
        gfx.DrawString("Crystals: " + crystalsCollected.ToString(), DisplayParameters.FontBarrierNumber, bcp, xpos, ynum);

        // The second line goes one text-line height below the first.
        ynum += gfx.MeasureString("O", DisplayParameters.FontBarrierNumber).Height;
        gfx.DrawString("Next barrier: " + DisplayParameters.BarrierNumber.ToString(), DisplayParameters.FontBarrierNumber, bcp, xpos, ynum);
        bcp.Dispose();

      }

      // The score bars start at row 12. h is the remaining panel height in squares minus one, and
      // nothing is drawn if less than one square is left.
      float xk = 2 * squareSize;
      float yBars = 12 * squareSize;
      float h = (pictureBoxInfo.Height - yBars) / squareSize - 1;

      float block = 1.5f;

      if (h < 1) {
        return;
      }

      // Once a side has won, the glows are cleared so the final bars show plain colours.
      if (goodKills == winKills | badKills == winKills) {
        goodScoreGlow = 0;
        badScoreGlow = 0;
      }

      Font fnt = DisplayParameters.FontBarrierNumber;

      {

        using (Brush b = new SolidBrush(Color.Black)) {
          // At glow 255 the bar colour is white, fading to pure red for the hostile side and pure
          // green for the friendly side.
          using (Brush bb = new SolidBrush(Color.FromArgb(255, badScoreGlow, badScoreGlow))) {
            using (Brush gb = new SolidBrush(Color.FromArgb(goodScoreGlow, 255, goodScoreGlow))) {
              using (Brush fb = new SolidBrush(Color.Gray)) {
                using (Pen p = new Pen(Color.White)) {

                  // A black frame two bars wide, with winKills printed at the top of each bar as
                  // the target.
                  gfx.FillRectangle(b, xk, yBars, 2 * block * squareSize, h * squareSize);
                  string s = winKills.ToString();
                  gfx.DrawString(s, fnt, fb, xk + block * squareSize / 2 - gfx.MeasureString(s, fnt).Width / 2, yBars);
                  gfx.DrawString(s, fnt, fb, xk + 1.5f * block * squareSize - gfx.MeasureString(s, fnt).Width / 2, yBars);

                  // Bars grow upward from the bottom. For example, winKills 12, badKills 3 and h
                  // 10 give a 2.5-square bar whose top is 7.5 squares below yBars.
                  float hr = h * ((float)badKills / winKills) * squareSize;

                  gfx.FillRectangle(bb, xk, yBars + h * (1 - (float)badKills / winKills) * squareSize, block * squareSize, hr);

                  // The kill count is printed inside the bar only once the bar is taller than a
                  // line of text.
                  if (hr > gfx.MeasureString("O", fnt).Height) {
                    gfx.DrawString(badKills.ToString(), fnt, b, xk + block * squareSize / 2 - gfx.MeasureString(badKills.ToString(), fnt).Width / 2, yBars + h * (1 - (float)badKills / winKills) * squareSize);
                  }

                  float hg = h * ((float)goodKills / winKills) * squareSize;

                  // The friendly score uses the right-hand bar, one bar width over.
                  gfx.FillRectangle(gb, xk + block * squareSize, yBars + h * (1 - (float)goodKills / winKills) * squareSize, block * squareSize, hg);

                  if (hg > gfx.MeasureString("O", fnt).Height) {
                    gfx.DrawString(goodKills.ToString(), fnt, b, xk + 1.5f * block * squareSize - gfx.MeasureString(goodKills.ToString(), fnt).Width / 2, yBars + h * (1 - (float)goodKills / winKills) * squareSize);
                  }

                  gfx.DrawRectangle(p, xk, yBars, 2 * block * squareSize, h * squareSize);
                }
              }
            }
          }
        }

      }

    }

  //Thing utilities:

    public void RefreshThing(string type, int maxNumber, int invProb) {

      // Counts Things of this type already on the board. None is added while the count is at or
      // above maxNumber.
      int count = 0;
      foreach (Thing th in thingsList) {
        if (th.Type == type) {
          count++;
        }
      }

      if (count >= maxNumber) {
        return;
      }

      // One chance in invProb per game step of trying to place one.
      if (random.Next(invProb) == 0) {

        // Placement is limited to columns from three past the left edge to one before the barrier.
        // For example, XOffset 5.3 and BarrierX 20 give columns 8 to 19, and an empty range places
        // nothing.
        int xs = (int)DisplayParameters.XOffset + 3;
        int xe = DisplayParameters.BarrierX() - 1;

        if (xs <= xe) {
          int x = xs + (random.Next(xe - xs + 1));
          int y = random.Next(Map.YSize());

          // An occupied pick means no Thing this step. There is no retry.
          if (IsEmpty(x, y)) {
            thingsList.Add(new Thing(type, x, y));
          }
        }
      }
    }

  //strategies:

    public float GoodMoveValue(Creature goodGuy, int x, int y) {

      // Walls and occupied squares score -100, far below any reachable open square, so they are
      // chosen only when all four moves are blocked.
      if (!IsClear(x, y)) {
        return -100.0f;
      }

      float val = 0.0f;

      // Squares near the left edge score negative. For example, XOffset 5.3 and x 6 give 6 - 7.3 =
      // -1.3.
      if (x < DisplayParameters.XOffset + 2) {
        val = x - (DisplayParameters.XOffset + 2);
      }

      int xRight = (int)(DisplayParameters.XOffset + (pictureBox1.Width / DisplayParameters.SquareSize) + 1);

      // Near the right edge the value is replaced, not added to, by a penalty that grows past the
      // third column from the edge.
      if (x > xRight - 3) {
        val = xRight - 3 - x;  //stay away from right
      }

      float carryGood = GoodCarryValue(goodGuy.CarriedThing);

      foreach (Thing th in thingsList) {

        // Nearer Things count more: 1 / (distance + 0.1). An adjacent Thing gives about 0.91, one
        // on the square gives 10 and one four squares off about 0.24.
        float efficiency = 1.0f / ((float)Math.Sqrt(Math.Pow(th.X - x, 2) + Math.Pow(th.Y - y, 2)) + 0.1f);

        if (th.Type == "crystal") {
          // Friendly CPU creatures value crystals only in proportion to their missing lives, so at
          // full health crystals add nothing.
          val += 0.1f * efficiency * (Creature.MaxLives - goodGuy.Lives);
        } else if (th.Type == "heart" && goodGuy.Lives < Creature.MaxLives) {
          val += 1.0f * efficiency * (Creature.MaxLives - goodGuy.Lives);
        } else if (th.Type == "invisibility" && goodGuy.InvisibleCountdown == 0) {
          val += 1.0f * efficiency;
        } else if (th.Type == "invulnerability" && goodGuy.InvulnerableCountdown == 0) {
          val += 2.0f * efficiency;
        } else {  //something else
          // A Thing counts only if it outweighs what is already carried.
          val += efficiency * Math.Max(GoodCarryValue(th) - carryGood, 0);
        }

      }

      // The score sums the pull of every Thing on the board.
      return val;
    }

    public float BadMoveValue(Creature badGuy, int x, int y) {

      if (!IsClear(x, y)) {
        return -100.0f;
      }

      // A tiny bonus for larger x breaks otherwise equal choices toward moving right.
      float val = 0.001f * x;

      if (x < DisplayParameters.XOffset + 2) {
        val = x - (DisplayParameters.XOffset + 2);
      }

      int xRight = (int)(DisplayParameters.XOffset + (pictureBox1.Width / DisplayParameters.SquareSize) + 1);

      if (x > xRight - 3) {
        val = xRight - 3 - x;  //avoid right edge
      }

      float carryBad = BadCarryValue(badGuy.CarriedThing);

      foreach (Thing th in thingsList) {

        float efficiency = 1.0f / ((float)Math.Sqrt(Math.Pow(th.X - x, 2) + Math.Pow(th.Y - y, 2)) + 0.1f);

        if (th.Type == "crystal") {
          // Hostile creatures value crystals at full weight whatever their health.
          val += efficiency;
        } else if (th.Type == "heart" && badGuy.Lives < Creature.MaxLives) {
          val += efficiency * (Creature.MaxLives - badGuy.Lives);
        } else if (th.Type == "invisibility" && badGuy.InvisibleCountdown == 0) {
          val += 1.0f * efficiency;
        } else if (th.Type == "invulnerability" && badGuy.InvulnerableCountdown == 0) {
          val += 2.0f * efficiency;
        } else {  //something else
          val += efficiency * Math.Max(BadCarryValue(th) - carryBad, 0);
        }

      }

      return val;
    }

    public bool LineOfSight(int x1, int y1, int x2, int y2) {

      // A missing path means no line of sight.
      Path p = Map.FindPath(x1, y1, x2, y2, 25);

      if (p == null) {
        return false;
      }

      // Only the squares strictly between the two ends must be free of walls and creatures. A path
      // of two or fewer entries has none, so it always counts as clear.
      if (p.X.Length > 2) {
        for (int k = 1; k < p.X.Length - 1; k++) {
          if(!IsClear(p.X[k], p.Y[k])) {
            return false;
          }
        }

        return true;

      } else {
        return true;
      }

    }

    /// <summary>
    /// Unlike IsEmpty this ignores Things, so AI moves may step onto Things to collect them.
    /// </summary>
    public bool IsClear(int x, int y) {  //no walls or sprites

      if (Map.Wall(x, y)) {
        return false;
      }

      foreach (Creature cr in creaturesList) {
        if (cr.X == x & cr.Y == y) {
          return false;
        }
      }

      return true;

    }

    //moves:

    public void GoodGuyStrategy(Creature goodGuy) {

      // random.Next(3) gives 0, 1 or 2, so a creature with 3 or more lives always tries to fire.
      // One with 1 life tries a third of the time.
      if (goodGuy.CarriedThing != null & random.Next(3) < goodGuy.Lives) {  //fire if carrying a Thing and as good a chance as fighting
        if (goodGuy.CarriedThing.CanFire() & goodGuy.CarriedThing.ReadyToFire()) {

          Predicate<Creature> firePredicateAttack = delegate(Creature cr) {
            // Attack targets are live, visible hostile creatures in line of sight. The
            // non-short-circuit & means LineOfSight runs for every creature in the list.
            return cr.PlayerNumber == 0 & cr.Lives > 0 & cr.InvisibleCountdown == 0 & LineOfSight(goodGuy.X, goodGuy.Y, cr.X, cr.Y);
          };

          Predicate<Creature> firePredicateHeal = delegate(Creature cr) {
            // A medkit instead targets hurt, visible non-hostile creatures in line of sight.
            return cr.PlayerNumber != 0 & cr.Lives < Creature.MaxLives & cr.InvisibleCountdown == 0 & LineOfSight(goodGuy.X, goodGuy.Y, cr.X, cr.Y);
          };

          Predicate<Creature> firePredicate = firePredicateAttack;

          if (goodGuy.CarriedThing.Type == "medkit") {
            firePredicate = firePredicateHeal;
          }

          List<Creature> targets = creaturesList.FindAll(firePredicate);

          if (targets.Count > 0) {
            // Friendly CPU creatures choose a random valid target, whereas players always aim at
            // the nearest.
            Creature target = targets[random.Next(targets.Count)];

            // If the chosen target is not sensible, the creature falls through to moving this
            // step.
            if (SensibleTarget(goodGuy, target)) {
              Fire(goodGuy, target);
              // Below very_hard, firing uses up the step and the creature stands still. On
              // very_hard it keeps its previous velocity and fires on the move.
              if (difficultyLevel != "very_hard") {
                goodGuy.U = 0;
                goodGuy.V = 0;
              }
              return;
            }
          }

        }

        // A firing Thing with no ammo is thrown away so the creature becomes free to pick up
        // another.
        if (goodGuy.CarriedThing.CanFire() & goodGuy.CarriedThing.Ammo == 0) {
          goodGuy.CarriedThing = null; // ok for medkit too (once there is nothing to heal!)
        }

      }

      // Candidate moves in order are down, right, up and left. The strict > keeps the first of
      // equally good moves.
      int[] xsteps = new int[] { 0, 1, 0, -1 };
      int[] ysteps = new int[] { 1, 0, -1, 0 };

      int bestIndex = -1;
      float bestValue = -1000.0f;

      for (int i = 0; i < 4; i++) {
        float val = GoodMoveValue(goodGuy, goodGuy.X + xsteps[i], goodGuy.Y + ysteps[i]);
        if (val > bestValue) {
          bestValue = val;
          bestIndex = i;
        }
      }

      // -100 is greater than the starting -1000, so some index is always chosen even when every
      // neighbour is blocked.
      goodGuy.U = xsteps[bestIndex];
      goodGuy.V = ysteps[bestIndex];

    }

    public void BadGuyStrategy(Creature badGuy) {

      // The same decision as the friendly strategy with sides swapped: attacks target players and
      // friendly CPU, and medkits heal hostile creatures.
      if (badGuy.CarriedThing != null & random.Next(3) < badGuy.Lives) {
        if (badGuy.CarriedThing.CanFire() & badGuy.CarriedThing.ReadyToFire()) {

          Predicate<Creature> firePredicateAttack = delegate(Creature cr) {
            return cr.PlayerNumber != 0 & cr.Lives > 0 & cr.InvisibleCountdown == 0 & LineOfSight(badGuy.X, badGuy.Y, cr.X, cr.Y);
          };

          Predicate<Creature> firePredicateHeal = delegate(Creature cr) {
            return cr.PlayerNumber == 0 & cr.Lives < Creature.MaxLives & cr.InvisibleCountdown == 0 & LineOfSight(badGuy.X, badGuy.Y, cr.X, cr.Y);
          };

          Predicate<Creature> firePredicate = firePredicateAttack;

          if (badGuy.CarriedThing.Type == "medkit") {
            firePredicate = firePredicateHeal;
          }

          List<Creature> targets = creaturesList.FindAll(firePredicate);

          if (targets.Count > 0) {
            Creature target = targets[random.Next(targets.Count)];

            if (SensibleTarget(badGuy, target)) {
              Fire(badGuy, target);
              if (difficultyLevel != "very_hard") {
                badGuy.U = 0;
                badGuy.V = 0;
              }
              return;
            }
          }

        }

        if (badGuy.CarriedThing.CanFire() & badGuy.CarriedThing.Ammo == 0) {
          badGuy.CarriedThing = null;
        }

      }

      // Same move choice as the friendly strategy, scored by BadMoveValue.
      int[] xsteps = new int[] { 0, 1, 0, -1 };
      int[] ysteps = new int[] { 1, 0, -1, 0 };

      int bestIndex = -1;
      float bestValue = -1000.0f;

      for (int i = 0; i < 4; i++) {
        float val = BadMoveValue(badGuy, badGuy.X + xsteps[i], badGuy.Y + ysteps[i]);
        if (val > bestValue) {
          bestValue = val;
          bestIndex = i;
        }
      }

      badGuy.U = xsteps[bestIndex];
      badGuy.V = ysteps[bestIndex];

    }

    /// <summary>
    /// Ranks carried Things for friendly AI movement: rocket launcher 6 is highest, and types not
    /// listed and null score 0. Crystals, hearts and power-ups are valued separately in
    /// GoodMoveValue.
    /// </summary>
    public float GoodCarryValue(Thing thing) { //carrying ability for good guys

      if (thing == null) {
        return 0.0f;
      }

      if (thing.Type == "blaster") {
        return 3.0f;
      }

      if (thing.Type == "blunderbuss") {
        return 4.0f;
      }

      if (thing.Type == "rocket_launcher") {
        return 6.0f;
      }

      if (thing.Type == "autogun") {
        return 5.0f;
      }

      if (thing.Type == "plasma_gun") {
        return 4.0f;
      }

      if (thing.Type == "bomb") {
        return 2.0f;
      }

      if (thing.Type == "stunner") {
        return 2.0f;
      }

      if (thing.Type == "medkit") {
        return 2.0f;
      }

      return 0.0f;
    }

    /// <summary>
    /// Currently gives the same values as GoodCarryValue. A separate method lets the two sides rank
    /// Things differently.
    /// </summary>
    public float BadCarryValue(Thing thing) {  //carrying ability for bad guys

      if (thing == null) {
        return 0.0f;
      }

      if (thing.Type == "blaster") {
        return 3.0f;
      }

      if (thing.Type == "blunderbuss") {
        return 4.0f;
      }

      if (thing.Type == "rocket_launcher") {
        return 6.0f;
      }

      if (thing.Type == "autogun") {
        return 5.0f;
      }

      if (thing.Type == "plasma_gun") {
        return 4.0f;
      }

      if (thing.Type == "bomb") {
        return 2.0f;
      }

      if (thing.Type == "stunner") {
        return 2.0f;
      }

      if (thing.Type == "medkit") {
        return 2.0f;
      }

      return 0.0f;

    }

    public Creature PlayerChooseTarget(Creature cr) {  //find who to attack if carrying something
      Creature target = null;

      // Looks for targets only when the carried Thing can fire and is ready. The && stops the
      // later tests from running when nothing is carried.
      if (cr.CarriedThing != null && cr.CarriedThing.CanFire() & cr.CarriedThing.ReadyToFire()) {

        Predicate<Creature> firePredicateAttack = delegate(Creature bad) {
          // Attack targets must be visible hostile creatures in line of sight that SensibleTarget
          // accepts. Heal targets skip the SensibleTarget test.
          return bad.PlayerNumber == 0 & bad.InvisibleCountdown == 0 & LineOfSight(cr.X, cr.Y, bad.X, bad.Y) & SensibleTarget(cr, bad);
        };

        Predicate<Creature> firePredicateHeal = delegate(Creature good) {
          return good.PlayerNumber != 0 & good.Lives < Creature.MaxLives & good.InvisibleCountdown == 0 & LineOfSight(cr.X, cr.Y, good.X, good.Y);
        };

        Predicate<Creature> firePredicate = firePredicateAttack;

        if (cr.CarriedThing.Type == "medkit") {
          firePredicate = firePredicateHeal;
        }

        Creature[] targets = creaturesList.FindAll(firePredicate).ToArray();

        if (targets.Length > 0) {
          float minDistance = 1000.0f;
          int minIndex = -1;

          // Chooses the nearest by straight-line distance. Ties keep the earlier creature in the
          // list.
          for (int i = 0; i < targets.Length; i++) {
            float distance = (float)Math.Sqrt(Math.Pow(cr.X - targets[i].X, 2) + Math.Pow(cr.Y - targets[i].Y, 2));
            if (distance < minDistance) {
              minDistance = distance;
              minIndex = i;
            }
          }

          target = targets[minIndex];
        }
      }

      return target;
    }

  //Other utility methods:

    public void ApplyDamage(Creature cr, Projectile pr) {

      // wasAlive stops a creature already at zero lives from adding a second kill if hit again in
      // the same tick.
      bool wasAlive = cr.Lives > 0;

      int damage = pr.Damage;

      if (difficultyLevel == "very_easy" & cr.PlayerNumber > 0) {
        // On very_easy, damage to players is scaled by a random 0 to 0.9 and rounded. For example,
        // damage 3 with a roll of 4 gives (int)(1.2 + 0.5) = 1, and a roll of 0 gives no damage.
        damage = (int)(damage * random.Next(10) / 10.0f + 0.5f);
      }

      cr.Lives -= damage;

      // Lives are clamped at zero and the creature starts leaving play with no velocity.
      if (cr.Lives <= 0) {

        cr.Lives = 0;
        cr.Status = "disappearing";
        cr.U = 0;
        cr.V = 0;

        if (cr.PlayerNumber > 0) {
          // Players get a respawn delay, which the game step counts down before refilling their
          // lives.
          cr.RespawnCountdown = Creature.MaxRespawnCountdown;
        }

        if (useSound) {
          WMPDie.Ctlcontrols.play();
        }

        //track good and bad kills:
        
        if (cr.PlayerNumber == 0 & wasAlive & goodKills < winKills) {
          goodKills++;
          goodScoreGlow = 255;
        }

        if (cr.PlayerNumber != 0 & wasAlive & badKills < winKills) {
          badKills++;
          badScoreGlow = 255;
        }

        pictureBoxInfo.Invalidate();
      }

      // Every hit, fatal or not, shows the lives display for two game steps' worth of ticks.
      cr.ShowLivesCountdown = 2 * moveSteps;
    }

    public void CheckRocketSound() {
      // Keeps the looping flight sound playing exactly while at least one rocket projectile
      // exists. It is called after every change that can add or remove a rocket.
      if (!useSound) {
        return;
      }

      Predicate<Projectile> pRockets = delegate(Projectile pr) {
        return pr.Type == "rocket";
      };

      int numRockets = projectilesList.FindAll(pRockets).Count;

      if (numRockets == 0 && WMPRocketFlight.playState == WMPLib.WMPPlayState.wmppsPlaying) {
        WMPRocketFlight.Ctlcontrols.stop();
      }

      if (numRockets > 0 && WMPRocketFlight.playState != WMPLib.WMPPlayState.wmppsPlaying) {
        WMPRocketFlight.Ctlcontrols.play();
      }

    }

    public bool SensibleTarget(Creature firing, Creature target) {

      // Dead targets are never fired at.
      if (target.Lives == 0) {
        return false;
      }

      if (firing.CarriedThing.Type == "rocket_launcher") {  //don't fire rockets at close range
        float distance2 = (float)Math.Pow(firing.X - target.X, 2) + (float)Math.Pow(firing.Y - target.Y , 2);

        // Rockets are not fired at targets inside the 2.25 squared-distance blast area. A diagonal
        // neighbour (2) is refused, while two squares straight away (4) is allowed.
        if (distance2 < 9.0f / 4) {
          return false;
        }
      }

      if (firing.CarriedThing.Type == "stunner") {
        float distance2 = (float)Math.Pow(firing.X - target.X, 2) + (float)Math.Pow(firing.Y - target.Y, 2);

        // The stunner works only within GameParameters.StunnerRange, compared in squared distance.
        if (distance2 > Math.Pow(GameParameters.StunnerRange, 2)) {  //don't stun out of range
          return false;
        }
      }

            // Invulnerable targets are worth firing at only with plasma, which strips
            // invulnerability, or with a bomb or a stunner.
            if (firing.CarriedThing.Type != "plasma_gun" & firing.CarriedThing.Type != "bomb" & firing.CarriedThing.Type != "stunner" & target.InvulnerableCountdown != 0) {
                return false;
            }

      return true;
    }

    public void DetonateBombAt(Projectile pr) {  //called when a bomb's fuse runs out

      // The bang restarts even if it is already playing, so overlapping explosions each sound.
      if (useSound) {
        WMPRocketBang.Ctlcontrols.stop();
        WMPRocketBang.Ctlcontrols.play();
      }

      foreach (Creature cr in creaturesList) {

        // Distance is measured from the flash projectile's whole-square position, which is the
        // bomb's square.
        float distance2 = (float)Math.Pow(pr.X - cr.X, 2) + (float)Math.Pow(pr.Y - cr.Y, 2);

        if (distance2 < 9.0f / 4 & cr.InvulnerableCountdown == 0) {  //kill everything within 1.5 squares of the bomb (except invulnerable)
          ApplyDamage(cr, pr);
        }
      }

    }

    public void Fire(Creature source, Creature target) {

      if (source.CarriedThing.Type == "stunner") {
        // The stunner acts at once: a one-step stun marker on the target's square, six game steps
        // of stun, zero velocity and one unit of ammo used.
        projectilesList.Add(new Projectile("stun", target.X, target.Y, source));

        target.StunCountdown = 6;
        target.U = 0;
        target.V = 0;

        source.CarriedThing.UseAmmo();

        if (useSound) {
          soundPlayerElectricity.Play();
        }

      } else {

        // Direction is normalised to unit length. For example, a target 3 right and 4 up gives (3,
        // -4) / 5 = (0.6, -0.8).
        float fireXComp = target.X - source.X;  //direction from source to target
        float fireYComp = target.Y - source.Y;

        float tMag = (float)Math.Sqrt(fireXComp * fireXComp + fireYComp * fireYComp);

        fireXComp = fireXComp / tMag;
        fireYComp = fireYComp / tMag;

        // The creature's own Fire builds the projectiles, and null means nothing was fired.
        List<Projectile> fired = source.Fire(fireXComp, fireYComp);

        if (fired != null) {

          projectilesList.AddRange(fired);
          CheckRocketSound();
        }

      }

    }

  //Result and end stuff:

    public void Result(string text) {
      // Stops the main loop. Music is switched out of loop mode so it ends after the current pass,
      // and the flight sound is silenced.
      timer1.Enabled = false;

      WMPRocketFlight.Ctlcontrols.stop();
      WMPMusic.settings.setMode("loop", false);

      resultString = text;

      // The panel is half the board's size, placed a quarter of the way down and fully off the
      // left side. timerResult then slides it in.
      pictureBoxResult.Width = pictureBox1.Width / 2;
      pictureBoxResult.Height = pictureBox1.Height / 2;

      pictureBoxResult.Top = pictureBox1.Height / 4;
      pictureBoxResult.Left = -pictureBoxResult.Width;

      pictureBoxResult.Invalidate();
      pictureBoxResult.Visible = true;

      timerResult.Enabled = true;
    }

    private void pictureBoxResult_Paint(object sender, PaintEventArgs e) {

      Graphics gfx = e.Graphics;

      gfx.Clear(DisplayParameters.BackgroundColour);

      float squareSize = DisplayParameters.SquareSize;

      //check winners:

      Predicate<Creature> pWinners = delegate(Creature cr) {
        return cr.PlayerNumber != 0;
      };

      Predicate<Creature> pLosers = delegate(Creature cr) {
        return cr.PlayerNumber == 0;
      };

      Color bannerColour = Color.FromArgb(0, 255, 0);

      if (resultString.Contains("Bad")) {

        pWinners = delegate(Creature cr) {
          return cr.PlayerNumber == 0;
        };

        pLosers = delegate(Creature cr) {
          return cr.PlayerNumber != 0;
        };

        bannerColour = Color.FromArgb(255, 0, 0);

      }

      List<Creature> winners = creaturesList.FindAll(pWinners);
      List<Creature> losers = creaturesList.FindAll(pLosers);

      Font f = DisplayParameters.FontBarrierNumber;

      float sw = gfx.MeasureString(resultString, f).Width;
      float sh = gfx.MeasureString(resultString, f).Height;

      // The banner is 1.2 times the text size, and at least wide enough for the winners plus two
      // squares.
      float bannerWidth = sw * 1.2f;
      float bannerHeight = sh * 1.2f;

      if (bannerWidth < squareSize * (winners.Count + 2)) {
        bannerWidth = squareSize * (winners.Count + 2);
      }

      using (Brush b = new SolidBrush(bannerColour)) {
        gfx.FillRectangle(b, squareSize, squareSize, bannerWidth, bannerHeight);
      }

      // Two gold poles hang from the banner's edges down to two squares below it.
      using (Pen p = new Pen(Color.Gold, squareSize / 12.0f)) {
        gfx.DrawLine(p, squareSize, squareSize, squareSize, squareSize + bannerHeight + squareSize * 2);
        gfx.DrawLine(p, squareSize + bannerWidth, squareSize, squareSize + bannerWidth, squareSize + bannerHeight + squareSize * 2);
      }

      using (Brush b = new SolidBrush(Color.White)) {

        gfx.DrawString(resultString, f, b, squareSize + (bannerWidth - sw) / 2, squareSize + (bannerHeight - sh) / 2);

      }

  //display creatures:

      float xCreature = 2;
      // Winners are drawn in a row from column 2 on row 3, in square units.
      float yCreature = 3;  //square units (not pixels)

      foreach (Creature cr in winners) {

        if (!numberMode) {
          // This changes the creature's actual Lives so that it is drawn at full size, not only
          // its picture.
          cr.Lives = Creature.MaxLives;  //big
        }

        cr.Draw(gfx, xCreature, yCreature, 0, numberMode, true);

        xCreature += 1;
      }


      //display losers:
      using (Brush b = new SolidBrush(Color.Gray)) {
        gfx.DrawString("(The rest lose)", f, b, 7 * squareSize, 6.5f * squareSize);
      }

      // Losers are drawn from column 7 on row 8, under the grey label at row 6.5.
      xCreature = 7;
      yCreature = 8;

      foreach (Creature cr in losers) {

        cr.Draw(gfx, xCreature, yCreature, 0, numberMode, true);

        xCreature += 1;
      }


    }

    private void timerResult_Tick(object sender, EventArgs e) {

      // Moves 5 pixels per tick until the panel's left edge reaches a quarter of the board width,
      // which centres a half-width panel. For example, a 600-pixel board gives a 300-pixel panel
      // that starts at -300 and stops at 150 after 90 ticks.
      pictureBoxResult.Left += 5;

      if (pictureBoxResult.Left >= pictureBox1.Width / 4) {
        timerResult.Enabled = false;
        // The flight sound is stopped again once the slide is over.
        WMPRocketFlight.Ctlcontrols.stop();
      }

    }

  }

}

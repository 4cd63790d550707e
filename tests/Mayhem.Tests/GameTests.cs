/*
 * Exercises the game through a Game helper that starts a game with given players or none. The
 * helper places creatures and things on chosen squares, presses and releases keys, advances whole
 * grid steps, and reads, sets or calls members by name. Positions come from Game.Clear or
 * Map.Clear so that moves, shots and pickups start on open squares. Most checks run after one or
 * two steps, so they also fix how many steps each action takes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using Mayhem;
using WMPLib;
using Xunit;

// One test for each job of the game, driven through FormMain's own handlers.
public class GameTests {

  /// <summary>
  /// A player passed to the constructor starts outside the arena. Within 30 steps it must be in, on
  /// a clear square whose X is the integer part of XOffset or one more.
  /// </summary>
  [Fact]
  public void StartedGameTransportsThePlayerIntoTheArena() {
    Creature player = Game.Player(1);
    using (Game game = new Game(player)) {
      // The player waits outside while its random entry square is taken.
      for (int i = 0; i < 30 && player.Status != "in"; i++) {
        game.Step();
      }
      Assert.Equal("in", player.Status);
      Assert.InRange(player.X, (int)DisplayParameters.XOffset, (int)DisplayParameters.XOffset + 1);
      Assert.True(Map.Clear(player.X, player.Y));
    }
  }

  /// <summary>
  /// Each key row is left, right, up and down for players 1 to 3, matching moves. Adding (1,1) to
  /// the Game.Clear(3,3) point keeps every move inside that block, and each player is removed
  /// before the next so only one stands there.
  /// </summary>
  [Fact]
  public void PlayerKeysMoveOneSquarePerGridStepUnlessBlocked() {
    Keys[][] keys = {
      new[] { Keys.X, Keys.C, Keys.A, Keys.Z },
      new[] { Keys.Oemcomma, Keys.OemPeriod, Keys.J, Keys.M },
      new[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down } };
    Size[] moves = { new Size(-1, 0), new Size(1, 0), new Size(0, -1), new Size(0, 1) };
    Point centre = Game.Clear(3, 3) + new Size(1, 1);
    using (Game game = new Game()) {
      for (int n = 1; n <= 3; n++) {
        Creature player = Game.Player(n);
        for (int k = 0; k < 4; k++) {
          game.Place(player, centre.X, centre.Y);
          game.Key(keys[n - 1][k], true);
          // The first grid step reads the key, the second makes the move.
          game.Step(2);
          game.Key(keys[n - 1][k], false);
          Assert.Equal(centre + moves[k], new Point(player.X, player.Y));
        }
        game.Creatures.Remove(player);
      }

      // Player 2 stands on the square to the right, so pressing C leaves player 1's X unchanged
      // after the two steps.
      Creature p1 = game.Place(Game.Player(1), centre.X, centre.Y);
      game.Place(Game.Player(2), centre.X + 1, centre.Y);
      game.Key(Keys.C, true);
      game.Step(2);
      game.Key(Keys.C, false);
      Assert.Equal(centre.X, p1.X);

      // The top row is always wall.
      int x = Enumerable.Range(8, 16).First(i => Map.Clear(i, 1));
      // The first clear square from column 8 to 23 on row 1 is used; up would enter row 0, so Y
      // stays 1.
      game.Place(p1, x, 1);
      game.Key(Keys.A, true);
      game.Step(2);
      Assert.Equal(1, p1.Y);
    }
  }

  /// <summary>
  /// The rounds use S, K and Return for players 1 to 3, then auto-fire with no key. The dummy two
  /// squares below is nearer than the one four squares right, so the only zap moves straight down
  /// at ZapSpeed. The second step leaves ammo at 14 and just ticks reloading from 3 to 2, while the
  /// zap costs the near dummy one life.
  /// </summary>
  [Fact]
  public void FireKeysAndAutoFireShootAtTheNearestTargetThenReload() {
    Point p = Game.Clear(5, 3);
    Keys[] fireKeys = { Keys.S, Keys.K, Keys.Return, Keys.None };
    for (int n = 1; n <= 4; n++) {
      using (Game game = new Game()) {
        // The fourth round is player 1 with auto-fire and no key.
        Creature shooter = game.Place(Game.Player(n == 4 ? 1 : n, "blaster"), p.X, p.Y);
        shooter.AutoFire = n == 4;
        Creature near = game.Place(Game.Dummy(), p.X, p.Y + 2);
        game.Place(Game.Dummy(), p.X + 4, p.Y);
        game.Key(fireKeys[n - 1], true);
        game.Step();
        Projectile zap = Assert.Single(game.Projectiles);
        Assert.Equal(new PointF(0, GameParameters.ZapSpeed), new PointF(zap.U, zap.V));
        Assert.Equal(new[] { 14, 3 }, new[] { shooter.CarriedThing.Ammo, shooter.CarriedThing.ReloadCountdown });

        game.Step();
        Assert.Equal(new[] { 14, 2 }, new[] { shooter.CarriedThing.Ammo, shooter.CarriedThing.ReloadCountdown });
        Assert.Equal(Creature.MaxLives - 1, near.Lives);
      }
    }
  }

  /// <summary>
  /// Five things lie on the five creatures' squares from p.X to p.X+4. The carrier swaps its
  /// blaster for the rocket launcher, leaving the blaster on its square, and the heart lifts player
  /// 2 from 2 lives to the maximum. The stunned ally stays on its crystal, and all five things are
  /// gone after the step.
  /// </summary>
  [Fact]
  public void ThingsOnTheSquareArePickedUpSwappedOrUsed() {
    Point p = Game.Clear(5, 1);
    using (Game game = new Game()) {
      Creature carrier = game.Place(Game.Player(1, "blaster"), p.X, p.Y);
      Creature hurt = game.Place(Game.Player(2), p.X + 1, p.Y);
      Creature third = game.Place(Game.Player(3), p.X + 2, p.Y);
      game.Place(new Creature(1, Color.Green) { PlayerNumber = -1, StunCountdown = 1000 }, p.X + 3, p.Y);
      game.Place(Game.Dummy(), p.X + 4, p.Y);
      hurt.Lives = 2;
      Thing blaster = carrier.CarriedThing;
      Thing[] things = new[] { "rocket_launcher", "heart", "invisibility", "crystal", "crystal" }
        .Select((type, i) => new Thing(type, p.X + i, p.Y)).ToArray();
      game.Things.AddRange(things);

      game.Step();
      Assert.Same(things[0], carrier.CarriedThing);
      Assert.Contains(blaster, game.Things);
      Assert.Equal(new Point(p.X, p.Y), new Point(blaster.X, blaster.Y));
      Assert.Equal(Creature.MaxLives, hurt.Lives);
      // Countdowns of 40 grid steps, aged once at the end of the step.
      Assert.Equal(39, third.InvisibleCountdown);
      // The ally's crystal counts, the bad creature's does not.
      Assert.Equal(1, game.Get<int>("crystalsCollected"));
      Assert.Empty(things.Intersect(game.Things));

      game.Things.Add(new Thing("invulnerability", third.X, third.Y));
      game.Step();
      Assert.Equal(39, third.InvulnerableCountdown);
      // The dropped blaster is still under the carrier, so this second step swaps it back for the
      // rocket launcher.
      Assert.Same(blaster, carrier.CarriedThing);
    }
  }

  // Player 1 holds fire with the weapon at the left end of a clear block.
  static Game Shooting(string weapon, Point p, out Creature shooter) {
    // The shooter is only placed and S is held. The caller places targets, steps and disposes the
    // Game, and later steps may fire again.
    Game game = new Game();
    shooter = game.Place(Game.Player(1, weapon), p.X, p.Y);
    game.Key(Keys.S, true);
    return game;
  }

  /// <summary>
  /// Six zaps all move right but show only five distinct vertical speeds, so two share one, and the
  /// speeds sum to zero to three decimals.
  /// </summary>
  [Fact]
  public void BlunderbussSpreadsSixZaps() {
    Point p = Game.Clear(4, 1);
    Creature shooter;
    using (Game game = Shooting("blunderbuss", p, out shooter)) {
      game.Place(Game.Dummy(), p.X + 3, p.Y);
      game.Step();
      Assert.Equal(6, game.Projectiles.Count);
      Assert.All(game.Projectiles, z => Assert.True(z.Type == "zap" && z.U > 0));
      Assert.Equal(5, game.Projectiles.Select(z => z.V).Distinct().Count());
      Assert.Equal(0, game.Projectiles.Sum(z => z.V), 3);
    }
  }

  /// <summary>
  /// The shooter sits one row below p so that the rows above and below the target are also in the
  /// block. After firing and flight, the target and its two vertical neighbours fall from 7 to 3
  /// lives. The dummy two squares further right and the shooter keep 7, so the splash reaches only
  /// adjacent squares.
  /// </summary>
  [Fact]
  public void RocketSplashesTheSquaresAroundItsTarget() {
    Point p = Game.Clear(7, 3);
    Creature shooter;
    using (Game game = Shooting("rocket_launcher", p + new Size(0, 1), out shooter)) {
      Creature target = game.Place(Game.Dummy(), p.X + 4, p.Y + 1);
      Creature above = game.Place(Game.Dummy(), p.X + 4, p.Y);
      Creature below = game.Place(Game.Dummy(), p.X + 4, p.Y + 2);
      Creature twoAway = game.Place(Game.Dummy(), p.X + 6, p.Y + 1);
      game.Step(2);
      Assert.Equal(new[] { 3, 3, 3, 7, 7 }, new[] { target.Lives, above.Lives, below.Lives, twoAway.Lives, shooter.Lives });
    }
  }

  /// <summary>
  /// The first hit only zeroes a 100-step invulnerability and leaves 7 lives; with S still held, a
  /// later shot within four more steps costs one life.
  /// </summary>
  [Fact]
  public void PlasmaStripsInvulnerabilityThenHurts() {
    Point p = Game.Clear(4, 1);
    Creature shooter;
    using (Game game = Shooting("plasma_gun", p, out shooter)) {
      Creature target = game.Place(Game.Dummy(), p.X + 3, p.Y);
      target.InvulnerableCountdown = 100;
      game.Step(2);
      Assert.Equal(new[] { 0, 7 }, new[] { target.InvulnerableCountdown, target.Lives });
      game.Step(4);
      Assert.Equal(6, target.Lives);
    }
  }

  /// <summary>
  /// Throwing empties the shooter's hands, and the fuse has already lost one step. Within MaxFuse
  /// steps the blast takes the target and the dummy below it to 0 lives but spares the shooter
  /// three squares away, and both deaths count as good kills.
  /// </summary>
  [Fact]
  public void ThrownBombIsLitAndBlowsUpWhenItsFuseRunsOut() {
    Point p = Game.Clear(4, 2);
    Creature shooter;
    using (Game game = Shooting("bomb", p, out shooter)) {
      Creature target = game.Place(Game.Dummy(), p.X + 3, p.Y);
      Creature neighbour = game.Place(Game.Dummy(), p.X + 3, p.Y + 1);
      game.Step();
      Assert.Null(shooter.CarriedThing);
      Projectile bomb = Assert.Single(game.Projectiles);
      Assert.Equal(Thing.MaxFuse - 1, bomb.CarriedThing.FuseCountdown);

      // The bomb lands on the target, which carries it until it goes off.
      for (int i = 0; i < Thing.MaxFuse && target.Lives > 0; i++) {
        game.Step();
      }
      Assert.Equal(new[] { 0, 0, 7 }, new[] { target.Lives, neighbour.Lives, shooter.Lives });
      Assert.Null(target.CarriedThing);
      Assert.Equal(2, game.Get<int>("goodKills"));
    }
  }

  /// <summary>
  /// S is released after the first shot so only one stun lands. The countdown of 5 read then must
  /// reach 0 while the target stays on its square through six more steps.
  /// </summary>
  [Fact]
  public void StunnerFreezesItsTargetForSixSteps() {
    Point p = Game.Clear(4, 1);
    Creature shooter;
    using (Game game = Shooting("stunner", p, out shooter)) {
      Creature target = game.Place(new Creature(1, Color.Red), p.X + 3, p.Y);
      game.Step();
      game.Key(Keys.S, false);
      Assert.Equal("stun", Assert.Single(game.Projectiles).Type);
      Assert.Equal(new[] { 7, 5 }, new[] { shooter.CarriedThing.Ammo, target.StunCountdown });
      for (int i = 0; i < 6; i++) {
        game.Step();
        Assert.Equal(new Point(p.X + 3, p.Y), new Point(target.X, target.Y));
      }
      Assert.Equal(0, target.StunCountdown);
    }
  }

  /// <summary>
  /// The medkit sends a heart projectile rather than a zap, and the next step brings the ally three
  /// squares away from 3 lives back to the maximum.
  /// </summary>
  [Fact]
  public void MedkitHeartHealsAnAlly() {
    Point p = Game.Clear(4, 1);
    Creature shooter;
    using (Game game = Shooting("medkit", p, out shooter)) {
      Creature ally = game.Place(Game.Player(2), p.X + 3, p.Y);
      ally.Lives = 3;
      game.Step();
      Assert.Equal("heart", Assert.Single(game.Projectiles).Type);
      game.Step();
      Assert.Equal(Creature.MaxLives, ally.Lives);
    }
  }

  /// <summary>
  /// With one good and one bad CPU creature requested and no players, both appear within 40 steps;
  /// the good one carries PlayerNumber -1 and the bad one 0.
  /// </summary>
  [Fact]
  public void CpuCreaturesSpawnMoveAndFireAtTheOtherSide() {
    using (Game game = new Game()) {
      game.Set("goodGuys", 1);
      game.Set("badGuys", 1);
      for (int i = 0; i < 40 && game.Creatures.Count < 2; i++) {
        game.Step();
      }
      Assert.Equal(new[] { -1, 0 }, game.Creatures.Select(c => c.PlayerNumber).OrderBy(n => n));
    }

    Point p = Game.Clear(5, 3);
    using (Game game = new Game()) {
      // A hurt ally goes for a heart.
      Creature ally = game.Place(new Creature(1, Color.Green) { PlayerNumber = -1, Lives = 3 }, p.X, p.Y);
      game.Things.Add(new Thing("heart", p.X + 2, p.Y));
      Creature good = game.Place(new Creature(1, Color.Green) { PlayerNumber = -1, CarriedThing = new Thing("blaster", 0, 0) }, p.X, p.Y + 2);
      Creature bad = game.Place(new Creature(1, Color.Red) { CarriedThing = new Thing("blaster", 0, 0) }, p.X + 4, p.Y + 2);
      // After one step the hurt ally heads right toward the heart two squares away. Both armed
      // creatures have each fired once, leaving 14 ammo, and a zap flies right along their shared
      // row. The ally reaches p.X+1 on the next step.
      game.Step();
      Assert.Equal(new Point(1, 0), new Point(ally.U, ally.V));
      Assert.Equal(new[] { 14, 14 }, new[] { good.CarriedThing.Ammo, bad.CarriedThing.Ammo });
      Assert.Contains(game.Projectiles, z => z.U > 0 && z.Y == p.Y + 2);
      game.Step();
      Assert.Equal(p.X + 1, ally.X);
    }
  }

  /// <summary>
  /// A zap starting one square left of the player costs it one life. A blast then kills both sides:
  /// the dummy's death scores a good kill and leaves its respawn countdown at 0. The player's death
  /// scores a bad kill and starts the full respawn countdown, after which the player returns with
  /// full lives.
  /// </summary>
  [Fact]
  public void HitsCostLivesDeathsScoreForTheOtherSideAndPlayersRespawn() {
    Creature player = Game.Player(1);
    Point p = Game.Clear(3, 1);
    using (Game game = new Game(player)) {
      game.Place(player, p.X + 1, p.Y);
      Creature bad = game.Place(Game.Dummy(), p.X + 2, p.Y);
      game.Projectiles.Add(new Projectile("zap", p.X, p.Y, 1, 0));
      game.Step();
      Assert.Equal(Creature.MaxLives - 1, player.Lives);

      game.Call("ApplyDamage", bad, Game.Blast());
      game.Call("ApplyDamage", player, Game.Blast());
      Assert.Equal(new[] { 1, 1 }, new[] { game.Get<int>("goodKills"), game.Get<int>("badKills") });
      Assert.Equal(new[] { 0, Creature.MaxRespawnCountdown }, new[] { bad.RespawnCountdown, player.RespawnCountdown });

      int steps = 0;
      while (player.Status != "in" && steps < 60) {
        game.Step();
        steps++;
      }
      Assert.InRange(steps, Creature.MaxRespawnCountdown + 1, 59);
      Assert.Equal(Creature.MaxLives, player.Lives);

      // On very_easy a player loses 0 to 9 lives of a 10 damage blast; others lose all 10.
      game.Set("difficultyLevel", "very_easy");
      bad.Lives = player.Lives = 1000;
      // Thirty blasts must not all give the same loss, and 1000 lives keeps both creatures alive
      // through every blast.
      int[] losses = Enumerable.Range(0, 30).Select(i => {
        int before = player.Lives;
        game.Call("ApplyDamage", player, Game.Blast());
        return before - player.Lives;
      }).ToArray();
      Assert.All(losses, loss => Assert.InRange(loss, 0, 9));
      Assert.True(losses.Distinct().Count() > 1);
      game.Call("ApplyDamage", bad, Game.Blast());
      Assert.Equal(990, bad.Lives);
    }
  }

  /// <summary>
  /// With goodGuysCarryOn set, the player one square left of the barrier cannot step right until
  /// crystalsCollected reaches BarrierNumber. It then passes, and the barrier moves right by
  /// BarrierStep times BarrierSquareSpacing. Putting XOffset just below the new barrier position
  /// ends the game as a bad guys' win.
  /// </summary>
  [Fact]
  public void CrystalsOpenTheBarrierWhichMovesOnAndEndsTheGameWhenPassed() {
    using (Game game = new Game()) {
      game.Set("goodGuysCarryOn", true);
      int barrier = DisplayParameters.BarrierX();
      int y = Enumerable.Range(1, 18).First(j => Map.Clear(barrier - 1, j) && Map.Clear(barrier, j));
      Creature player = game.Place(Game.Player(1), barrier - 1, y);
      game.Key(Keys.C, true);
      game.Step(2);
      Assert.Equal(barrier - 1, player.X);

      game.Set("crystalsCollected", DisplayParameters.BarrierNumber);
      game.Step(2);
      game.Key(Keys.C, false);
      Assert.Equal(barrier, player.X);
      Assert.Equal(barrier + DisplayParameters.BarrierStep * DisplayParameters.BarrierSquareSpacing, DisplayParameters.BarrierX());

      DisplayParameters.XOffset = DisplayParameters.BarrierX() - 0.001f;
      game.Step();
      Assert.Equal("Bad Guys Win!", game.Get<string>("resultString"));
    }
  }

  /// <summary>
  /// The good round sets goodKills one short of winKills and kills one dummy; the bad round kills
  /// the only player. Either way one step sets the result, shows the banner and stops timer1. The
  /// banner starts one width off the left edge and slides to within 4 pixels past a quarter of the
  /// field's width.
  /// </summary>
  [Fact]
  public void ScoreToWinOrNoPlayerLeftShowsTheSlidingBannerAndStopsTheGame() {
    foreach (string result in new[] { "Good Guys Win!", "Bad Guys Win!" }) {
      Creature player = Game.Player(1);
      using (Game game = new Game(player)) {
        game.Show();
        if (result.StartsWith("Good")) {
          game.Set("goodKills", game.Get<int>("winKills") - 1);
          game.Call("ApplyDamage", game.Place(Game.Dummy(), 10, 10), Game.Blast());
        } else {
          game.Call("ApplyDamage", player, Game.Blast());
        }
        game.Step();
        Assert.Equal(result, game.Get<string>("resultString"));
        PictureBox banner = game.Get<PictureBox>("pictureBoxResult");
        Assert.True(banner.Visible);
        Assert.False(game.Get<Timer>("timer1").Enabled);

        Assert.Equal(-banner.Width, banner.Left);
        for (int i = 0; i < 1000 && game.Get<Timer>("timerResult").Enabled; i++) {
          game.Call("timerResult_Tick", null, EventArgs.Empty);
        }
        Assert.InRange(banner.Left, game.Get<PictureBox>("pictureBox1").Width / 4, game.Get<PictureBox>("pictureBox1").Width / 4 + 4);
      }
    }
  }

  /// <summary>
  /// Builds a scene in both number modes with every thing, every creature shape in each status, and
  /// player panels with a used shot, no ammo and a respawn countdown. It also adds every projectile
  /// kind. Each picture box is painted into a bitmap and sampled at every third pixel of every
  /// third row, and more than three colours shows drawing happened. For a 300-pixel width, sample
  /// i=100 reads x=0, y=3.
  /// </summary>
  [Fact]
  public void FieldInfoPanelAndBannerPaintEveryKindOfThingAndProjectile() {
    string[] types = { "crystal", "heart", "invisibility", "invulnerability", "bomb", "blaster", "blunderbuss", "rocket_launcher", "autogun", "plasma_gun", "stunner", "medkit" };
    foreach (bool numberMode in new[] { false, true }) {
      Creature[] players = { Game.Player(1, "blaster"), Game.Player(2, "rocket_launcher"), Game.Player(3) };
      using (Game game = new Game(players)) {
        game.Set("numberMode", numberMode);
        game.Set("progress", 0.5f);
        players[0].CarriedThing.UseAmmo();
        players[0].ShowLivesCountdown = 10;
        players[1].CarriedThing.Ammo = 0;
        players[2].Lives = 0;
        players[2].RespawnCountdown = 10;
        for (int i = 0; i < types.Length; i++) {
          game.Things.Add(new Thing(types[i], 2 + i, 2) { FuseCountdown = 10 });
        }
        string[] statuses = { "in", "appearing", "disappearing" };
        for (int shape = 0; shape <= Creature.MaxShapeNumber; shape++) {
          // shape%5-1 runs PlayerNumber from -1 to 3, and shape%4/3 is 1 only when shape%4 is 3,
          // so every fourth creature is invisible.
          Creature c = game.Place(new Creature(shape, Color.Red) { PlayerNumber = shape % 5 - 1 }, 2 + shape, 4);
          c.Status = statuses[shape % 3];
          c.CarriedThing = new Thing(types[shape % types.Length], 0, 0);
          c.InvulnerableCountdown = shape % 2;
          c.InvisibleCountdown = shape % 4 / 3;
          c.Lives = shape % 7;
        }
        foreach (Creature c in players) {
          game.Place(c, c.PlayerNumber, 6);
        }
        string[] projectiles = { "zap", "rocket", "plasma", "onehit", "plasmahit", "ninehit", "to_remove" };
        for (int i = 0; i < projectiles.Length; i++) {
          game.Projectiles.Add(new Projectile(projectiles[i], 2 + i, 8, 1, 1) { FadeCountdown = 15 });
        }
        game.Projectiles.Add(new Projectile("bomb", 2, 9, 1, 0, new Thing("bomb", 0, 0)));
        game.Projectiles.Add(new Projectile("heart", 3, 9, 1, 0, new Thing("heart", 0, 0)));
        game.Projectiles.Add(new Projectile("stun", 4, 9, players[0]));

        game.Call("Result", "Bad Guys Win!");
        foreach (string box in new[] { "pictureBox1", "pictureBoxInfo", "pictureBoxResult" }) {
          PictureBox pictureBox = game.Get<PictureBox>(box);
          using (Bitmap bitmap = new Bitmap(pictureBox.Width, pictureBox.Height))
          using (Graphics g = Graphics.FromImage(bitmap)) {
            game.Call(box + "_Paint", pictureBox, new PaintEventArgs(g, new Rectangle(Point.Empty, bitmap.Size)));
            Assert.True(Enumerable.Range(0, bitmap.Width * bitmap.Height / 9).Select(i => bitmap.GetPixel(i * 3 % bitmap.Width, i * 3 / bitmap.Width * 3)).Distinct().Count() > 3);
          }
        }
      }
    }
  }

  /// <summary>
  /// Sound is on and the flight player loops, so it keeps playing while the rocket flies. Once the
  /// rocket hits the dummy four squares away on the next step, the flight sound must be stopped.
  /// </summary>
  [Fact]
  public void RocketInFlightLoopsTheFlightSoundUntilItEnds() {
    Point p = Game.Clear(5, 1);
    Creature shooter;
    using (Game game = Shooting("rocket_launcher", p, out shooter)) {
      game.Set("useSound", true);
      // As Setup loads the players.
      AxWindowsMediaPlayer flight = game.Get<AxWindowsMediaPlayer>("WMPRocketFlight");
      flight.URL = "sounds\\zoosh.wav";
      flight.settings.setMode("loop", true);
      game.Get<AxWindowsMediaPlayer>("WMPRocketBang").URL = "sounds\\bang.wav";
      game.Place(Game.Dummy(), p.X + 4, p.Y);

      game.Step();
      game.Key(Keys.S, false);
      Assert.Equal("rocket", Assert.Single(game.Projectiles).Type);
      Assert.Equal(WMPPlayState.wmppsPlaying, flight.playState);
      game.Step();
      Assert.DoesNotContain(game.Projectiles, r => r.Type == "rocket");
      Assert.Equal(WMPPlayState.wmppsStopped, flight.playState);
    }
  }
}

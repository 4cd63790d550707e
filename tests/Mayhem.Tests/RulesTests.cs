/*
 * Exercises the game's rules: paths across the map, how the walls wrap, the ammunition and reload
 * of things, creatures firing, bombs, projectile hits, choosing targets, counting kills and line
 * of sight. Things, Creatures and Projectiles are built directly with chosen fields. Game members
 * are reached by name string through Call, Get and Set, so those names must match Game's members.
 * Each Game is disposed by its using block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Mayhem;
using Xunit;

// The rules that the game's jobs rest on.
public class RulesTests {

  [Fact]
  public void FindPathRunsSquareBySquareAlongTheLineFromStartToEnd() {
    // Each row is start x, y and end x, y. The rows cover both directions, negative coordinates
    // and a vertical run.
    int[][] ends = { new[] { 0, 0, 3, 1 }, new[] { 3, 1, 0, 0 }, new[] { 2, 5, 1, 1 }, new[] { 1, 1, 2, 5 }, new[] { -2, -3, 4, 3 }, new[] { 5, 2, 5, -4 } };
    foreach (int[] e in ends) {
      Mayhem.Path path = Map.FindPath(e[0], e[1], e[2], e[3], 25);
      // n is the larger of the two distances. For 0,0 to 3,1, n is 3 and the path holds 4 squares.
      int n = Math.Max(Math.Abs(e[2] - e[0]), Math.Abs(e[3] - e[1]));
      Assert.Equal(n + 1, path.X.Length);
      Assert.Equal(new[] { e[0], e[1], e[2], e[3] }, new[] { path.X[0], path.Y[0], path.X[n], path.Y[n] });
      for (int k = 1; k <= n; k++) {
        // Each square is the nearest to the line at its step, one step along the longer axis.
        Assert.Equal(1, Math.Max(Math.Abs(path.X[k] - path.X[k - 1]), Math.Abs(path.Y[k] - path.Y[k - 1])));
        // For 0,0 to 3,1 at k = 2 the line is at (2, 0.667), so Y[2] must be 1.
        Assert.InRange(Math.Abs(path.X[k] - (e[0] + (e[2] - e[0]) * (float)k / n)), 0, 0.5f);
        Assert.InRange(Math.Abs(path.Y[k] - (e[1] + (e[3] - e[1]) * (float)k / n)), 0, 0.5f);
      }
    }
    // A path whose start and end are the same holds just that one square.
    Assert.Equal(new[] { 4, 4 }, new[] { Map.FindPath(4, 4, 4, 4, 25).X.Single(), Map.FindPath(4, 4, 4, 4, 25).Y.Single() });
    // A run of 25 gives a path and one of 26 gives null, so the last argument bounds the longer
    // side inclusively.
    Assert.NotNull(Map.FindPath(0, 0, 25, 3, 25));
    Assert.Null(Map.FindPath(0, 0, 3, 26, 25));
  }

  [Fact]
  public void WallWrapsInXAndIsClosedInY() {
    // Shifting x by 40, -40 or -400 must give the same answer, so walls repeat every 40 columns.
    for (int x = 0; x < 40; x++) {
      for (int y = 0; y < Map.YSize(); y++) {
        Assert.Equal(Map.Wall(x, y), Map.Wall(x + 40, y));
        Assert.Equal(Map.Wall(x, y), Map.Wall(x - 40, y));
        Assert.Equal(Map.Wall(x, y), Map.Wall(x - 400, y));
        // Clear is always the opposite of Wall inside the rows.
        Assert.NotEqual(Map.Wall(x, y), Map.Clear(x, y));
      }
      // The first and last rows are walls, and so are the rows just outside them.
      Assert.True(Map.Wall(x, -1) && Map.Wall(x, 0) && Map.Wall(x, Map.YSize() - 1) && Map.Wall(x, Map.YSize()));
    }
  }

  [Fact]
  public void ThingsHoldAmmunitionAndReloadAfterEachShot() {
    // Each value is the starting ammo and the reload countdown that one shot sets.
    var weapons = new Dictionary<string, int[]> {
      { "blaster", new[] { 15, 3 } }, { "blunderbuss", new[] { 8, 6 } }, { "rocket_launcher", new[] { 6, 5 } },
      { "autogun", new[] { 30, 0 } }, { "plasma_gun", new[] { 30, 4 } }, { "stunner", new[] { 8, 5 } },
      { "bomb", new[] { 1, 0 } }, { "medkit", new[] { 6, 3 } } };
    foreach (var w in weapons) {
      Thing t = new Thing(w.Key, 0, 0);
      Assert.True(t.CanFire() && t.ReadyToFire());
      Assert.Equal(w.Value[0], t.Ammo);
      t.UseAmmo();
      Assert.Equal(new[] { w.Value[0] - 1, w.Value[1] }, new[] { t.Ammo, t.ReloadCountdown });
      // A thing is ready again at once only with no countdown and ammo left. Autogun (30, 0) is
      // ready; bomb (1, 0) is not, since its ammo is gone.
      Assert.Equal(w.Value[1] == 0 && t.Ammo > 0, t.ReadyToFire());
      t.ReloadCountdown = 0;
      t.Ammo = 0;
      Assert.False(t.ReadyToFire());
    }
    // Pickups that are not weapons can never fire.
    foreach (string type in new[] { "crystal", "heart", "invisibility", "invulnerability" }) {
      Thing t = new Thing(type, 0, 0);
      Assert.False(t.CanFire() || t.ReadyToFire());
    }
  }

  /// <summary>
  /// The creature stands at (10, 5) and fires along the unit direction (0.6, 0.8). A null weapon
  /// means empty hands.
  /// </summary>
  static List<Projectile> Fire(string weapon, float u = 0.6f, float v = 0.8f) {
    Creature c = new Creature(1, Color.Red) { X = 10, Y = 5, CarriedThing = weapon == null ? null : new Thing(weapon, 0, 0) };
    return c.Fire(u, v);
  }

  [Fact]
  public void CreatureFiresByItsWeapon() {
    // Each value is the projectile type, its speed and its damage. The medkit throws a heart that
    // does no damage.
    var single = new Dictionary<string, object[]> {
      { "blaster", new object[] { "zap", GameParameters.ZapSpeed, 1 } },
      { "autogun", new object[] { "zap", GameParameters.ZapSpeed, 1 } },
      { "rocket_launcher", new object[] { "rocket", GameParameters.RocketSpeed, 4 } },
      { "plasma_gun", new object[] { "plasma", GameParameters.PlasmaSpeed, 1 } },
      { "medkit", new object[] { "heart", GameParameters.HeartSpeed, 0 } } };
    foreach (var w in single) {
      Projectile p = Assert.Single(Fire(w.Key));
      float speed = Convert.ToSingle(w.Value[1]);
      Assert.Equal(new object[] { w.Value[0], w.Value[2] }, new object[] { p.Type, p.Damage });
      // The velocity is the speed times the unit direction.
      Assert.Equal(speed * 0.6f, p.U, 4);
      Assert.Equal(speed * 0.8f, p.V, 4);
      // The shot starts outside the firing creature's square.
      Assert.Equal(10 + 0.708f * 0.6f, p.X, 3);
      Assert.Equal(5 + 0.708f * 0.8f, p.Y, 3);
    }
    Assert.Equal("heart", Fire("medkit").Single().CarriedThing.Type);
    Assert.Empty(Fire("stunner"));
    Assert.Empty(Fire(null));

    // Both the blaster and the medkit have a reload of 3, so a second shot straight after the
    // first gives nothing.
    Creature shooter = new Creature(1, Color.Red) { CarriedThing = new Thing("blaster", 0, 0) };
    shooter.Fire(1, 0);
    Assert.Empty(shooter.Fire(1, 0));
    shooter.CarriedThing = new Thing("medkit", 0, 0);
    shooter.Fire(1, 0);
    Assert.Empty(shooter.Fire(1, 0));

    // The blunderbuss gives 6 zaps. The first flies straight; the rest stay within 0.15 radians
    // and their V values cancel out.
    List<Projectile> spread = Fire("blunderbuss", 1, 0);
    Assert.Equal(6, spread.Count);
    Assert.Equal(new PointF(GameParameters.ZapSpeed, 0), new PointF(spread[0].U, spread[0].V));
    Assert.All(spread.Skip(1), z => Assert.InRange(Math.Atan2(z.V, z.U), -0.15, 0.15));
    Assert.Equal(0, spread.Sum(z => z.V), 4);
  }

  [Fact]
  public void ThrowingABombLightsItAndLetsItGo() {
    // An unlit fuse of -1 is set to MaxFuse when thrown, while a fuse of 5 that is already burning
    // is kept.
    foreach (int fuse in new[] { -1, 5 }) {
      Thing bomb = new Thing("bomb", 0, 0) { FuseCountdown = fuse };
      Creature c = new Creature(1, Color.Red) { CarriedThing = bomb };
      Projectile p = Assert.Single(c.Fire(1, 0));
      Assert.Equal("bomb", p.Type);
      Assert.Same(bomb, p.CarriedThing);
      Assert.Null(c.CarriedThing);
      Assert.Equal(fuse == -1 ? Thing.MaxFuse : fuse, bomb.FuseCountdown);
      Assert.Equal(GameParameters.BombSpeed, p.U);
    }
  }

  [Fact]
  public void HitStopsAProjectileAsAFadingFlashAtTheImpactPoint() {
    // Each pair is a flying type and the flash it becomes. A bomb keeps its type.
    string[][] types = { new[] { "zap", "onehit" }, new[] { "rocket", "ninehit" }, new[] { "plasma", "plasmahit" }, new[] { "bomb", "bomb" } };
    foreach (string[] t in types) {
      // Starting at (1, 2) with velocity (4, -2), Hit(0.5) moves it half a step to (3, 1). It then
      // stops and fades from the full countdown with its damage unchanged.
      Projectile p = new Projectile(t[0], 1, 2, 4, -2);
      int damage = p.Damage;
      p.Hit(0.5f);
      Assert.Equal(new object[] { t[1], 3f, 1f, 0f, 0f, true, Projectile.FadeCountdownLength, damage },
        new object[] { p.Type, p.X, p.Y, p.U, p.V, p.Fading, p.FadeCountdown, p.Damage });
    }
  }

  [Fact]
  public void SensibleTargetsSpareRocketsAtCloseRangeStunnersOutOfRangeAndInvulnerableTargets() {
    using (Game game = new Game()) {
      // The shooter is at (10, 10) and the target is offset by dx, dy, with the given invulnerable
      // countdown.
      Func<string, int, int, int, bool> sensible = (weapon, dx, dy, invulnerable) => (bool)game.Call("SensibleTarget",
        new Creature(1, Color.Red) { X = 10, Y = 10, CarriedThing = new Thing(weapon, 0, 0) },
        new Creature(1, Color.Red) { X = 10 + dx, Y = 10 + dy, InvulnerableCountdown = invulnerable });
      // Rockets are refused one diagonal square away but allowed two squares away.
      Assert.False(sensible("rocket_launcher", 1, 1, 0));
      Assert.True(sensible("rocket_launcher", 2, 0, 0));
      // The stunner is allowed at distance 5, from (3, 4), but refused at 6.
      Assert.True(sensible("stunner", 3, 4, 0));
      Assert.False(sensible("stunner", 6, 0, 0));
      // An invulnerable target is refused for the blaster, but the plasma gun, bomb and stunner
      // still choose it.
      Assert.False(sensible("blaster", 3, 0, 5));
      Assert.True(sensible("plasma_gun", 3, 0, 5) && sensible("bomb", 3, 0, 5) && sensible("stunner", 3, 0, 5));
      // A target with no lives is never sensible.
      Assert.False((bool)game.Call("SensibleTarget", Game.Player(1, "blaster"), new Creature(1, Color.Red) { X = 5, Lives = 0 }));
    }
  }

  [Fact]
  public void ApplyDamageCountsEachKillOnceUpToTheScoreToWin() {
    using (Game game = new Game()) {
      Creature bad = new Creature(1, Color.Red) { Lives = 2, U = 1 };
      game.Call("ApplyDamage", bad, new Projectile("zap", 0, 0, 0, 0));
      // A zap takes one life and shows the lives for 48 ticks.
      Assert.Equal(new[] { 1, 48 }, new[] { bad.Lives, bad.ShowLivesCountdown });
      // The first blast kills. The second hits a creature already at zero lives and adds no second
      // kill.
      game.Call("ApplyDamage", bad, Game.Blast());
      game.Call("ApplyDamage", bad, Game.Blast());
      Assert.Equal(new object[] { 0, "disappearing", 0, 0, 1 }, new object[] { bad.Lives, bad.Status, bad.U, bad.RespawnCountdown, game.Get<int>("goodKills") });

      // Killing a green creature with PlayerNumber -1 counts toward badKills instead.
      Creature ally = new Creature(1, Color.Green) { PlayerNumber = -1 };
      game.Call("ApplyDamage", ally, Game.Blast());
      Assert.Equal(new[] { 1, 0 }, new[] { game.Get<int>("badKills"), ally.RespawnCountdown });

      // Once goodKills reaches winKills, another kill does not raise it.
      game.Set("goodKills", game.Get<int>("winKills"));
      game.Call("ApplyDamage", new Creature(1, Color.Red), Game.Blast());
      Assert.Equal(game.Get<int>("winKills"), game.Get<int>("goodKills"));
    }
  }

  [Fact]
  public void LineOfSightAndEmptyAndClearSquares() {
    Point p = Game.Clear(5, 1);
    using (Game game = new Game()) {
      Func<int, int, bool> sight = (x2, y2) => (bool)game.Call("LineOfSight", p.X, p.Y, x2, y2);
      // Each call gives IsEmpty and IsClear for one square.
      Func<int, int, bool[]> squares = (x, y) => new[] { (bool)game.Call("IsEmpty", x, y), (bool)game.Call("IsClear", x, y) };
      Assert.True(sight(p.X + 4, p.Y) && sight(p.X + 1, p.Y));
      Assert.Equal(new[] { true, true }, squares(p.X + 2, p.Y));

      // A crystal makes its square no longer empty, but the square stays clear and does not block
      // sight.
      game.Things.Add(new Thing("crystal", p.X + 2, p.Y));
      Assert.True(sight(p.X + 4, p.Y));
      Assert.Equal(new[] { false, true }, squares(p.X + 2, p.Y));

      // A creature at either end does not block, one between does.
      game.Place(Game.Dummy(), p.X + 4, p.Y);
      Assert.True(sight(p.X + 4, p.Y));
      game.Place(Game.Dummy(), p.X + 2, p.Y);
      Assert.False(sight(p.X + 4, p.Y));
      Assert.Equal(new[] { false, false }, squares(p.X + 2, p.Y));

      // A wall between two clear squares of a row.
      int wy = Enumerable.Range(1, 18).First(y => Enumerable.Range(0, 40).Any(x => Map.Clear(x, y) && Map.Wall(x + 1, y)));
      int wx = Enumerable.Range(0, 40).First(x => Map.Clear(x, wy) && Map.Wall(x + 1, wy));
      // The search runs up to 40 columns past the wall and relies on x wrapping.
      int beyond = Enumerable.Range(wx + 2, 40).First(x => Map.Clear(x, wy));
      Assert.False((bool)game.Call("LineOfSight", wx, wy, beyond, wy));
      Assert.Equal(new[] { false, false }, squares(wx + 1, wy));
    }
  }
}

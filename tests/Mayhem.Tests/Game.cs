using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mayhem;

// The game keeps its map, scroll and barrier in static classes, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives a FormMain as the program does, reaching its private members by reflection.
class Game : IDisposable {
  public readonly FormMain Form = new FormMain();

  public Game(params Creature[] players) {
    Set("playerCreaturesList", players.ToList());
    Form.Start();
  }

  static MemberInfo Member(string name) {
    return typeof(FormMain).GetMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)[0];
  }

  public T Get<T>(string name) {
    return (T)((FieldInfo)Member(name)).GetValue(Form);
  }

  public void Set(string name, object value) {
    ((FieldInfo)Member(name)).SetValue(Form, value);
  }

  public object Call(string name, params object[] args) {
    try {
      return ((MethodInfo)Member(name)).Invoke(Form, args);
    } catch (TargetInvocationException e) {
      throw e.InnerException;
    }
  }

  public void Tick() {
    Call("timer1_Tick", null, EventArgs.Empty);
  }

  // Ticks until the next grid step has run.
  public void Step(int steps = 1) {
    for (int i = 0; i < steps; i++) {
      do {
        Tick();
      } while (Get<int>("timerStep") != 0);
    }
  }

  public void Key(Keys key, bool down) {
    Call(down ? "FormMain_KeyDown" : "FormMain_KeyUp", null, new KeyEventArgs(key));
  }

  // Puts a creature on the field at (x, y), standing still.
  public Creature Place(Creature c, int x, int y) {
    if (!Creatures.Contains(c)) {
      Creatures.Add(c);
    }
    c.X = x;
    c.Y = y;
    c.U = 0;
    c.V = 0;
    c.Status = "in";
    return c;
  }

  // Shows the form as the program does, without the setup dialog that its Load would open.
  public void Show() {
    Form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, (MethodInfo)Member("FormMain_Load"));
    Form.Show();
  }

  public static Creature Player(int number, string thing = null) {
    Creature c = new Creature("1,255,255,0,False") { PlayerNumber = number };
    if (thing != null) {
      c.CarriedThing = new Thing(thing, 0, 0);
    }
    return c;
  }

  // A bad creature that is stunned for the whole test, so it stays where it is put.
  public static Creature Dummy() {
    return new Creature(1, Color.Red) { StunCountdown = 1000 };
  }

  // A projectile with the damage of a bomb blast.
  public static Projectile Blast() {
    return new Projectile("ninehit", 0, 0, 0, 0) { Damage = 10 };
  }

  // The top-left square of the first w x h block of clear squares in the columns that a new
  // game shows left of its barrier.
  public static Point Clear(int w, int h) {
    for (int x = 8; x + w <= 24; x++) {
      for (int y = 1; y + h <= 19; y++) {
        if (Enumerable.Range(0, w * h).All(i => Map.Clear(x + i % w, y + i / w))) {
          return new Point(x, y);
        }
      }
    }
    throw new InvalidOperationException("no clear block");
  }

  public List<Creature> Creatures { get { return Get<List<Creature>>("creaturesList"); } }
  public List<Thing> Things { get { return Get<List<Thing>>("thingsList"); } }
  public List<Projectile> Projectiles { get { return Get<List<Projectile>>("projectilesList"); } }

  public void Dispose() {
    Form.Dispose();
  }
}

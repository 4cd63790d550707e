using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mayhem;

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

  public List<Creature> Creatures { get { return Get<List<Creature>>("creaturesList"); } }
  public List<Thing> Things { get { return Get<List<Thing>>("thingsList"); } }
  public List<Projectile> Projectiles { get { return Get<List<Projectile>>("projectilesList"); } }

  public void Dispose() {
    Form.Dispose();
  }
}

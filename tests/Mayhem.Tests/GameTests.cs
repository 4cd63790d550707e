using Mayhem;
using Xunit;

public class GameTests {

  [Fact]
  public void StartedGameTransportsThePlayerIntoTheArena() {
    Creature player = new Creature("5,255,255,0,False") { PlayerNumber = 1 };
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
}

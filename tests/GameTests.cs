using Rentator;
using Xunit;

namespace Tests
{
    public class GameTests
    {
        [Fact]
        public void StartsAndPlayerStandsOnTheMap()
        {
            using (var game = Play.Start())
            {
                game.newGame();
                Play.Frames(game, 60);
                int player = (int)game.core.getSpriteData(1, 0);
                Assert.Contains(player, game.core.categorys.getCategory(1).list);
                Assert.Equal(2f, game.core.getSpriteData(player, 44));  // stand
            }
        }
    }
}

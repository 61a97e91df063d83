/*
 * Checks the opening position: the record label, the hirate test, three sample cells, and an empty
 * hand for gote.
 */
using Xunit;

namespace WindowsFormsApp1
{
    public class StartTests
    {
        [Fact]
        public void StartShowsHirateWithSenteToMoveAndEmptyHands()
        {
            Game game = new Game();
            // Before any move, the current record node is the starting node.
            Assert.Equal("開始局面", game.Kif.GetCurrentKifNodeStr());
            Assert.True(game.Ban.Kyokumen.isHirate());
            Assert.Equal(".O ", game.Cell(5, 1));
            Assert.Equal(" X ", game.Cell(8, 8));
            Assert.Equal(" H ", game.Cell(2, 8));
            Assert.True(game.Ban.Kyokumen.GetGoteMotikoma().isZero());
        }
    }
}

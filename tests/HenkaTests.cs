/*
 * Checks how the record tree handles variations: playing from an earlier row adds one, a recorded
 * move is found and followed, and variations can be reordered and deleted while each node's
 * chosen-branch cursor stays on the intended line.
 */
using System.Linq;
using Xunit;

namespace WindowsFormsApp1
{
    public class HenkaTests
    {
        // 7六歩 3四歩 の後、1手目に戻って 8四歩
        static Game Branched()
        {
            Game game = new Game();
            game.Play(77, 76);
            game.Play(33, 34);
            // Going back to row 1 makes 8四歩 a second next move of 7六歩.
            game.Show(1);
            game.Play(83, 84);
            return game;
        }

        /// <summary>
        /// Lists the current node's next moves in stored order, each as its Str2 text.
        /// </summary>
        static string[] Next(KifNodeManager kif)
        {
            return kif.GetCurrentNextAry().Select(next => next.GetKyokumen().Str2).ToArray();
        }

        [Fact]
        public void MoveFromAnEarlierPositionBecomesTheCurrentBranch()
        {
            Game game = Branched();
            // The new variation becomes current at row 2, and row 1 is highlighted because it now
            // has two next moves.
            Assert.Equal("2:８四歩(83)", game.Kif.GetCurrentKifNodeStr());
            Assert.Equal(2, game.Kif.GetCursor());
            Assert.True(game.Kif.IsKifHighLight(1));
            Assert.False(game.Kif.IsKifHighLight(0));
            game.Show(1);
            // The move played first stays first; the new one is appended.
            Assert.Equal(new[] { "３四歩(33)", "８四歩(83)" }, Next(game.Kif));
        }

        [Fact]
        public void RecordedMoveIsFoundAndFollowed()
        {
            Game game = Branched();
            game.Show(1);
            game.Ban.KomaSelect(Game.P(3, 3));
            // The lookup compares against the picked piece; 1三 to 1四 was never played from here,
            // so the result is -1.
            Assert.Equal(0, game.Kif.GetNextCursorFromSashite(new Sashite(Game.P(3, 3), Game.P(3, 4), game.Ban.PickedKoma)));
            game.Ban.KomaSelect(Game.P(1, 3));
            Assert.Equal(-1, game.Kif.GetNextCursorFromSashite(new Sashite(Game.P(1, 3), Game.P(1, 4), game.Ban.PickedKoma)));

            game.Kif.SelectNextNode(0);
            Assert.Equal("2:３四歩(33)", game.Kif.GetCurrentKifNodeStr());
            // Following branch 0 also switches the listed line, so row 2 becomes 3四歩.
            Assert.Equal("2:３四歩(33)", game.Kif.GetKifNode(2).GetKyokumen().Str);
        }

        [Fact]
        public void VariationMovesUpAndVariationsAreDeleted()
        {
            Game game = Branched();
            game.Show(1);
            game.Kif.GetCurrentKifNode().HenkaChange(1, 0);
            Assert.Equal(new[] { "８四歩(83)", "３四歩(33)" }, Next(game.Kif));
            // The written text now has 8四歩 ahead of 3四歩, each on its own tab-indented line.
            Assert.Equal("1:7776 F \r\n\t2:8384.F \r\n\t2:3334.F ", game.Kif.To_s());

            game.Kif.GetCurrentKifNode().DeleteChildAt(0);
            Assert.Equal(new[] { "３四歩(33)" }, Next(game.Kif));
            // Deleting the first branch leaves 3四歩 as the only line.
            Assert.Equal("2:３四歩(33)", game.Kif.GetKifNode(2).GetKyokumen().Str);

            // The cursor is still on row 1 from Show(1), so everything after 7六歩 goes.
            game.Kif.SelectedAfterDel();
            Assert.False(game.Kif.GetCurrentKifNode().HasNext());
            Assert.Equal("1:7776 F ", game.Kif.To_s());
        }

        [Fact]
        public void DeleteChildAtKeepsTheCursorOnTheChosenLine()
        {
            KifNode node = new KifNode(Util.getHirateKyokumen(), null);
            for (int n = 0; n < 4; n++)
            {
                node.AddNextNode(new KifNode(Util.getHirateKyokumen(), node));
            }
            node.DeleteChildAt(0);
            // Deleting an earlier child shifts the cursor down, so it keeps pointing at the same
            // child.
            Assert.Equal(2, node.GetNextCursor());
            node.DeleteChildAt(2);
            // Deleting the chosen child moves the cursor to the one before it.
            Assert.Equal(1, node.GetNextCursor());
            node.SetNextCursor(0);
            node.DeleteChildAt(0);
            Assert.Equal(0, node.GetNextCursor());
            node.DeleteChildAt(0);
            // With no children left the cursor is -1.
            Assert.Equal(-1, node.GetNextCursor());
            Assert.False(node.HasNext());
        }
    }
}

/*
 * Drives whole games through Game, its ShogiBan board, Kyokumen position and Kif record, and
 * checks the result after each step. Each test starts from the opening position or from
 * Game.Position, then plays with Play, Drop or direct board calls. It then reads cells through
 * Cell, the side to move through GetTeban, the hands, and the record strings. In Play and Drop a
 * square is written as two digits, such as 76, and this matches Cell(7, 6) and Game.P(7, 6).
 */
using System.Linq;
using Xunit;

namespace WindowsFormsApp1
{
    public class PlayTests
    {
        [Fact]
        public void MoveIsPlayedAndRecorded()
        {
            Game game = new Game();
            // Moving from 77 to 76 leaves Cell(7,7) empty and passes the turn; the record numbers
            // the move 1 and keeps its origin 77 in parentheses.
            Assert.True(game.Play(77, 76));
            Assert.Equal(" F ", game.Cell(7, 6));
            Assert.Equal("", game.Cell(7, 7));
            Assert.Equal("gote", game.Ban.Kyokumen.GetTeban().Str);
            Assert.Equal("1:７六歩(77)", game.Kif.GetCurrentKifNodeStr());
        }

        [Fact]
        public void OnlyThePieceOfTheSideToMoveIsSelected()
        {
            Game game = new Game();
            // KomaSelect returns null for squares it will not pick up, here (3,3) and (5,5), and
            // returns a piece for (7,7).
            Assert.Null(game.Ban.KomaSelect(Game.P(3, 3)));
            Assert.Null(game.Ban.KomaSelect(Game.P(5, 5)));
            Assert.NotNull(game.Ban.KomaSelect(Game.P(7, 7)));
            // From the opening position, (7,7) to (7,5) is refused.
            Assert.False(game.Ban.SashiteIsCorrect(Game.P(7, 7), Game.P(7, 5)));
        }

        [Fact]
        public void CapturedPieceGoesUnpromotedAndTurnedIntoTheTakersHand()
        {
            Game game = new Game();
            game.Play(77, 76);
            game.Play(33, 34);
            // The third argument asks for promotion, so the piece lands on 22 as " X+" and the
            // record shows 馬.
            Assert.True(game.Play(88, 22, true));
            Assert.Equal(" X+", game.Cell(2, 2));
            Assert.Equal("3:２二馬(88)", game.Kif.GetCurrentKifNodeStr());
            // The piece captured on 22 goes to sente's hand as one 角.
            Assert.Equal("角 1", Hand(game.Ban.Kyokumen.GetSenteMotikoma()));

            Assert.True(game.Play(31, 22));
            // Retaking on 22 returns the piece to gote's hand unpromoted and owned by gote.
            dynamic kaku = game.Ban.Kyokumen.GetGoteMotikoma().GetKomaFromNum(0);
            Assert.Equal("角", kaku.GetName());
            Assert.Equal("gote", kaku.Belong.Str);
        }

        [Fact]
        public void PieceInHandIsDroppedFrom00()
        {
            Game game = new Game();
            game.Play(77, 76);
            game.Play(33, 34);
            game.Play(88, 22, true);
            game.Play(31, 22);
            // Drop takes an index into the hand, here 0 for the only piece, and the record gives
            // the origin as 00.
            Assert.True(game.Drop(0, 55));
            Assert.Equal(" X ", game.Cell(5, 5));
            Assert.True(game.Ban.Kyokumen.GetSenteMotikoma().isZero());
            Assert.Equal("5:５五角(00)", game.Kif.GetCurrentKifNodeStr());
            Assert.EndsWith("5:0055 X ", game.Kif.To_s());

            // Parsing the serialized record and showing move 5 must rebuild the same board and
            // both hands.
            Game read = Game.Read(game.Kif.To_s());
            read.Show(5);
            Assert.Equal(game.Ban.GetBanmenStr, read.Ban.GetBanmenStr);
            Assert.Equal("角 1", Hand(read.Ban.Kyokumen.GetGoteMotikoma()));
            Assert.True(read.Ban.Kyokumen.GetSenteMotikoma().isZero());
        }

        [Fact]
        public void PromotionIsAskedForcedOrNotOffered()
        {
            ShogiBan ban = new Game().Ban;
            Koma fu = Util.CreateKoma(" F ", Game.P(5, 2));
            Koma keima = Util.CreateKoma(" Y ", Game.P(5, 4));
            Koma goteFu = Util.CreateKoma(".F ", Game.P(5, 8));
            // Moves onto (5,1) or (4,2) force promotion for these pieces; the ".F " piece moving
            // to (5,9) does too.
            Assert.True(ban.isForcePromote(Game.P(5, 2), Game.P(5, 1), fu));
            Assert.True(ban.isForcePromote(Game.P(5, 4), Game.P(4, 2), keima));
            Assert.False(ban.isForcePromote(Game.P(5, 5), Game.P(4, 3), keima));
            Assert.True(ban.isForcePromote(Game.P(5, 8), Game.P(5, 9), goteFu));

            // needMessageNariHunari is true for (5,4)->(5,3) and (5,6)->(5,7) but false for
            // (5,5)->(5,4).
            Assert.True(ban.needMessageNariHunari(Game.P(5, 4), Game.P(5, 3), fu));
            Assert.False(ban.needMessageNariHunari(Game.P(5, 5), Game.P(5, 4), fu));
            Assert.True(ban.needMessageNariHunari(Game.P(5, 6), Game.P(5, 7), goteFu));

            Assert.True(ban.enablePromote(Game.P(5, 4), fu));
            // Promotion is not possible from the hand square Util.GetMPos, for " G ", or for an
            // already promoted " F+".
            Assert.False(ban.enablePromote(Util.GetMPos(), fu));
            Assert.False(ban.enablePromote(Game.P(5, 4), Util.CreateKoma(" G ", Game.P(5, 4))));
            Assert.False(ban.enablePromote(Game.P(5, 4), Util.CreateKoma(" F+", Game.P(5, 4))));
        }

        [Fact]
        public void PawnIsNotDroppedOnAFileWithAnUnpromotedPawnOfTheSameSide()
        {
            // Position takes the side to move, a hand string, then pairs of square and piece.
            Game game = new Game(Game.Position("sente", "F:1 I:0 Y:0 S:0 G:0 X:0 H:0", "57", " F ", "37", " F+", "23", ".F "));
            game.Ban.KomaSelectM(game.Ban.Kyokumen.GetSenteMotikoma().GetKomaFromNum(0));
            // Dropping is barred on the column of the unpromoted " F " at 57, but squares on the
            // columns holding " F+" and ".F " stay open, and row 0 is never offered.
            Assert.DoesNotContain(game.Ban.MovablePos, pos => pos.J == Game.P(5, 1).J);
            Assert.Contains(game.Ban.MovablePos, pos => pos.Equal(Game.P(3, 5)));
            Assert.Contains(game.Ban.MovablePos, pos => pos.Equal(Game.P(2, 4)));
            Assert.DoesNotContain(game.Ban.MovablePos, pos => pos.I == 0);
        }

        [Fact]
        public void CaptureOfTheKingIsRefusedAndNothingIsRecorded()
        {
            // A null hand string is accepted.
            Game game = new Game(Game.Position("sente", null, "51", ".O ", "55", " H ", "59", " O "));
            Assert.False(game.Play(55, 51));
            Assert.Equal(" H ", game.Cell(5, 5));
            Assert.Equal("sente", game.Ban.Kyokumen.GetTeban().Str);
            // After the refused move the record root has no next node.
            Assert.False(game.Kif.GetRoot().HasNext());
        }

        [Fact]
        public void SteppingBackShowsACopySoLaterMovesKeepTheRecord()
        {
            Game game = new Game();
            game.Play(77, 76);
            game.Play(33, 34);
            // Show(1) displays the position after move 1, with gote to move.
            game.Show(1);
            Assert.Equal(" F ", game.Cell(7, 6));
            Assert.Equal(".F ", game.Cell(3, 3));
            Assert.Equal("gote", game.Ban.Kyokumen.GetTeban().Str);

            game.Ban.KomaSelect(Game.P(8, 3));
            // This move is made on the displayed board, and the stored node for move 1 must stay
            // unchanged.
            game.Ban.DoSashite(new Sashite(Game.P(8, 3), Game.P(8, 4), game.Ban.PickedKoma));
            Kyokumen recorded = game.Kif.GetKifNode(1).GetKyokumen();
            Assert.Equal("gote", recorded.GetTeban().Str);
            Assert.Null(recorded.GetBanmenAry()[3, 1]);
        }

        /// <summary>
        /// Returns the name of the first piece in the hand and how many are stored under its To_s
        /// key, for example "角 1".
        /// </summary>
        static string Hand(Motikoma motikoma)
        {
            dynamic koma = motikoma.GetKomaFromNum(0);
            return koma.GetName() + " " + motikoma.GetMotikomaHash()[koma.To_s()].Count;
        }
    }
}

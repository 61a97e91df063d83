/*
 * Checks board and hand editing through ShogiBan's edit methods, and that a position built by
 * editing becomes the start of a new record that survives writing and reading back.
 */
using Xunit;

namespace WindowsFormsApp1
{
    public class EditTests
    {
        [Fact]
        public void BoardEditClearsPlacesAndPromotes()
        {
            Game game = new Game();
            // EditBan takes raw row and column, so (6, 2) is square 7七 in Cell's file and rank
            // terms; placing a piece on an occupied square empties it instead.
            game.Ban.EditBan(6, 2, " G ");
            Assert.Equal("", game.Cell(7, 7));
            game.Ban.EditBan(4, 4, ".F ");
            Assert.Equal(".F ", game.Cell(5, 5));
            // The empty code toggles promotion of the piece on that square: ".F " becomes ".F+"
            // and then back again.
            game.Ban.EditBan(4, 4, "");
            Assert.Equal(".F+", game.Cell(5, 5));
            game.Ban.EditBan(4, 4, "");
            Assert.Equal(".F ", game.Cell(5, 5));
        }

        [Fact]
        public void HandsAreFilledAndEmptied()
        {
            Game game = new Game();
            game.Ban.AddSenteMotikoma("F");
            game.Ban.AddSenteMotikoma("F");
            game.Ban.SubSenteMotikoma("F");
            game.Ban.AddGoteMotikoma("X");
            // Subtracting a piece gote does not hold leaves the added piece as the first entry of
            // gote's hand.
            game.Ban.SubGoteMotikoma("F");
            Assert.Equal("F:1 I:0 Y:0 S:0 G:0 X:0 H:0", game.Ban.Kyokumen.GetSenteMotikoma().To_s());
            dynamic kaku = game.Ban.Kyokumen.GetGoteMotikoma().GetKomaFromNum(0);
            Assert.Equal("gote", kaku.Belong.Str);
            // A hand piece of the side not to move cannot be selected.
            Assert.True(game.Ban.KomaSelectM(kaku) == null);
        }

        [Fact]
        public void EditedPositionStartsANewKifuThatReadsBack()
        {
            Game game = new Game();
            // Toggling 7七 promotes its piece, so it reads back as " F+".
            game.Ban.EditBan(6, 2, "");
            game.Ban.EditBan(4, 4, " G ");
            game.Ban.AddSenteMotikoma("F");
            game.Ban.Kyokumen.LoadedFlg = true;
            game.Kif = new KifNodeManager(game.Ban.Kyokumen);
            Assert.Equal("開始局面", game.Kif.GetCurrentKifNodeStr());
            Assert.True(game.Play(55, 54));
            Assert.StartsWith("F:0 I:0 Y:0 S:0 G:0 X:0 H:0", game.Kif.To_s());

            Game read = Game.Read(game.Kif.To_s());
            Assert.Equal(" F+", read.Cell(7, 7));
            Assert.Equal(" G ", read.Cell(5, 5));
            Assert.Equal("F:1 I:0 Y:0 S:0 G:0 X:0 H:0", read.Ban.Kyokumen.GetSenteMotikoma().To_s());
            Assert.Equal("sente", read.Ban.Kyokumen.GetTeban().Str);
            read.Show(1);
            // Row 1 of the read record must give the same board as the game after its one move.
            Assert.Equal(game.Ban.GetBanmenStr, read.Ban.GetBanmenStr);
        }
    }
}

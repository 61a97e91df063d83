/*
 * Checks reading and writing of record text: a record with a variation comes back unchanged
 * through To_s and InputKif, a bad line gives -1, and FileKif accepts only small .ekf and .csa
 * files. A CSA record that starts with gote to move keeps its position, hands and turn through
 * conversion and a second round trip.
 */
using System.IO;
using Xunit;

namespace WindowsFormsApp1
{
    public class KifTests
    {
        /// <summary>
        /// A CSA record with a non-standard start: the last entry of P9, file 1, is empty, each
        /// side holds one piece from the P+00 and P-00 lines, and gote moves first, with a drop as
        /// the third move.
        /// </summary>
        const string GoteCsa = "'後手番から\nV2.2\nP1-KY-KE-GI-KI-OU-KI-GI-KE-KY\nP2 * -HI *  *  *  *  * -KA * \nP3-FU-FU-FU-FU-FU-FU-FU-FU-FU\n"
            + "P4 *  *  *  *  *  *  *  *  * \nP5 *  *  *  *  *  *  *  *  * \nP6 *  *  *  *  *  *  *  *  * \nP7+FU+FU+FU+FU+FU+FU+FU+FU+FU\n"
            + "P8 * +KA *  *  *  *  * +HI * \nP9+KY+KE+GI+KI+OU+KI+GI+KE * \nP+00KY\nP-00FU\n-\n-3334FU\n+7776FU\n-0055FU\n";

        [Fact]
        public void RecordWithVariationsIsWrittenAndReadBack()
        {
            Game game = new Game();
            game.Play(77, 76);
            game.Play(33, 34);
            game.Play(27, 26);
            string afterThree = game.Ban.GetBanmenStr;
            game.Show(1);
            game.Play(83, 84);
            // The variation from move 1 is written after the main line's continuation, every line
            // after the first starting with a tab.
            string text = "1:7776 F \r\n\t2:3334.F \r\n\t3:2726 F \r\n\t2:8384.F ";
            Assert.Equal(text, game.Kif.To_s());

            Game read = Game.Read(text);
            Assert.Equal(text, read.Kif.To_s());
            // Row 3 of the read record is the main line's third move, and Show(3) must give the
            // board saved before writing.
            Assert.Equal("3:２六歩(27)", read.Kif.GetKifNode(3).GetKyokumen().Str);
            read.Show(3);
            Assert.Equal(afterThree, read.Ban.GetBanmenStr);
            Kyokumen henka = read.Kif.GetKifNode(1).GetNextAry()[1].GetKyokumen();
            Assert.Equal("2:８四歩(83)", henka.Str);
            // Index [5, 7] is 2六: the variation never played 2六歩, so that square is empty, and
            // after two moves sente is to move.
            Assert.Null(henka.GetBanmenAry()[5, 7]);
            Assert.Equal("sente", henka.GetTeban().Str);
        }

        [Fact]
        public void LineThatIsNotAMoveGivesMinusOne()
        {
            Game game = new Game();
            // One unreadable line fails the whole read.
            Assert.Equal(-1, game.Kif.InputKif("1:7776 F \r\nhello", game.Ban));
        }

        [Fact]
        public void OnlySmallEkfAndCsaFilesAreOpened()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "1:7776 F ");
            // Exactly 10000 bytes is already too big, and a.txt is refused for its extension
            // alone.
            File.WriteAllText(Path.Combine(dir, "big.ekf"), new string('1', 10000));
            File.WriteAllText(Path.Combine(dir, "a.ekf"), "1:7776 F ");
            Assert.False(new FileKif(Path.Combine(dir, "a.txt")).isEffective());
            Assert.False(new FileKif(Path.Combine(dir, "big.ekf")).isEffective());
            FileKif ekf = new FileKif(Path.Combine(dir, "a.ekf"));
            Assert.True(ekf.isEffective());
            // For .ekf, getStr returns the file text unchanged.
            Assert.Equal("1:7776 F ", ekf.getStr());
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CsaWithGoteToMoveOpensAtItsStartAndHeaderReadsBack()
        {
            // FormatCSA writes the turn as a line holding gote and two tabs, using the platform
            // line break.
            Assert.Contains("\ngote\t\t0\r\n".Replace("\r\n", System.Environment.NewLine), new FormatCSA(GoteCsa).getEKF());
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csa");
            File.WriteAllText(path, GoteCsa);
            // Reading a .csa path through FileKif yields text InputKif accepts, so the conversion
            // happens inside FileKif.
            Game game = Game.Read(new FileKif(path).getStr());
            File.Delete(path);

            Assert.Equal("gote", game.Ban.Kyokumen.GetTeban().Str);
            Assert.Equal("", game.Cell(1, 9));
            Assert.Equal(".X ", game.Cell(2, 2));
            Assert.Equal("F:0 I:1 Y:0 S:0 G:0 X:0 H:0", game.Ban.Kyokumen.GetSenteMotikoma().To_s());
            Assert.Equal("F:1 I:0 Y:0 S:0 G:0 X:0 H:0", game.Ban.Kyokumen.GetGoteMotikoma().To_s());
            // Numbering starts at gote's first move; move 3 is the drop, shown with origin 00.
            Assert.Equal("3:５五歩(00)", game.Kif.GetKifNode(3).GetKyokumen().Str);

            // Writing the converted record and reading it again must keep the board, turn, hand
            // and text.
            Game read = Game.Read(game.Kif.To_s());
            Assert.Equal(game.Ban.GetBanmenStr, read.Ban.GetBanmenStr);
            Assert.Equal("gote", read.Ban.Kyokumen.GetTeban().Str);
            Assert.Equal("F:1 I:0 Y:0 S:0 G:0 X:0 H:0", read.Ban.Kyokumen.GetGoteMotikoma().To_s());
            Assert.Equal(game.Kif.To_s(), read.Kif.To_s());

            // 初期配置を PI の一行で書いたもの（82HI は落とす駒）
            Game pi = Game.Read(new FormatCSA("V2.2\nPI82HI\n-\n-3334FU\n").getEKF());
            // Square 8二 is empty, the '-' line puts gote to move, and -3334FU is numbered as move
            // 1.
            Assert.Equal("", pi.Cell(8, 2));
            Assert.Equal(".X ", pi.Cell(2, 2));
            Assert.Equal(" O ", pi.Cell(5, 9));
            Assert.Equal("gote", pi.Ban.Kyokumen.GetTeban().Str);
            Assert.Equal("1:３四歩(33)", pi.Kif.GetKifNode(1).GetKyokumen().Str);
        }
    }
}

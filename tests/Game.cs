/*
 * A test harness that joins a ShogiBan and a KifNodeManager, and drives them with file and rank
 * numbers instead of clicks. Play and Drop select through the board, check the target, play the
 * move and append the new position to the record. Show and Read reload the board from a copy of a
 * record node.
 */
using System.Linq;

namespace WindowsFormsApp1
{
    // Form1 と同じつなぎ方の将棋盤と棋譜。指し手も Form1 と同じ手順で指す
    class Game
    {
        /// <summary>
        /// Tests may replace these directly, for example with a new manager after editing.
        /// </summary>
        public ShogiBan Ban;
        public KifNodeManager Kif;

        public Game() : this(Util.getHirateKyokumen())
        {
        }

        public Game(Kyokumen kyokumen)
        {
            Ban = new ShogiBan(kyokumen);
            Kif = new KifNodeManager(Ban.Kyokumen);
        }

        // 筋と段から盤上の座標
        public static Pos P(int suji, int dan)
        {
            // P(7, 7) = Pos(6, 2): the row is the rank minus one, and the column counts from file
            // 9 on the left.
            return new Pos(dan - 1, 9 - suji);
        }

        // 指定したマスだけに駒がある局面（cells は "55", " H " の組）
        public static Kyokumen Position(string teban, string senteMotikoma, params string[] cells)
        {
            string[] ban = Enumerable.Repeat("   ", 81).ToArray();
            for (int n = 0; n < cells.Length; n += 2)
            {
                // Each cell is file then rank: "55" lands at (5 - 1) * 9 + (9 - 5) = 40, row 4,
                // column 4, the same square as P(5, 5).
                ban[(cells[n][1] - '1') * 9 + '9' - cells[n][0]] = cells[n + 1];
            }
            return new Kyokumen(new Teban(teban), new Banmen(string.Concat(ban)), new Motikoma(new Belong("sente"), senteMotikoma), new Motikoma(new Belong("gote"), null), new Sashite(null, null, null), 0);
        }

        public string Cell(int suji, int dan)
        {
            Pos pos = P(suji, dan);
            return Ban.Kyokumen.GetBanmen().GetStrAry()[pos.I, pos.J];
        }

        public bool Play(int from, int to, bool promote = false)
        {
            Pos pos = P(from / 10, from % 10);
            // Squares are two-digit file-rank numbers, so 77 is file 7, rank 7; when selection
            // fails, Sasu is never called.
            return Ban.KomaSelect(pos) != null && Sasu(pos, P(to / 10, to % 10), promote);
        }

        // 手番の持ち駒の一覧の row 行目を打つ
        public bool Drop(int row, int to)
        {
            // Drop uses the hand of the side to move, so row indexes that hand's GetKomaFromNum
            // order.
            Motikoma motikoma = Ban.Kyokumen.GetTeban().IsSente() ? Ban.Kyokumen.GetSenteMotikoma() : Ban.Kyokumen.GetGoteMotikoma();
            Pos from = Ban.KomaSelectM(motikoma.GetKomaFromNum(row));
            return Sasu(from, P(to / 10, to % 10), false);
        }

        private bool Sasu(Pos from, Pos to, bool promote)
        {
            // This always appends and never looks up recorded branches or asks about promotion;
            // promote is set on the picked piece only after the target check passes.
            if (!Ban.SashiteIsCorrect(from, to))
            {
                return false;
            }
            if (promote)
            {
                Ban.PickedKoma.IsPromoted = true;
            }
            if (!Ban.DoSashite(new Sashite(from, to, Ban.PickedKoma)))
            {
                return false;
            }
            Kif.Add(Ban.Kyokumen);
            return true;
        }

        // 棋譜の局面を Form1 と同じくコピーして盤に出す
        public void Show(int row)
        {
            Kif.SetCursor(row);
            // No InputReset follows the copy.
            Ban.Kyokumen = Kif.GetCurrentKifNode().GetKyokumen().GetCopy();
        }

        // 棋譜を新しい将棋盤に読み、Form1 と同じく開始局面を出す
        public static Game Read(string text)
        {
            Game game = new Game();
            // InputKif must return 0, so the whole text must parse before the game is used.
            Xunit.Assert.Equal(0, game.Kif.InputKif(text, game.Ban));
            game.Kif.SetZeroAllKifNodeNextCursor();
            game.Show(0);
            return game;
        }
    }
}

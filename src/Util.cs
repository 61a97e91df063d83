/*
 * Static helpers that turn fixed-width text into game objects: three-character cells become
 * pieces, seven-character move strings become moves, and digits become full-width or kanji
 * numerals. CreateKomaForMotikoma and CreateSashite2 both build their pieces through CreateKoma,
 * and CreateSashite then swaps in the piece the board holds at the destination.
 */
using System;

namespace WindowsFormsApp1
{
    static class Util
    {
        // 文字列の右からlen文字を返す
        public static string Right(string str, int len)
        {
            return str.Substring(Math.Max(0, str.Length - len));
        }

        // " F " ".X+" のような3文字のマスから駒を作る。1文字目 ' ' 先手 '.' 後手、2文字目 駒、3文字目 '+' 成
        public static Koma CreateKoma(string str, Pos pos)
        {
            // A blank cell means an empty square, so no piece is made; an unrecognised letter also
            // falls through to null.
            if (str.Trim() == "")
            {
                return null;
            }
            Belong belong = new Belong(str[0]);
            bool promoted = str[2] == '+';
            switch (str[1])
            {
                case 'F': return new Koma.F(belong, pos, promoted);
                case 'I': return new Koma.I(belong, pos, promoted);
                case 'Y': return new Koma.Y(belong, pos, promoted);
                case 'S': return new Koma.S(belong, pos, promoted);
                case 'G': return new Koma.G(belong, pos, promoted);
                case 'X': return new Koma.X(belong, pos, promoted);
                case 'H': return new Koma.H(belong, pos, promoted);
                case 'O': return new Koma.O(belong, pos, promoted);
            }
            return null;
        }

        // 駒台に置く成っていない駒を作る
        public static Koma CreateKomaForMotikoma(string str, string belong)
        {
            // The trailing space fills the promotion slot, so the piece is always unpromoted.
            return CreateKoma(new Belong(belong).To_s2() + str + " ", GetMPos());
        }

        // 持ち駒の座標。To_s2() で "00" になる
        public static Pos GetMPos()
        {
            return new Pos(-1, 9);
        }

        public static string NumToZenkaku(char num)
        {
            // num must be a digit character, because its offset from '0' indexes the ten-character
            // table.
            return "０１２３４５６７８９"[num - '0'].ToString();
        }

        public static string NumToKanji(char num)
        {
            return "〇一二三四五六七八九"[num - '0'].ToString();
        }

        // "7776 F " や "0055.X " から指し手を作る（移動元、移動先、指した後の駒）
        public static Sashite CreateSashite2(string str)
        {
            // Column digits are mirrored and row digits shifted to zero-based values: "7776" gives
            // from (6, 2) and to (5, 2), while a "00" source gives (-1, 9), the same position
            // GetMPos returns.
            Pos from = new Pos(str[1] - '1', '9' - str[0]);
            Pos to = new Pos(str[3] - '1', '9' - str[2]);
            return new Sashite(from, to, CreateKoma(str.Substring(4, 3), from));
        }

        // 開始局面の行の指し手。駒は盤面の移動先にある駒
        public static Sashite CreateSashite(string str, Banmen banmen)
        {
            if (str == "")
            {
                return new Sashite(null, null, null);
            }
            Sashite sashite = CreateSashite2(str);
            // The parsed piece is dropped in favour of the board's piece at the destination.
            return new Sashite(sashite.GetFrom(), sashite.GetTo(), banmen.GetKomaFromPos(sashite.GetTo()));
        }

        // 平手の開始局面
        public static Kyokumen getHirateKyokumen()
        {
            return new Kyokumen(new Teban("sente"), new Banmen("hirate"), new Motikoma(new Belong("sente"), null), new Motikoma(new Belong("gote"), null), new Sashite(null, null, null), 0);
        }
    }
}

using System;
using System.Collections.Generic;

namespace WindowsFormsApp1
{
    // 駒基底クラス
    class Koma
    {
        /// <summary>
        /// str is the one-letter code returned by To_s; GetName chooses between name and nameP
        /// using IsPromoted.
        /// </summary>
        private string str, name, nameP;

        // "8"は1つ上を意味し"8-"は1つ上に行ける限り駒をスライドさせることを意味する
        private string[] senteMove, goteMove, senteMoveP, goteMoveP;

        public Belong Belong { get; set; }
        public Pos Pos { get; set; }

        // Pはpromotionの略, 例えば「と」金は成っているので「F」と表現する
        public bool IsPromoted { get; set; }

        // 基本的すべての駒のコンストラクタは同じ
        public Koma(Belong belong, Pos pos, bool promotedFlg) {
            Belong = belong;
            Pos = pos;
            IsPromoted = promotedFlg;
        }

        // 自軍と敵軍を入れ替える
        public void ChangeBelong() {
            Belong.Change();
        }

        // 先手後手を返す, 先手なら"+"を返し後手なら"-"を返す
        public string GetSengo() {
            return Belong.Str;
        }

        // 先手後手判定オブジェクトを返す
        public Belong GetBelong() {
            return Belong;
        }

        // 成金などの考慮のない名前を返す
        public string To_s() {
            return str;
        }

        // 先手後手、成金考慮の名前を返す、 状況分析のためにデバッグで利用する
        public string To_s2() {
            if (!IsPromoted) {
                // The suffix is one character in both branches (a space or "+"), so promoted and
                // unpromoted debug strings have the same length.
                return Belong.To_s2() + str + " ";    
            }
            return Belong.To_s2() + str + "+"; 
        }

        // 成っていれば成った名前を返す
        public string GetName() {
            if (!IsPromoted) {
                return name;  
            } else {
                return nameP;
            }
        }

        // 駒の行動範囲配列を返す, 成金の場合と、先手後手によって返す行動が変わる
        public string[] GetMove() {
            // G and O never assign senteMoveP or goteMoveP, so those stay null; with IsPromoted
            // true this returns null and the foreach in SearchMovablePos fails, so IsPromoted must
            // stay false for them.
            if (Belong.IsSente()) {
                if (!IsPromoted) {
                    return senteMove;    
                } else { 
                    return senteMoveP; 
                }  
            }
            if (!IsPromoted) {
                return goteMove;    
            } else {
                return goteMoveP;
            }
        }

        // 続けて移動できる駒はtrueを返す, 玉やと金は特定の位置に一マスしか動けないのでfalseを返す
        public bool IsLongMove(String move) {
            // Only the length is checked: any single character is a one-step move, and any longer
            // string such as "8-" is treated as sliding without looking at the second character.
            if (move.Length == 1) {
                return false;    
            } else {
                return true;
            }
        }

        // 駒が自軍か敵軍か判定する
        public bool IsAlly(dynamic koma) {
            // Sides are compared by their Str text, not by reference, so two separate Belong
            // objects with equal Str count as allies; the dynamic argument is bound at run time,
            // and an object without Belong.Str throws there.
            if (koma.Belong.Str == Belong.Str) {
                return true;    
            } else {
                return false;
            }
        }

        // 駒の行動可能な場所を取得
        public List<Pos> SearchMovablePos(Banmen banmen) {

            Console.WriteLine("SearchMovablePos");
            // 返却用リスト
            List<Pos> movableList = new List<Pos>();

            // 自分のいる座標情報を元に行動可能なではない場合特殊な処理が入るので注意
            // 一番最初のif文は「桂」の特殊な行動のときこちらに流れる。
            foreach (string motion in GetMove()) {
                // One-step move: the target is kept if it is empty or holds an opposing piece,
                // dropped if it holds an ally, and skipped entirely when GetPosFromDir returns
                // null.
                if (!IsLongMove(motion)) {
                    Pos pos = Pos.GetPosFromDir(motion);
                    if (pos != null) {
                        dynamic posKoma = banmen.GetKomaFromPos(pos);
                        if (posKoma != null) {
                            if (!IsAlly(posKoma)) {
                                movableList.Add(pos);    
                            }
                        } else {
                            movableList.Add(pos);
                        }
                    }

                } else {
                    // Sliding move: only the first character is used as the direction, and it is
                    // applied again from each new square.
                    Pos pos = Pos.GetPosFromDir("" + motion[0]);
                    while (pos != null) {
                        dynamic posKoma = banmen.GetKomaFromPos(pos);
                        // For example, a rook sliding "8-" over two empty squares and then an
                        // enemy adds all three squares and stops; if the third holds an ally, only
                        // the two empty squares are added.
                        if (posKoma != null) {
                            if (IsAlly(posKoma)) {
                                break;
                            }
                            movableList.Add(pos);
                            break;
                        }
                        movableList.Add(pos);
                        // The next step starts from pos, the square just reached, not from
                        // this.Pos, which is what makes the piece slide.
                        pos = pos.GetPosFromDir("" + motion[0]);
                    }
                }
            }
            return movableList;
        }

        // 一部の駒は次に行動できる座標が通常と異なるので、バーチャル関数化して、デフォルトの行動を設定
        // memo: なぜ他の駒はSearchMovablePosではなくこの関数をオーバーライドするのか: その方が汎用性が高い, 同じ動きをする駒が複数の駒で使用できるかもしれないから
        public virtual List<Pos> SearchMovablePosM(Kyokumen kyokumen) {
            // By default a piece in hand may be placed on any square that the board reports as
            // empty.
            return kyokumen.GetBanmen().GetPosNotExistsKomaAry();
        }


        /// <summary>
        /// F moves one step forward; its promoted tables are identical to G's tables, so once
        /// promoted it moves like G.
        /// </summary>
        public class F: Koma {

            public F(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "F";
                this.name = "歩";
                this.nameP = "と";
                this.senteMove = new string[]{"8"};
                this.goteMove = new string[]{"2"};
                this.senteMoveP = new string[]{"8", "9", "6", "2", "4", "7"};
                this.goteMoveP = new string[]{"2", "1", "4", "8", "6", "3"};
            }

            /// <summary>
            /// Builds a new F from the GetCopy results of Belong and Pos with the same promotion
            /// flag; the other subclasses follow the same pattern.
            /// </summary>
            public F GetCopy() {
                return new F(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }

            // 二歩禁を考慮して持ち駒を打てる座標を返す
            public override List<Pos> SearchMovablePosM(Kyokumen kyokumen) {
                // Drop squares come from Kyokumen rather than the default empty-square list.
                return kyokumen.GetPosMovableMotikomaF();
            }
        }

        // 詳しくは歩を参考に
        public class I: Koma {

            public I(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "I";
                this.name = "香";
                this.nameP = "杏";
                this.senteMove = new string[]{"8-"};
                this.goteMove = new string[]{"2-"};
                this.senteMoveP = new string[]{"8", "9", "6", "2", "4", "7"};
                this.goteMoveP = new string[]{"2", "1", "4", "8", "6", "3"};
            }

            public I GetCopy() {
                return new I(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }

            // 持ち駒を打てる座標を返す
            public override List<Pos> SearchMovablePosM(Kyokumen kyokumen) {
                return kyokumen.GetPosMovableMotikomaI();
            }
        }

        // 詳しくは歩を参考に
        public class Y: Koma {

            public Y(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "Y";
                this.name = "桂";
                this.nameP = "圭";
                // Both codes are single characters, so they take the one-step branch of
                // SearchMovablePos.
                this.senteMove = new string[]{"a", "c"};
                this.goteMove = new string[]{"0", "e"};
                this.senteMoveP = new string[]{"8", "9", "6", "2", "4", "7"};
                this.goteMoveP = new string[]{"2", "1", "4", "8", "6", "3"};
            }

            public Y GetCopy() {
                return new Y(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }

            // 持ち駒を打てる座標を返す
            public override List<Pos> SearchMovablePosM(Kyokumen kyokumen) {
                return kyokumen.GetPosMovableMotikomaY();
            }
        }

        // 詳しくは歩を参考に
        public class S: Koma {

            public S(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "S";
                this.name = "銀";
                this.nameP = "全";
                this.senteMove = new string[]{"8", "9", "3", "1", "7"};
                // Each gote table is the sente table with every direction d replaced by 10 - d:
                // 8→2, 9→1, 3→7, 1→9, 7→3, which turns the movement around for the other side.
                this.goteMove = new string[]{"2", "1", "7", "9", "3"};
                this.senteMoveP = new string[]{"8", "9", "6", "2", "4", "7"};
                this.goteMoveP = new string[]{"2", "1", "4", "8", "6", "3"};
            }

            public S GetCopy() {
                return new S(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }
        }

        // 詳しくは歩を参考に
        public class G: Koma {

            public G(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {

                // 金は成れないので、成金の場合のことは考慮しなくてOK
                this.str = "G";
                this.name = "金";
                // nameP is empty, so GetName returns "" if IsPromoted is ever set on G.
                this.nameP = "";
                this.senteMove = new string[]{"8", "9", "6", "2", "4", "7"};
                this.goteMove = new string[]{"2", "1", "4", "8", "6", "3"};
            }

            public G GetCopy() {
                return new G(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }
        }

        // 詳しくは歩を参考に
        public class X: Koma {

            public X(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "X";
                this.name = "角";
                this.nameP = "馬";
                // X slides along the four diagonals; when promoted it keeps them and gains single
                // steps in the four straight directions.
                this.senteMove = new string[]{"9-", "3-", "1-", "7-"};
                this.goteMove = new string[]{"1-", "7-", "9-", "3-"};
                this.senteMoveP = new string[]{"8", "9-", "6", "3-", "2", "1-", "4", "7-"};
                // Same 10 - d mapping as the sente table: "8"→"2", "9-"→"1-", "6"→"4", "3-"→"7-".
                this.goteMoveP = new string[]{"2", "1-", "4","7-", "8", "9-", "6", "3-"};
            }

            public X GetCopy() {
                return new X(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }
        }

        // 詳しくは歩を参考に
        public class H: Koma {

            public H(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "H";
                this.name = "飛";
                this.nameP = "竜";
                this.senteMove = new string[]{"8-", "6-", "2-", "4-"};
                this.goteMove = new string[]{"2-", "4-", "8-", "6-"};
                // H slides in the four straight directions; when promoted it keeps them and gains
                // single diagonal steps.
                this.senteMoveP = new string[]{"8-", "9", "6-", "3", "2-", "1", "4-", "7"};
                this.goteMoveP = new string[]{"2-", "1", "4-", "7", "8-", "9", "6-", "3"};
            }

            public H GetCopy() {
                return new H(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }
        }

        // 詳しくは歩を参考に
        public class O: Koma {

            public O(Belong belong, Pos pos, bool promotedFlg) : base(belong, pos, promotedFlg) {
                this.str = "O";
                this.name = "玉";
                this.nameP = "";
                // O takes one step in any of the eight directions and has no promoted tables.
                this.senteMove = new string[]{"8", "9", "6", "3", "2", "1", "4", "7"};
                this.goteMove = new string[]{"2", "1", "4", "7", "8", "9", "6", "3"};
            }

            public O GetCopy() {
                return new O(Belong.GetCopy(), Pos.GetCopy(), IsPromoted);
            }
        }
    }
}

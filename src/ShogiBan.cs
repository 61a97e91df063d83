/*
 * Tracks piece selection on a shogi board and applies moves to a Kyokumen. Selecting a board piece
 * (KomaSelect) or a piece in hand (KomaSelectM) stores it in PickedKoma and its reachable squares
 * in MovablePos, which SashiteIsCorrect then checks a target against. DoSashite and
 * InputSashiteStr pass the move to Kyokumen.SashiteIn; if it is accepted they flip the turn, clear
 * LoadedFlg and raise the move count. In both methods the selection is cleared whether or not the
 * move was accepted. The promotion helpers work on the row index I, with "sente" moving toward row
 * 0 and "gote" toward row 8, and the edit methods change squares and pieces in hand directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp1
{
    /// <summary>
    /// 将棋盤の操作を扱うクラス
    /// </summary>
    class ShogiBan
    {
        // 盤面
        public Kyokumen Kyokumen { get; set; }
        // 選択中の駒
        public dynamic PickedKoma { get; set; }
        // 選択中の駒の移動可能場所
        public List<Pos> MovablePos { get; set; }

        // 盤面を文字列として取得
        public string GetBanmenStr
        {
            // Rebuilt on every read by calling To_s on the current banmen, so it reflects any move
            // or edit made since.
            get { return this.Kyokumen.GetBanmen().To_s(); }
        }
               
        public ShogiBan(Kyokumen kyokumen)
        {
            this.Kyokumen = kyokumen;
            // 盤面情報が最新であることを表すフラグ
            this.Kyokumen.LoadedFlg = true;
            // A new board starts with nothing selected, so SashiteIsCorrect returns false until a
            // selection fills MovablePos.
            PickedKoma = null;
            MovablePos = new List<Pos>();
        }

        /// <summary>
        /// 駒を選択します
        /// </summary>
        /// <param name="pos">盤面上の座標</param>
        /// <returns>座標</returns>
        public Pos KomaSelect(Pos pos)
        {
            // If the square's owner is not the side to move, null is returned and PickedKoma and
            // MovablePos keep their earlier values, unlike KomaSelectM, which clears them in that
            // case.
            if (this.Kyokumen.GetTeban().Str == GetSenteGoteFromClickMasu(pos))
            {
                PickedKoma = GetKomaFromPos(pos);
                
                // PickedKoma is dynamic, so SearchMovablePos is resolved at run time on whatever
                // piece object sits on the square.
                this.MovablePos =
                    PickedKoma.SearchMovablePos(this.Kyokumen.GetBanmen());
                
                return pos;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// 持ち駒を選択します。
        /// </summary>
        /// <param name="motikoma">持ち駒のオブジェクト</param>
        /// <returns>座標</returns>
        public Pos KomaSelectM(dynamic motikoma)
        {
            // 選択した持ち駒が手番所属のものである場合のみ、処理を行う
            if (Kyokumen.GetTeban().Str == motikoma.Belong.Str)
            {
                PickedKoma = motikoma;

                // A piece in hand searches against the whole Kyokumen rather than only the banmen,
                // and Util.GetMPos() is returned as the position that stands for a hand selection.
                this.MovablePos = PickedKoma.SearchMovablePosM(this.Kyokumen);
                return Util.GetMPos();
            }
            else
            {
                PickedKoma = null;
                MovablePos.Clear();
                return null;
            }
        }

        /**
         * 入力された指し手が正しいものであるかをチェックする。
         */
        public bool SashiteIsCorrect(Pos from, Pos to)
        {
            // Only the target is compared, using Pos.Equal, so the result depends on the earlier
            // selection having filled MovablePos.
            for (int elem = 0; elem < MovablePos.Count; elem++)
            {
                if (MovablePos[elem].Equal(to))
                {
                    return true;
                }
            }

            return false;
        }

        /***
         * 指し手を盤上に反映させる。
         * 適切でない場合はfalseを返す
         **/
        public bool DoSashite(Sashite sashite)
        {
            bool result = false;
            // SashiteIn decides whether the move is accepted, and the turn, flag and count updates
            // run only when it returns true.
            if (Kyokumen.SashiteIn(sashite))
            {
                // 手番を次の手番に変更
                Kyokumen.GetTeban().Change();
                // 盤面の状態を最新でない状態にする（再描画を行うとき、最新でないことを見合わせれば再描画処理の最適化が可能となるため）
                Kyokumen.LoadedFlg = false;
                // 手数をプラス。
                Kyokumen.TesuuCntUp();
                result = true;
            }
            // 選択中のままであったところを解除
            PickedKoma = null;
            // Clearing on both paths means a rejected move must be followed by a new selection.
            MovablePos.Clear();

            return result;
        }

        /***
　      * 強制的に成らなければならない場合の判定
　      */

        public bool isForcePromote(Pos from, Pos to, Koma koma)
        {
            // Koma.F and Koma.I must promote on the last row (sente row 0, gote row 8), and Koma.Y
            // on the last two rows. For example, gote Koma.Y to row 7 gives true, and to row 6
            // gives false.
            if (koma.GetType() == typeof(Koma.F) || koma.GetType() == typeof(Koma.I))
            {
                if (koma.Belong.Str == "sente" && to.I == 0)
                {
                    return true;
                }
                if (koma.Belong.Str == "gote" && to.I == 8)
                {
                    return true;
                }
            }
            else if (koma.GetType() == typeof(Koma.Y))
            {
                if (koma.Belong.Str == "sente" && to.I <= 1)
                {
                    return true;
                }
                if (koma.Belong.Str == "gote" && to.I >= 7)
                {
                    return true;
                }
            }
            return false;
        }

        /***
         * 該当の駒が成ることが可能かを判定する。
         **/

        public bool enablePromote(Pos from, Koma koma)
        {
            if (koma.GetType() == typeof(Koma.O) || koma.GetType() == typeof(Koma.G))
            {
                // 王、金は成ることが出来ないので、成る判定には行かない。
                return false;
            }
            // A row of -1 marks a piece coming from hand.
            if (from.I == -1)
            {
                // 持ち駒から指した場合も成れない。
                return false;
            }
            if (koma.IsPromoted)
            {
                // 元から成駒の場合も成れない。
                return false;
            }

            return true;
        }

        /// <summary>
        /// The promotion zone is rows 0–2 for sente and rows 6–8 for gote, and moving either out of
        /// or into it qualifies. For example, sente from row 3 to row 2 gives true, and from row 4
        /// to row 3 gives false. Piece kind is not checked here, so callers pair this with
        /// enablePromote.
        /// </summary>
        public bool needMessageNariHunari(Pos from, Pos to, Koma koma)
        {
            if (koma.Belong.Str == "sente")
            {
                if (from.I <= 2 || to.I <= 2)
                {
                    // 成るか成らないかを判定する処理に進む。
                    return true;
                }
            }
            else if (koma.Belong.Str == "gote")
            {
                if (from.I >= 6 || to.I >= 6)
                {
                    // 成るか成らないかを判定する処理に進む。
                    return true;
                }
            }
            return false;
        }

        // 盤上の座標からその場にある駒オブジェクトを取得する
        public dynamic GetKomaFromPos(Pos pos)
        {
            return Kyokumen.GetBanmen().GetBanmenAry()[pos.I, pos.J];
        }

        // 盤上の座標がクリックしたとき、所属が先手か後手かを返す
        public string GetSenteGoteFromClickMasu(Pos pos)
        {
            // An empty square returns an empty string instead of an owner.
            dynamic koma = this.Kyokumen.GetBanmen().GetBanmenAry()[pos.I, pos.J];
            if (koma != null)
            {
                return koma.Belong.Str;
            }
            return "";
        }


        // 盤面の配列を返す
        public dynamic[,] GetBanmen()
        {
            // Builds a fresh "hirate" Banmen instead of reading Kyokumen, so the result does not
            // reflect the game in progress.
            Banmen banmen = new Banmen("hirate");
            return banmen.GetBanmen();
        }
        public void InputReset()
        {
            PickedKoma = null;
            // Unlike the other reset paths, which call Clear, this assigns a new list, so a
            // reference to the old list keeps its contents.
            MovablePos = new List<Pos>();
        }

        /**
         * @param sashiteStr 9六歩みたいな指し手の文字列
         */
        public int InputSashiteStr(string sashiteStr)
        {
            // A from row of -1 marks a drop, so the hand selection path is used for it.
            Sashite sashite = Util.CreateSashite2(sashiteStr);
            if (sashite.GetFrom().I != -1)
            {
                KomaSelect(sashite.GetFrom());
            }
            else
            {
                KomaSelectM(sashite.GetKoma());
            }
            SashiteIsCorrect(sashite.GetFrom(), sashite.GetTo());
            Console.WriteLine("SashiteIsCorrect");
            // Acceptance again rests on SashiteIn, and the method returns 0 whether the move was
            // applied or not.
            if (Kyokumen.SashiteIn(sashite))
            {
                // 手番を次の手番に変更
                Kyokumen.GetTeban().Change();
                // 盤面の状態を最新でない状態にする（再描画を行うとき、最新でないことを見合わせれば再描画処理の最適化が可能となるため）
                Kyokumen.LoadedFlg = false;
                // 手数を増やす
                Kyokumen.TesuuCntUp();

                PickedKoma = null;
                MovablePos.Clear();
            }
            else
            {
                PickedKoma = null;
                MovablePos.Clear();
            }
            return 0;
        
        }

        /**
         * 盤面の編集用
         */
        public void EditBan(int i, int j, string str)
        {
            // A non-empty str toggles occupancy: an occupied square is emptied, and an empty one
            // gets the piece built from str at (i, j). An empty str instead flips IsPromoted of
            // the piece there and leaves an empty square as it is.
            if (str != "")
            {
                if (Kyokumen.GetBanmenAry()[i, j] != null)
                {
                    Kyokumen.GetBanmenAry()[i, j] = null;
                }
                else
                {
                    Kyokumen.GetBanmen()
                        .SetKoma3(Util.CreateKoma(str, new Pos(i, j)));
                }
            }
            else
            {
                if (Kyokumen.GetBanmenAry()[i, j] != null)
                {
                    if (Kyokumen.GetBanmenAry()[i, j].IsPromoted)
                    {
                        Kyokumen.GetBanmenAry()[i, j].IsPromoted = false;
                    }
                    else
                    {
                        Kyokumen.GetBanmenAry()[i, j].IsPromoted = true;
                    }
                }
            }
        }

        /**
         * 先手の持ち駒を編集する
         */
        public void AddSenteMotikoma(string str)
        {
            // Each call passes a new Belong for the owning side.
            Kyokumen.GetSenteMotikoma().AddForEdit(str, new Belong("sente"));
        }
        public void AddGoteMotikoma(string str)
        {
            Kyokumen.GetGoteMotikoma().AddForEdit(str, new Belong("gote"));
        }

        public void SubSenteMotikoma(string str)
        {
            // The piece named by str is removed from sente's pieces in hand.
            Kyokumen.GetSenteMotikoma().SubForEdit(str);
        }

       public void SubGoteMotikoma(string str)
        {
            Kyokumen.GetGoteMotikoma().SubForEdit(str);
        }

        public void Hoge()
        {
            // Writes a fixed line to the console and touches no state.
            Console.WriteLine("hoge");
            
        }
    }
}

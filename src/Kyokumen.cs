/*
 * Models one game position: the side to move, the board, each side's hand of pieces, the last move
 * and the move count. SashiteIn applies a move to this same object, moving pieces between the
 * board and the hands. The GetPosMovableMotikoma methods list the empty squares where a piece from
 * the current side's hand may be placed. GetCopy builds an independent snapshot by copying every
 * part, so history can be kept while play goes on.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApp1
{
    class Kyokumen
    {
        //手目
        public int Tesuu {
            get;
            set;
        }

        //この局面で初期化されたか
        public bool LoadedFlg
        {
            get;
            set;
        }

        //局面を文字列化する
        public string Str
        {
            get 
            {
                // A position set up by loading has no move behind it, so the fixed label is shown
                // instead of the move text.
                if (LoadedFlg)
                {
                    return "開始局面";
                }
                else
                {
                    // Example: with Tesuu 5 this gives "5:" followed by the move's To_s2 text.
                    return Tesuu + ":" + _sashite.To_s2();
                }
            }
        }

        public string Str2
        {
            get
            {
                if (LoadedFlg)
                {
                    return "開始局面";
                }
                else
                {
                    return _sashite.To_s2();
                }
            }
        }

        private Teban _teban;
        private Banmen _banmen;
        private Motikoma _senteMotikoma;
        private Motikoma _goteMotikoma;
        private Sashite _sashite;

        /// <summary>
        /// LoadedFlg always starts false here, so callers marking a loaded start position must set
        /// it after construction.
        /// </summary>
        public Kyokumen(Teban teban, Banmen banmen, Motikoma senteMotikoma, Motikoma goteMotikoma, Sashite sashite, int tesuu)
        {
            _teban = teban;
            _banmen = banmen;
            _senteMotikoma = senteMotikoma;
            _goteMotikoma = goteMotikoma;
            _sashite = sashite;
            Tesuu = tesuu;
            LoadedFlg = false;
        }

        public Kyokumen GetCopy()
        {
            Teban teban = _teban.GetCopy();
            Banmen banmen = _banmen.GetCopy();
            Motikoma senteMotikoma = _senteMotikoma.GetCopy();
            Motikoma goteMotikoma = _goteMotikoma.GetCopy();
            Sashite sashite = _sashite.GetCopy();
            Kyokumen ret = new Kyokumen(teban, banmen, senteMotikoma, goteMotikoma, sashite, this.Tesuu);
            // Copied by hand because the constructor above always resets LoadedFlg to false.
            ret.LoadedFlg = this.LoadedFlg;
            return ret;
        }

        /// <summary>
        /// SashiteIn never changes Tesuu, so callers advance the count with this method.
        /// </summary>
        public void TesuuCntUp()
        {
            Tesuu++;
        }

        public Sashite GetSashite()
        {
            return _sashite;
        }

        public Banmen GetBanmen()
        {
            return _banmen;
        }
        public dynamic[,] GetBanmenAry()
        {
            return _banmen.GetBanmenAry();
        }

        public Motikoma GetSenteMotikoma()
        {
            return _senteMotikoma;
        }

        public Motikoma GetGoteMotikoma()
        {
            return _goteMotikoma;
        }

        public Teban GetTeban()
        {
            return _teban;
        }

        /// <summary>
        /// Applies the move to this position's board and hands and records it as the last move;
        /// returns false, changing nothing, only when the target square holds a Koma.O piece.
        /// </summary>
        public bool SashiteIn(Sashite sashite)
        {
            dynamic movedto = _banmen.GetKomaFromPos(sashite.GetTo());
            if (movedto == null)
            {
                // A From row of -1 marks a piece placed from a hand rather than moved on the
                // board.
                if (sashite.GetFrom().I != -1)
                {
                    _banmen.RemoveKoma(sashite.GetFrom());
                }
                else
                {
                    // The hand to take the piece from is chosen by the moving piece's own side.
                    if (sashite.GetKoma().Belong.Str == "sente")
                    {
                        _senteMotikoma.Sub(sashite.GetKoma());
                    }
                    else
                    {
                        _goteMotikoma.Sub(sashite.GetKoma());
                    }
                }
                _banmen.SetKomaAt(sashite.GetTo(), sashite.GetKoma());
            }
            else
            {
                if (typeof(Koma.O) == movedto.GetType())
                {
                    return false;
                }
                // A captured piece goes to the opposite side's hand: one belonging to sente is
                // added to gote's hand, and the reverse.
                if (movedto.GetBelong().Str == "sente")
                {
                    _goteMotikoma.Add(movedto);
                }
                else
                {
                    _senteMotikoma.Add(movedto);
                }
                _banmen.RemoveKoma(sashite.GetFrom());
                _banmen.SetKomaAt(sashite.GetTo(), sashite.GetKoma());
            }
            // Keeps the piece's stored position in step with the board square it now sits on.
            sashite.GetKoma().Pos = sashite.GetTo();
            _sashite = sashite;
            return true;
        }

        public List<Pos> GetPosMovableMotikomaF()
        {
            //自分の成っていない歩がない筋の空いている場所に手持ち歩を置ける
            List<Pos> poses = new List<Pos>();
            // Columns already holding an unpromoted Koma.F of the side to move; every square in
            // these columns is skipped below.
            List<int> J = new List<int>();
            foreach(var temp in _banmen.GetBanmen())
            {
                if (temp != null)
                {
                    if (temp.GetType() == typeof(Koma.F))
                    {
                        if (temp.IsPromoted != true)
                        {
                            if(temp.Belong.Str == _teban.Str)
                            {
                                J.Add(temp.Pos.J);
                            }
                        }
                    }
                }
            }
            // Example: if sente has such a piece in column 3, no square of column 3 is returned,
            // while empty squares in rows 1 to 8 of every other column are.
            for (int j = 0; j < 9; j++)
            {
                if (J.IndexOf(j) <0)
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if (_banmen.GetBanmen()[i, j] == null)
                        {
                            // The empty branches skip the far row of the side to move: row 0 for
                            // sente, row 8 for gote.
                            if (_teban.Str == "sente" && i == 0)
                            {

                            }else if(_teban.Str == "gote" && i == 8)
                            {

                            }
                            else
                            {
                                poses.Add(new Pos(i, j));
                            }
                        }
                    }
                }
            }
            return poses;
        }

        public List<Pos> GetPosMovableMotikomaI()
        {
            //駒が置かれていない場所は手持ち駒を置ける
            List<Pos> poses = new List<Pos>();
            // Returns every empty square except the far row of the side to move, the same row rule
            // as GetPosMovableMotikomaF but with no column check.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (_banmen.GetBanmen()[i, j] == null)
                    {
                        if (_teban.Str == "sente" && i == 0)
                        {

                        }
                        else if (_teban.Str == "gote" && i == 8)
                        {

                        }
                        else
                        {
                            poses.Add(new Pos(i, j));
                        }
                    }
                }
            }
            return poses;
        }

        public List<Pos> GetPosMovableMotikomaY()
        {
            //駒が置かれていない場所は手持ち駒を置ける
            List<Pos> poses = new List<Pos>();
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (_banmen.GetBanmen()[i, j] == null)
                    {
                        // Here two rows are excluded: rows 0 and 1 for sente, rows 7 and 8 for
                        // gote.
                        if (_teban.Str == "sente" && (i == 0 || i == 1))
                        {

                        }
                        else if (_teban.Str == "gote" && (i == 7 || i == 8))
                        {

                        }
                        else
                        {
                            poses.Add(new Pos(i, j));
                        }
                    }
                }
            }
            return poses;
        }

        public bool isHirate()
        {
            // True only when sente is to move, the board reports isHirate and both hands report
            // isZero.
            if (_teban.Str.Equals("sente") && _banmen.isHirate() && _senteMotikoma.isZero() && _goteMotikoma.isZero())
            {
                return true;
            }
            else
                return false;
        }
    }


}

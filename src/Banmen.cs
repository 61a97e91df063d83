/*
 * Holds a 9×9 board of piece objects built by Util.CreateKoma from three-character cell codes, and
 * places, moves, removes and serializes them. A board comes from a string grid, from the keyword
 * "hirate" (the built-in grid), or from text cut into 81 three-character cells once line breaks
 * are dropped. To_s and GetStrAry turn the board back into codes through each piece's To_s2, and
 * GetCopy builds a new board from GetStrAry. SetKoma places a piece and may first set its
 * IsPromoted flag based on its side and its origin and destination rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp1
{
    class Banmen
    {
        /// <summary>
        /// Indexed [row, column], and a null cell is empty. The cells are dynamic, so To_s2, Pos,
        /// Belong and IsPromoted are resolved at run time.
        /// </summary>
        dynamic[,] _banmenAry;

        /// <summary>
        /// This must equal the To_s output of the starting grid, because isHirate compares against
        /// it. Each row is nine three-character cells, rows are joined by Environment.NewLine, and
        /// there is no trailing newline.
        /// </summary>
        string hirateStr =
".I .Y .S .G .O .G .S .Y .I " + System.Environment.NewLine +
"   .H                .X    " + System.Environment.NewLine +
".F .F .F .F .F .F .F .F .F " + System.Environment.NewLine +
"                           " + System.Environment.NewLine +
"                           " + System.Environment.NewLine +
"                           " + System.Environment.NewLine +
" F  F  F  F  F  F  F  F  F " + System.Environment.NewLine +
"    X                 H    " + System.Environment.NewLine +
" I  Y  S  G  O  G  S  Y  I ";

        /// <summary>
        /// Same layout as hirateStr, but as a grid. Empty cells are empty strings, which is the
        /// same form GetStrAry produces.
        /// </summary>
        string[,] hirate = new string[,]
        {
            { ".I ", ".Y ", ".S ", ".G ", ".O ", ".G ", ".S ", ".Y ", ".I " },
            { ""   , ".H ", ""   , ""   , ""   , ""   , ""   , ".X ", ""    },
            { ".F ", ".F ", ".F ", ".F ", ".F ", ".F ", ".F ", ".F ", ".F " },
            { ""   , ""   , ""   , ""   , ""   , ""   , ""   , ""   , ""    },
            { ""   , ""   , ""   , ""   , ""   , ""   , ""   , ""   , ""    },
            { ""   , ""   , ""   , ""   , ""   , ""   , ""   , ""   , ""    },
            { " F ", " F ", " F ", " F ", " F ", " F ", " F ", " F ", " F " },
            { ""   , " X ", ""    , ""  , ""   , ""   , ""   , " H ", ""    },
            { " I ", " Y ", " S ", " G ", " O ", " G ", " S ", " Y ", " I " }
        };

        public Banmen(string[,] arg)
        {
            _banmenAry = CreateBanmenAry(arg);
        }

        /// <summary>
        /// Only the exact string "hirate" selects the built-in grid. Any other text needs at least
        /// 243 characters after CR and LF are removed, or Substring throws.
        /// </summary>
        public Banmen(string arg)
        {
            if (arg == "hirate")
            {
                _banmenAry = CreateBanmenAry(hirate);
            }
            else
            {
                var gazu = new string[9, 9];
                var text = arg.Replace("\r", "").Replace("\n", "");
                int index = 0;
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        // Cells are read row by row. For example, i=1, j=2 gives index 11, which
                        // reads characters 33 to 35.
                        gazu[i, j] = text.Substring(index * 3, 3);
                        index++;
                    }
                }
                _banmenAry = CreateBanmenAry(gazu);
            }

            
        }
        /// <summary>
        /// Each cell code is passed to Util.CreateKoma together with its Pos. The input grid is
        /// expected to be 9×9 to match the result array.
        /// </summary>
        public object[,] CreateBanmenAry(string[,] strAry)
        {
            var komaAry = new object[9, 9];
            for (int i = 0; i < strAry.GetLength(0); i++)
            {
                for (int j = 0; j < strAry.GetLength(1); j++)
                {

                    var pos = new Pos(i, j);
                    komaAry[i, j] = Util.CreateKoma(strAry[i, j], pos);

                }
            }
            return komaAry;
        }
        public dynamic[,] GetBanmen()
        {
            return _banmenAry;
        }

        /// <summary>
        /// Empty cells become three spaces, so every row stays 27 characters wide, matching the
        /// cell width the text constructor reads.
        /// </summary>
        public string To_s()
        {
            string result = "";
            for (int i = 0; i < _banmenAry.GetLength(0); i++)
            {
                for (int j = 0; j < _banmenAry.GetLength(1); j++)
                {
                    if (_banmenAry[i, j] != null)
                    {
                        result += _banmenAry[i, j].To_s2();
                    }
                    else
                    {
                        result += "   ";
                    }

                }
                result += System.Environment.NewLine;
            }
            // Drops the newline after the last row so the result can equal hirateStr.
            return System.Text.RegularExpressions.Regex.Replace(result, System.Environment.NewLine + "$", "");
        }


        public object GetKomaFromPos(Pos pos)
        {
            return _banmenAry[pos.I, pos.J];


        }


        /// <summary>
        /// Unlike To_s, empty cells become "" here, which is the form CreateBanmenAry accepts
        /// through the grid constructor.
        /// </summary>
        public string[,] GetStrAry()
        {
            var result = new string[9, 9];
            for (int i = 0; i < _banmenAry.GetLength(0); i++)
            {
                for (int j = 0; j < _banmenAry.GetLength(1); j++)
                {
                    if (_banmenAry[i, j] != null)
                    {
                        result[i, j] = _banmenAry[i, j].To_s2();
                    }
                    else
                    {
                        result[i, j] = "";
                    }

                }

            }


            return result;

        }

        /// <summary>
        /// Writes only the cell and leaves the piece's own Pos unchanged, unlike SetKoma and
        /// SetKoma2.
        /// </summary>
        public void SetKomaAt(Pos to, dynamic koma)
        {
            _banmenAry[to.I, to.J] = koma;

        }

        /// <summary>
        /// Only the destination cell is written; the origin cell keeps its piece until RemoveKoma
        /// clears it. With ctrlStatus false, promotion depends on the zone; with it true, only the
        /// forced cases below apply.
        /// </summary>
        public void SetKoma(Pos from, Pos to, dynamic koma, bool ctrlStatus)
        {
            if (ctrlStatus == false)
            {
                // An origin row of -1 keeps this false, so the piece skips the sente zone rule.
                var senteBelong = koma.Belong.Str == "sente" && from.I != -1;

                if (senteBelong)
                {
                    // Entering or leaving rows 0 to 2 both count. For example, a sente piece
                    // moving from row 3 to row 2 is promoted unless it is Koma.O or Koma.G.
                    if (from.I <= 2 || to.I <= 2)
                    {
                        if (!((koma.GetType() == typeof(Koma.O)) || (koma.GetType() == typeof(Koma.G))))
                        {
                            koma.IsPromoted = true;
                        }
                    }
                }
                else
                {
                    // Mirrors the sente rule for rows 6 to 8, and again an origin row of -1
                    // prevents promotion.
                    var goteBelong = koma.Belong.Str == "gote" && from.I != -1;

                    if (goteBelong && (from.I >= 6 || to.I >= 6))
                    {
                        if (!((koma.GetType() == typeof(Koma.O)) || (koma.GetType() == typeof(Koma.G))))
                        {
                            koma.IsPromoted = true;
                        }

                    }
                }


            }
            else
            {

                // Koma.F and Koma.I are promoted only on reaching the last row (0 for sente, 8 for
                // gote), and Koma.Y on the last two rows. Other types are left unchanged.
                if ((koma.GetType() == typeof(Koma.F)) || (koma.GetType() == typeof(Koma.I)))
                {
                    if (koma.Belong.Str == "sente" && to.I == 0)
                    {
                        koma.IsPromoted = true;
                    }
                    else
                    if (koma.Belong.Str == "gote" && to.I == 8)
                    {
                        koma.IsPromoted = true;
                    }
                }
                else
                if (koma.GetType() == typeof(Koma.Y))
                {
                    if (koma.Belong.Str == "sente" && to.I <= 1)
                    {
                        koma.IsPromoted = true;
                    }
                    else
                    if (koma.Belong.Str == "gote" && to.I >= 7)
                    {
                        koma.IsPromoted = true;
                    }
                }


            }

            // Pos is updated before placement so the piece and its cell agree.
            koma.Pos = to;
            _banmenAry[to.I, to.J] = koma;
        }

        /// <summary>
        /// Places the piece without any promotion check; the from argument is not used.
        /// </summary>
        public void SetKoma2(Pos from, Pos to, dynamic koma)
        {
            koma.Pos = to;
            _banmenAry[to.I, to.J] = koma;
        }

        /// <summary>
        /// Uses the piece's own Pos as the target, then prints the whole board to the console.
        /// </summary>
        public void SetKoma3(dynamic koma)
        {
            _banmenAry[koma.Pos.I, koma.Pos.J] = koma;
            Console.WriteLine(To_s());


        }

        public void RemoveKoma(Pos pos)
        {
            _banmenAry[pos.I, pos.J] = null;
        }

        public object[,] GetBanmenAry()
        {
            return _banmenAry;

        }

        /// <summary>
        /// The copy gets its own array, filled by CreateKoma from the To_s2 codes, so any piece
        /// state those codes do not carry is not kept.
        /// </summary>
        public Banmen GetCopy()
        {
            return new Banmen(GetStrAry());

        }


        /// <summary>
        /// Scans all 81 cells row by row, so the empty positions come back in row-major order.
        /// </summary>
        public List<Pos> GetPosNotExistsKomaAry()
        {
            var ret = new List<Pos>();

            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {

                    if (_banmenAry[i, j] == null)
                        ret.Add(new Pos(i, j));

                }
            }

            return ret;
        }

        /// <summary>
        /// True only when the text form matches hirateStr exactly, spacing included.
        /// </summary>
        public bool isHirate()
        {
            if (To_s().Equals(hirateStr))
            {

                return true;
            }

            return false;

        }
    }
}

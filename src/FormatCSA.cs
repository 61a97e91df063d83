/*
 * Converts a CSA-format game record into a plain-text layout: the gote hand line, nine board rows,
 * the sente hand line, a side-to-move line, then one numbered line per move. getEKF cleans and
 * splits the input, sorts each line by its leading characters, and passes it to one of the convert
 * helpers, which rewrite CSA piece codes into one-letter codes. Results are kept in the string
 * fields and joined in a fixed order at the end. Both hand fields start at all-zero counts, so a
 * record without P+ or P- lines yields empty hands.
 */
using System;
using System.Text.RegularExpressions;

namespace WindowsFormsApp1
{
    /// <summary>
    ///  CSA形式からの変換
    /// </summary>
    class FormatCSA
    {
        string str = "";
        string goteMotikoma = "F:0 I:0 Y:0 S:0 G:0 X:0 H:0";
        string banmen = "";
        string senteMotikoma = "F:0 I:0 Y:0 S:0 G:0 X:0 H:0";
        string tebanParam = "";
        string sashite = "";
        string res = "";
        public FormatCSA(string arg)
        {
            str = arg;
        }


        /// <summary>
        /// 
        /// フォーマット
        /// 
        /// F:0 I:0 Y:0 S:0 G:0 X:0 H:0 後手持ち駒
        ///  9   8   7   6   5   4   1
        ///  ・  ・  ・  ・  ・  ・  ・  一
        ///  ・  ・  ・  ・  ・  ・  ・  二
        ///  ・  ・  ・  ・  ・  ・  ・  三
        ///  ・  ・  ・  ・  ・  ・  ・  四
        ///  ・  ・  ・  ・  ・  ・  ・  五
        ///  ・  ・  ・  ・  ・  ・  ・  六
        ///  ・  ・  ・  ・  ・  ・  ・  七
        ///  ・  ・  ・  ・  ・  ・  ・  八
        ///  ・  ・  ・  ・  ・  ・  ・  九
        /// F:0 I:0 Y:0 S:0 G:0 X:0 H:0 先手持ち駒
        /// sente   0
        /// sashite
        /// １:7776KE    
        /// ２:8384FU
        /// 
        /// CSA標準形式　http://www.computer-shogi.org/protocol/record_v22.html
        /// </summary>
        public string getEKF()
        {
            // Multiline makes ^ and $ match at each line, so every line starting with an
            // apostrophe is blanked before splitting.
            str = Regex.Replace(str, @"^\'.*?$", "", RegexOptions.Multiline);
            // CSA allows several statements on one line separated by commas; turning commas into
            // line breaks gives each statement its own array entry.
            str = str.Replace(",", Environment.NewLine);
            var delimiter = new string[] { "\r\n", "\n", "\r" };
            // StringSplitOptions.None keeps empty entries from blank lines and CRLF pairs; the
            // first branch below skips them.
            string[] arr = str.Split(delimiter, StringSplitOptions.None);
            // Move counter starting at 1; it only advances when a move line is converted, so
            // skipped lines do not affect numbering.
            int tesuu = 1;
            for (int i = 0; i < arr.Length; i++)
            {
                if(arr[i].Equals(""))
                {
                    continue;
                }
                else if (Regex.IsMatch(arr[i], "^'"))
                {
                    continue;
                }else if (Regex.IsMatch(arr[i], "^V"))
                {
                    // Version lines (V) and info lines ($) are skipped; lines matching no branch,
                    // such as player names or time entries, fall through and are ignored too.
                    continue;
                }
                else if (Regex.IsMatch(arr[i], @"^\$"))
                {
                    continue;
                }
                else if (Regex.IsMatch(arr[i],@"^P\d"))
                {
                    // P1 to P9 rows are appended in input order, so the board block is only
                    // correct if the rows arrive top to bottom.
                    banmen = banmen + this.convertBanmenCSAEKF(arr[i]) + Environment.NewLine;
                }else if (Regex.IsMatch(arr[i], "^PI"))
                {
                    // 平手の初期配置。続く「82HI」などは落とす駒
                    Banmen hirate = new Banmen("hirate");
                    // Each match is one piece removed from the even-game setup; for example
                    // "PI82HI22KA" yields "82HI" and "22KA".
                    foreach (Match m in Regex.Matches(arr[i], @"\d\d[A-Z]{2}"))
                    {
                        // The first digit is the column and the second the row; "82" gives
                        // Pos('2'-'1', '9'-'8') = Pos(1, 1), and "11" gives Pos(0, 8).
                        hirate.RemoveKoma(new Pos(m.Value[1] - '1', '9' - m.Value[0]));
                    }
                    // Assigned rather than appended, so it replaces any P1 to P9 rows collected
                    // earlier.
                    banmen = hirate.To_s() + Environment.NewLine;
                }else if(Regex.IsMatch(arr[i], "^P\\+"))
                {
                    // Assignment means a later P+ line overrides an earlier one instead of adding
                    // to it.
                    senteMotikoma = convertMotikomaCSAEKF(arr[i]);
                }else if (Regex.IsMatch(arr[i], "^P\\-"))
                {
                    goteMotikoma = convertMotikomaCSAEKF(arr[i]);
                }else if (Regex.IsMatch(arr[i], @"^\+$"))
                {
                    // Tab-separated with an empty middle field and a 0, the same three-field shape
                    // that KifNodeManager.InputKif splits on tabs.
                    tebanParam = "sente\t\t0";
                }else if (Regex.IsMatch(arr[i], @"^\-$"))
                {
                    tebanParam = "gote\t\t0";
                }
                else if (Regex.IsMatch(arr[i], @"^[+-]\d{4}[A-Z]{2}"))
                {
                    string sashite_tmp = convertSashiteCSAEKF(arr[i],tesuu);
                    sashite = sashite + sashite_tmp +Environment.NewLine;
                    tesuu++;
                }
            }
            // If no lone + or - line was seen, tebanParam is still empty and this writes an empty
            // line.
            res = res + goteMotikoma + Environment.NewLine;
            res = res + banmen;
            res = res + senteMotikoma + Environment.NewLine;
            res = res + tebanParam + Environment.NewLine;
            res = res + sashite;
            return res;
        }

        /// <summary>
        /// Builds "number:from-to, side mark, piece". For example ("+7776FU", 1) becomes "1:7776
        /// FU" and then "1:7776 F ", and ("-3334FU", 2) becomes "2:3334.F ". The input needs at
        /// least 7 characters, or Substring throws; the caller's regex ensures this.
        /// </summary>
        public string convertSashiteCSAEKF(string str,int tesuu)
        {
            string ekfSashite = Convert.ToString(tesuu) + ":";
            ekfSashite = ekfSashite + str.Substring(1, 4);
            if (str.Substring(0, 1).Equals("+"))
            {
                ekfSashite = ekfSashite + " ";
            }
            else
            {
                ekfSashite = ekfSashite + ".";
            }
            ekfSashite = ekfSashite + str.Substring(5, 2);
            ekfSashite = convertKomaStrCSAEKF(ekfSashite);

            return ekfSashite;
        }
        
        /// <summary>
        /// A row like "P1-KY-KE * " loses its "P1" prefix. The empty marker then becomes a space,
        /// sente's + a space, and gote's - a dot, giving ".I .Y    ". Each cell stays three
        /// characters wide.
        /// </summary>
        public string convertBanmenCSAEKF(string str)
        {
            Regex r = new Regex(@"^P\d");
            str = r.Replace(str, "");
            str = str.Replace("*", " ");
            str = str.Replace("+", " ");
            str = str.Replace("-", ".");
            str = convertKomaStrCSAEKF(str);
            return str;
        }
        /// <summary>
        /// Each two-letter CSA code becomes one letter plus a space (unpromoted) or '+' (promoted),
        /// so the width stays two and board columns and move strings keep their alignment. KI and
        /// OU have no promoted entry.
        /// </summary>
        public string convertKomaStrCSAEKF(string str)
        {
            str = str.Replace("FU", "F ");
            str = str.Replace("TO", "F+");
            str = str.Replace("KY", "I ");
            str = str.Replace("NY", "I+");
            str = str.Replace("KE", "Y ");
            str = str.Replace("NK", "Y+");
            str = str.Replace("GI", "S ");
            str = str.Replace("NG", "S+");
            str = str.Replace("KI", "G ");
            str = str.Replace("KA", "X ");
            str = str.Replace("UM", "X+");
            str = str.Replace("HI", "H ");
            str = str.Replace("RY", "H+");
            str = str.Replace("OU", "O ");
            return str;
        }
        /// <summary>
        /// A CSA hand line such as "P+00FU00FU00KA" splits on "00" into "P+", "FU", "FU", "KA".
        /// Only segments exactly equal to a piece code are counted, which gives "F:2 I:0 Y:0 S:0
        /// G:0 X:1 H:0". The leading "P+" and any other segment are ignored.
        /// </summary>
        public string convertMotikomaCSAEKF(string str)
        {
            int hu_num = 0;
            int kyousha_num = 0;
            int keima_num = 0;
            int ginn_num = 0;
            int kinn_num = 0;
            int kaku_num = 0;
            int hisha_num = 0;

            var delimiter = new string[] { "00" };
            string[] arr = str.Split(delimiter, StringSplitOptions.None);
            for (int i = 0; i < arr.Length; i++)
            {

                if (arr[i].Equals("FU"))
                {
                    hu_num++;
                    continue;
                }
                else if (arr[i].Equals("KY"))
                {
                    kyousha_num++;
                    continue;
                }
                else if (arr[i].Equals("KE"))
                {
                    keima_num++;
                    continue;
                }
                else if (arr[i].Equals("GI"))
                {
                    ginn_num++;
                    continue;
                }
                else if (arr[i].Equals("KI"))
                {
                    kinn_num++;
                    continue;
                }
                else if (arr[i].Equals("KA"))
                {
                    kaku_num++;
                    continue;
                }
                else if (arr[i].Equals("HI"))
                {
                    hisha_num++;
                    continue;
                }
            }

            string res = "F:" + Convert.ToString(hu_num) + " I:" + Convert.ToString(kyousha_num) + " Y:" + Convert.ToString(keima_num) + " S:" + Convert.ToString(ginn_num) + " G:" + Convert.ToString(kinn_num) + " X:" + Convert.ToString(kaku_num) + " H:" + Convert.ToString(hisha_num);

            return res;
        }
    }
}

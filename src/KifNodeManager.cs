/*
 * Keeps a tree of KifNode objects, a current node, and a cursor equal to the current node's depth.
 * SetCursor and GetKifNode rebuild the current node by walking from the root through each node's
 * selected child, so navigation depends on those selections staying consistent with Add. InputKif
 * reads the text form written by FormatCSA and To_s. It replays moves on a ShogiBan, adds nodes,
 * and backs up to branch points for variations. To_s writes the tree back out, indenting
 * variations with tabs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WindowsFormsApp1
{
    internal class KifNodeManager
    {
        private KifNode _current;

        private KifNode _root;

        /// <summary>
        /// Starts at -1 and the constructor increments it to 0, the root's depth.
        /// </summary>
        private int _cursor = -1;

        public KifNodeManager(Kyokumen kyokumen)
        {
            _root = new KifNode(kyokumen.GetCopy(), null);
            _current = _root;
            _cursor++;
        }

        public void ForDebug()
        {
            KifNode kifNode = _root;
            Console.WriteLine("ForDebug : " + kifNode.GetKyokumen().Str);
            while (kifNode.HasNext())
            {
                kifNode = kifNode.GetNext();
                Console.WriteLine("ForDebug : " + kifNode.GetKyokumen().Str);
            }
        }

        public string To_s()
        {
            // The root of an even-game start prints an empty string, so the output begins with a
            // line break; TrimStart removes it.
            return StrRecursive(_root, "").TrimStart();
        }

        /// <summary>
        /// Prints the node, then each child on a new line. When a node has more than one child,
        /// each child's whole subtree gets one more tab. Example: one first move followed by two
        /// replies gives "1:...", "\t2:...", "\t2:...".
        /// </summary>
        public string StrRecursive(KifNode kifNode, string prefix)
        {
            if (kifNode.HasNext())
            {
                List<KifNode> nextAry = kifNode.GetNextAry();
                string text = "";
                for (int i = 0; i < nextAry.Count; i++)
                {
                    text = ((nextAry.Count <= 1) ? (text + "\r\n" + StrRecursive(nextAry[i], prefix)) : (text + "\r\n" + StrRecursive(nextAry[i], prefix + "\t")));
                }
                return prefix + kifNode.To_s() + text;
            }
            return prefix + kifNode.To_s();
        }

        /// <summary>
        /// The new child becomes both the parent's selected child and the current node, and the
        /// cursor grows by one to stay equal to its depth.
        /// </summary>
        public void Add(Kyokumen kyokumen)
        {
            Console.WriteLine("current.GetKyokumen().Str : " + _current.GetKyokumen().Str);
            KifNode kifNode = new KifNode(kyokumen.GetCopy(), _current);
            _current.AddNextNode(kifNode);
            _current = kifNode;
            Console.WriteLine("cpkyokumen.Str" + _current.GetKyokumen().Str);
            _cursor++;
        }

        public int GetCursor()
        {
            return _cursor;
        }

        public KifNode GetRoot()
        {
            return _root;
        }

        public KifNode GetCurrentKifNode()
        {
            return _current;
        }

        public string GetCurrentKifNodeStr()
        {
            return _current.GetKyokumen().Str;
        }

        /// <summary>
        /// Walks from the root, so num must not exceed the length of the selected path, or GetNext
        /// hits a -1 cursor and throws.
        /// </summary>
        public void SetCursor(int num)
        {
            _cursor = num;
            _current = GetKifNode(_cursor);
        }

        public List<KifNode> GetCurrentNextAry()
        {
            return _current.GetNextAry();
        }

        /// <summary>
        /// Follows each node's selected child num times; num 0 returns the root.
        /// </summary>
        public KifNode GetKifNode(int num)
        {
            KifNode kifNode = _root;
            for (int i = 0; i < num; i++)
            {
                kifNode = kifNode.GetNext();
            }
            return kifNode;
        }

        public void SetCurrentNextCursor(int num)
        {
            _current.SetNextCursor(num);
        }

        public void SelectedAfterDel()
        {
            _current.NextClear();
        }

        /// <summary>
        /// Selects a child of the current node, then SetCursor walks from the root along that new
        /// selection to one level deeper.
        /// </summary>
        public void SelectNextNode(int nextCursor)
        {
            SetCurrentNextCursor(nextCursor);
            _current.GetNext();
            SetCursor(_cursor + 1);
        }

        /// <summary>
        /// True when the node at that depth on the selected path is a branch point with more than
        /// one variation.
        /// </summary>
        public bool IsKifHighLight(int num)
        {
            if (GetKifNode(num).GetNextLength() > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the first child whose move equals sashite, or -1 if no child
        /// matches.
        /// </summary>
        public int GetNextCursorFromSashite(Sashite sashite)
        {
            List<KifNode> currentNextAry = GetCurrentNextAry();
            for (int i = 0; i < currentNextAry.Count; i++)
            {
                if (sashite.Equal(currentNextAry[i].GetKyokumen().GetSashite()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Climbs num parents, then SetCursor rebuilds the current node from the root at the new
        /// depth; num larger than the depth reaches a null parent and throws.
        /// </summary>
        public void CursorBackNum(int num)
        {
            Console.WriteLine("CursorBackNum : " + num);
            for (int i = 0; i < num; i++)
            {
                _current = _current.GetParent();
                _cursor--;
            }
            SetCursor(_cursor);
        }

        /// <summary>
        /// Returns 0 when the input is read up to its end or its first empty line, and -1 on a
        /// malformed move line or a first move the board rejects.
        /// </summary>
        public int InputKif(string str, ShogiBan shogiBan)
        {
            string[] delimiter = new string[3] { "\r\n", "\n", "\r" };
            string[] lines = str.Split(delimiter, StringSplitOptions.None);
            int prevTesuu = -1;
            bool kyokumenFlg = false;
            int kyokumenLineCnt = 0;
            string goteMotikomaStr = "";
            string banmenStr1 = "";
            string banmenStr2 = "";
            string banmenStr3 = "";
            string banmenStr4 = "";
            string banmenStr5 = "";
            string banmenStr6 = "";
            string banmenStr7 = "";
            string banmenStr8 = "";
            string banmenStr9 = "";
            string senteMotikomaStr = "";
            string tebanParam = "";
            // Input without a leading hand line starts from the even-game position, replacing the
            // whole tree with a new root.
            if (!Regex.IsMatch(lines[0], "^F:"))
            {
                Kyokumen kyokumen = Util.getHirateKyokumen();
                kyokumen.LoadedFlg = true;
                _root = new KifNode(kyokumen.GetCopy(), null);
                SetCursor(0);
                shogiBan.Kyokumen = kyokumen;
            }
            for (int i = 0; i < lines.Length; i++)
            {
                Console.WriteLine("InputKif : " + lines[i]);
                // Reading stops at the first empty line, and everything after it is ignored.
                if (lines[i].Equals(""))
                {
                    break;
                }
                if (!Regex.IsMatch(lines[i], "^F:") && !kyokumenFlg)
                {
                    // Accepts optional tabs, a 1 to 4 digit number, a colon, four digits, a space
                    // or dot, a piece letter, and a space or '+', for example "\t3:2726 F ".
                    if (!Regex.IsMatch(lines[i], @"^\t*\d{1,4}:\d{4}( |\.)(F|I|Y|S|G|X|H|O)( |\+)"))
                    {
                        Console.WriteLine("error");
                        return -1;
                    }
                    string[] tesuuAndSashite = lines[i].Split(':');
                    int tesuu = -1;
                    try
                    {
                        // The regex guarantees digits, and Trim strips the indenting tabs before
                        // parsing.
                        tesuu = int.Parse(tesuuAndSashite[0].Trim());
                    }
                    catch (FormatException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    string sashiteStr = tesuuAndSashite[1];
                    Console.WriteLine("tesuu : " + tesuu);
                    Console.WriteLine("prevTesuu : " + prevTesuu);
                    // The next consecutive move, or the first move after a reset, is played
                    // directly from the current position.
                    if (tesuu == prevTesuu + 1 || prevTesuu == -1)
                    {
                        if (shogiBan.InputSashiteStr(sashiteStr) == -1)
                        {
                            Console.WriteLine("棋譜の異常");
                            return -1;
                        }
                        prevTesuu = tesuu;
                    }
                    else
                    {
                        if (tesuu > prevTesuu)
                        {
                            Console.WriteLine("棋譜の異常");
                            return -1;
                        }
                        // A number at or below the previous one starts a variation. With prevTesuu
                        // 5 and a line numbered 3, backNum is 3, which backs up to the node before
                        // move 3; the move is then added as a new sibling.
                        int backNum = prevTesuu - tesuu + 1;
                        CursorBackNum(backNum);
                        shogiBan.Kyokumen = _current.GetKyokumen().GetCopy();
                        shogiBan.InputSashiteStr(sashiteStr);
                        prevTesuu = tesuu;
                    }
                    Add(shogiBan.Kyokumen);
                }
                else
                {
                    kyokumenFlg = true;
                    kyokumenLineCnt++;
                    if (kyokumenLineCnt == 1)
                    {
                        goteMotikomaStr = lines[i];
                    }
                    if (kyokumenLineCnt == 2)
                    {
                        banmenStr1 = lines[i];
                    }
                    if (kyokumenLineCnt == 3)
                    {
                        banmenStr2 = lines[i];
                    }
                    if (kyokumenLineCnt == 4)
                    {
                        banmenStr3 = lines[i];
                    }
                    if (kyokumenLineCnt == 5)
                    {
                        banmenStr4 = lines[i];
                    }
                    if (kyokumenLineCnt == 6)
                    {
                        banmenStr5 = lines[i];
                    }
                    if (kyokumenLineCnt == 7)
                    {
                        banmenStr6 = lines[i];
                    }
                    if (kyokumenLineCnt == 8)
                    {
                        banmenStr7 = lines[i];
                    }
                    if (kyokumenLineCnt == 9)
                    {
                        banmenStr8 = lines[i];
                    }
                    if (kyokumenLineCnt == 10)
                    {
                        banmenStr9 = lines[i];
                    }
                    if (kyokumenLineCnt == 11)
                    {
                        senteMotikomaStr = lines[i];
                    }
                    if (kyokumenLineCnt != 12)
                    {
                        continue;
                    }
                    tebanParam = lines[i];
                    Banmen banmen = new Banmen(banmenStr1 + "\n" + banmenStr2 + "\n" + banmenStr3 + "\n" + banmenStr4 + "\n" + banmenStr5 + "\n" + banmenStr6 + "\n" + banmenStr7 + "\n" + banmenStr8 + "\n" + banmenStr9);
                    Motikoma goteMotikoma = new Motikoma(new Belong("gote"), goteMotikomaStr);
                    Motikoma senteMotikoma = new Motikoma(new Belong("sente"), senteMotikomaStr);
                    // The side line holds side, move, and tesuu separated by tabs; "sente\t\t0"
                    // splits into "sente", "" and "0".
                    string[] tebanParams = tebanParam.Split('\t');
                    Teban teban = new Teban(tebanParams[0]);
                    Sashite sashite = Util.CreateSashite(tebanParams[1], banmen);
                    int tesuu = int.Parse(tebanParams[2]);
                    Kyokumen loadedKyokumen = new Kyokumen(teban, banmen, senteMotikoma, goteMotikoma, sashite, tesuu);
                    loadedKyokumen.LoadedFlg = true;
                    Console.WriteLine("insertKyokumen");
                    // A loaded block discards the tree built so far and becomes the new root.
                    // prevTesuu is reset so the next move line is played without a number check.
                    _root = new KifNode(loadedKyokumen.GetCopy(), null);
                    SetCursor(0);
                    shogiBan.Kyokumen = loadedKyokumen;
                    prevTesuu = -1;
                    kyokumenFlg = false;
                    kyokumenLineCnt = 0;
                }
            }
            Console.WriteLine("----- KifInputEnd -----");
            return 0;
        }

        /// <summary>
        /// Follows the selected path from the root, setting each cursor above 0 to 0. The walk
        /// therefore continues along each node's first child; cursors of -1 are left as they are.
        /// </summary>
        public void SetZeroAllKifNodeNextCursor()
        {
            KifNode kifNode = _root;
            if (kifNode.GetNextCursor() > 0)
            {
                kifNode.SetNextCursor(0);
            }
            while (kifNode.HasNext())
            {
                kifNode = kifNode.GetNext();
                if (kifNode.GetNextCursor() > 0)
                {
                    kifNode.SetNextCursor(0);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WindowsFormsApp1
{
    internal class KifNodeManager
    {
        private KifNode _current;

        private KifNode _root;

        private int _cursor = -1;

        public KifNodeManager(Kyokumen kyokumen)
        {
            KifNode kifNode = (_root = new KifNode(kyokumen.GetCopy(), null));
            _current = kifNode;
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
            return ("" + StrRecursive(_root, "")).TrimStart();
        }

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

        public void SetCursor(int num)
        {
            _cursor = num;
            _current = GetKifNode(_cursor);
        }

        public List<KifNode> GetCurrentNextAry()
        {
            return _current.GetNextAry();
        }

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

        public void SelectNextNode(int nextCursor)
        {
            SetCurrentNextCursor(nextCursor);
            _current.GetNext();
            SetCursor(_cursor + 1);
        }

        public bool IsKifHighLight(int num)
        {
            if (GetKifNode(num).GetNextLength() > 1)
            {
                return true;
            }
            return false;
        }

        public int GetNextCorsorFromSashite(Sashite sashite)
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

        public int InputKif(string str, ShogiBan shogiBan)
        {
            string[] delimiter = new string[3] { "\r\n", "\n", "\r" };
            string[] array = str.Split(delimiter, StringSplitOptions.None);
            int num = -1;
            bool flag = false;
            int num2 = 0;
            string str2 = "";
            string str3 = "";
            string str4 = "";
            string str5 = "";
            string str6 = "";
            string str7 = "";
            string str8 = "";
            string str9 = "";
            string str10 = "";
            string str11 = "";
            string str12 = "";
            string str13 = "";
            if (!Regex.IsMatch(array[0], "^F:"))
            {
                Kyokumen kyokumen = Util.getHirateKyokumen();
                kyokumen.LoadedFlg = true;
                KifNode kifNode = (_root = new KifNode(kyokumen.GetCopy(), null));
                SetCursor(0);
                shogiBan.Kyokumen = kyokumen;
            }
            for (int i = 0; i < array.Length; i++)
            {
                Console.WriteLine("InputKif : " + array[i]);
                if (array[i].Equals(""))
                {
                    break;
                }
                if (!Regex.IsMatch(array[i], "^F:") && !flag)
                {
                    if (!Regex.IsMatch(array[i], @"^\t*\d{1,4}:\d{4}( |\.)(F|I|Y|S|G|X|H|O)( |\+)"))
                    {
                        Console.WriteLine("error");
                        return -1;
                    }
                    string[] array2 = array[i].Split(':');
                    int num3 = -1;
                    try
                    {
                        num3 = int.Parse(array2[0].Trim());
                    }
                    catch (FormatException ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    string str14 = array2[1];
                    Console.WriteLine("tesuu : " + num3);
                    Console.WriteLine("prevTesuu : " + num);
                    if (num3 == num + 1 || num == -1)
                    {
                        if (shogiBan.InputSashiteStr(str14) == -1)
                        {
                            Console.WriteLine("棋譜の異常");
                            return -1;
                        }
                        num = num3;
                    }
                    else
                    {
                        if (num3 > num)
                        {
                            Console.WriteLine("棋譜の異常");
                            return -1;
                        }
                        int num4 = num - num3 + 1;
                        CursorBackNum(num4);
                        shogiBan.Kyokumen = _current.GetKyokumen().GetCopy();
                        shogiBan.InputSashiteStr(str14);
                        num = num3;
                    }
                    Add(shogiBan.Kyokumen);
                }
                else
                {
                    flag = true;
                    num2++;
                    if (num2 == 1)
                    {
                        str2 = array[i];
                    }
                    if (num2 == 2)
                    {
                        str3 = array[i];
                    }
                    if (num2 == 3)
                    {
                        str4 = array[i];
                    }
                    if (num2 == 4)
                    {
                        str5 = array[i];
                    }
                    if (num2 == 5)
                    {
                        str6 = array[i];
                    }
                    if (num2 == 6)
                    {
                        str7 = array[i];
                    }
                    if (num2 == 7)
                    {
                        str8 = array[i];
                    }
                    if (num2 == 8)
                    {
                        str9 = array[i];
                    }
                    if (num2 == 9)
                    {
                        str10 = array[i];
                    }
                    if (num2 == 10)
                    {
                        str11 = array[i];
                    }
                    if (num2 == 11)
                    {
                        str12 = array[i];
                    }
                    if (num2 != 12)
                    {
                        continue;
                    }
                    str13 = array[i];
                    Banmen banmen = new Banmen(str3 + "\n" + str4 + "\n" + str5 + "\n" + str6 + "\n" + str7 + "\n" + str8 + "\n" + str9 + "\n" + str10 + "\n" + str11);
                    Motikoma motikoma = new Motikoma(new Belong("gote"), str2);
                    Motikoma motikoma2 = new Motikoma(new Belong("sente"), str12);
                    string[] array3 = str13.Split('\t');
                    Teban teban = new Teban(array3[0]);
                    Sashite sashite = Util.CreateSashite(array3[1], banmen);
                    int tesuu = int.Parse(array3[2]);
                    Kyokumen kyokumen2 = new Kyokumen(teban, banmen, motikoma2, motikoma, sashite, tesuu);
                    kyokumen2.LoadedFlg = true;
                    Console.WriteLine("insertKyokumen");
                    KifNode kifNode = (_root = new KifNode(kyokumen2.GetCopy(), null));
                    SetCursor(0);
                    shogiBan.Kyokumen = kyokumen2;
                    num = -1;
                    flag = false;
                    num2 = 0;
                }
            }
            Console.WriteLine("----- KifInputEnd -----");
            return 0;
        }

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

/*
 * Holds one owner's stock of pieces as seven lists under the fixed keys "F", "I", "Y", "S", "G",
 * "X" and "H", filled from a space-separated "key:count" string. To_s writes the counts back in
 * that same format, and GetCopy feeds that text to the constructor, so a copy holds newly created
 * piece objects rather than the original ones. Add takes in a piece from elsewhere and resets it,
 * while the Sub methods drop the first entry of a key. GetKomaFromNum turns a click index into a
 * piece by counting only the non-empty keys.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApp1
{
    class Motikoma
    {
        /// <summary>
        /// Every one of the seven keys exists from construction onward, so the indexers below only
        /// fail for a key outside this set.
        /// </summary>
        private Dictionary<string, List<dynamic>> motikoma;

        public Belong Belong { get; set; }

        public Motikoma(Belong belong, string str)
        {
            this.Belong = belong;
            motikoma = new Dictionary<string, List<dynamic>>(){
                {"F", new List<dynamic>() },
                {"I", new List<dynamic>()},
                { "Y", new List<dynamic>()},
                {"S", new List<dynamic>()},
                { "G", new List<dynamic>()},
                {"X", new List<dynamic>()},
                {"H", new List<dynamic>()}
            };

            // A null string leaves all seven lists empty.
            if (str != null)
            {
                // Each item must look like "key:count" with a known key, for example "F:2 S:1"
                // adds two pieces under F and one under S.
                var items = str.Split(' ');
                foreach (var item in items)
                {
                    var komaAndCount = item.Split(':');
                    var komaStr = komaAndCount[0];
                    var count = int.Parse(komaAndCount[1]);
                    for (var i = 0; i < count; i++)
                    {
                        // Every counted piece is a separate new object created for this owner's
                        // Str.
                        motikoma[komaStr].Add(Util.CreateKomaForMotikoma(komaStr, this.Belong.Str));
                    }
                }
            }
        }

        public Dictionary<string, List<dynamic>> GetMotikomaHash()
        {
            return motikoma;
        }

        public string To_s()
        {
            var str = "F:"+motikoma["F"].Count + " I:" + motikoma["I"].Count + " Y:" + motikoma["Y"].Count + " S:" + motikoma["S"].Count + " G:" + motikoma["G"].Count + " X:" + motikoma["X"].Count + " H:" + motikoma["H"].Count;
            return str;
        }

        /// <summary>
        /// True only when all seven lists are empty, which is also when To_s reports zero for every
        /// key.
        /// </summary>
        public bool isZero()
        {
            if (motikoma["F"].Count == 0 && motikoma["I"].Count == 0 && motikoma["Y"].Count == 0 && motikoma["S"].Count == 0 && motikoma["G"].Count == 0 && motikoma["X"].Count == 0 && motikoma["H"].Count == 0)
            {
                return true;
            }
            return false;
        }

        public Motikoma GetCopy()
        {
            return new Motikoma(this.Belong.GetCopy(), this.To_s());
        }

        /// <summary>
        /// Needs at least one piece under the key, because it reads index 0 of that list.
        /// </summary>
        public dynamic GetKoma(string str)
        {
            return motikoma[str][0];
        }

        //駒台に駒を追加 所属を変えて不成にする
        public void Add(dynamic defeatedKoma)
        {
            // The piece's position, owner and promotion are all reset before it is filed, so the
            // key comes from the piece's To_s after these changes.
            defeatedKoma.Pos = Util.GetMPos();
            defeatedKoma.ChangeBelong();
            defeatedKoma.IsPromoted = false;
            motikoma[defeatedKoma.To_s()].Add(defeatedKoma);
        }

        //プレイヤー用 新しく駒を駒台に追加
        public void AddForEdit(string komaStr, Belong belong)
        {
            Koma koma = Util.CreateKomaForMotikoma(komaStr, belong.Str);
            motikoma[komaStr].Add(koma);
        }

        //駒台の駒を減らす
        public void Sub(dynamic koma)
        {
            // Removing from an empty list is skipped, so calling Sub on a key with no pieces does
            // nothing.
            if (motikoma[koma.To_s()].Count > 0)
            {
                motikoma[koma.To_s()].RemoveAt(0);
            }
        }

        //プレイヤー用 駒台の駒を減らす
        public void SubForEdit(string komaStr)
        {
            if (motikoma[komaStr].Count > 0)
            {
                motikoma[komaStr].RemoveAt(0);
            }
        } 

        //駒台のクリックした位置にある駒を返す
        public dynamic GetKomaFromNum(int num)
        {
            // Each non-empty key takes one slot, whatever its count, in the order H, X, G, S, Y,
            // I, F. With H empty, X holding 1 and G holding 2, num 0 gives the X piece and num 1
            // gives a G piece. An index past the last slot gives null.
            if (motikoma["H"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["H"][0];
                }
                num--;
            }
            if (motikoma["X"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["X"][0];
                }
                num--;
            }
            if (motikoma["G"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["G"][0];
                }
                num--;
            }
            if (motikoma["S"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["S"][0];
                }
                num--;
            }
            if (motikoma["Y"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["Y"][0];
                }
                num--;
            }
            if (motikoma["I"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["I"][0];
                }
                num--;
            }
            if (motikoma["F"].Count > 0)
            {
                if (num == 0)
                {
                    return motikoma["F"][0];
                }
                num--;
            }
            return null;
        }
    }
}

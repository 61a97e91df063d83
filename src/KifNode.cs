/*
 * One node of a game-record tree. It holds a position, a link to its parent, and an ordered list
 * of child nodes, one per variation, with a cursor choosing which child GetNext follows.
 * AddNextNode selects the newest child, and DeleteChildAt moves the cursor so it keeps pointing
 * into the list. To_s renders either a full position block or a single numbered move line.
 */
using System.Collections.Generic;

namespace WindowsFormsApp1
{
    internal class KifNode
    {
        private Kyokumen _kyokumen;

        private KifNode _parent;

        /// <summary>
        /// -1 means no child is selected; calling GetNext in that state indexes the list with -1
        /// and throws ArgumentOutOfRangeException.
        /// </summary>
        private int _nextCursor = -1;

        private List<KifNode> _next = new List<KifNode>();

        public KifNode(Kyokumen kyokumen, KifNode parent)
        {
            _kyokumen = kyokumen;
            _parent = parent;
        }

        public Kyokumen GetKyokumen()
        {
            return _kyokumen;
        }

        public void AddNextNode(KifNode kifNode)
        {
            _next.Add(kifNode);
            // The new child becomes the selected one, so walking forward follows the most recently
            // added variation.
            _nextCursor = _next.Count - 1;
        }

        public KifNode GetNext()
        {
            System.Console.WriteLine("_nextCursor  " + _nextCursor);
            return _next[_nextCursor];
        }

        public int GetNextCursor()
        {
            return _nextCursor;
        }

        public void SetNextCursor(int num)
        {
            _nextCursor = num;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers affect this node's children directly.
        /// </summary>
        public List<KifNode> GetNextAry()
        {
            return _next;
        }

        public int GetNextLength()
        {
            return _next.Count;
        }

        public KifNode GetParent()
        {
            return _parent;
        }

        public bool HasNext()
        {
            if (_next.Count == 0)
            {
                return false;
            }
            return true;
        }

        public void NextClear()
        {
            // Replaces the list instead of clearing it, so a list obtained earlier from GetNextAry
            // keeps the old children.
            _next = new List<KifNode>();
            _nextCursor = -1;
        }

        /// <summary>
        /// Children A, B, C with cursor 2: deleting 2 leaves cursor 1 (B), and deleting 0 leaves
        /// cursor 1 (still C). With cursor 0, deleting 0 selects the new first child, or -1 if none
        /// remain. Deleting after the cursor leaves it unchanged.
        /// </summary>
        public void DeleteChildAt(int num)
        {
            _next.RemoveAt(num);
            if (num < _nextCursor)
            {
                _nextCursor--;
            }
            else if (num == _nextCursor)
            {
                if (num == 0 && this.HasNext())
                {
                    _nextCursor = 0;
                }
                else
                {
                    _nextCursor--;
                }
            }
        }

        /// <summary>
        /// Swaps two variations without touching the cursor, so the cursor then selects whichever
        /// child now sits at its index.
        /// </summary>
        public void HenkaChange(int i, int j)
        {
            KifNode value = _next[i];
            _next[i] = _next[j];
            _next[j] = value;
        }

        /// <summary>
        /// A loaded root prints a position block only when the position is not the even-game start;
        /// otherwise it prints an empty string. Other nodes print "tesuu:move".
        /// </summary>
        public string To_s()
        {
            if (_kyokumen.LoadedFlg)
            {
                string text = "";
                if (!_kyokumen.isHirate())
                {
                    text = text + _kyokumen.GetGoteMotikoma().To_s() + "\r\n";
                    text = text + _kyokumen.GetBanmen().To_s() + "\r\n";
                    text += _kyokumen.GetSenteMotikoma().To_s();
                    text = text + "\r\n" + _kyokumen.GetTeban().Str + "\t" + _kyokumen.GetSashite().To_s() + "\t" + _kyokumen.Tesuu;
                }
                return text;
            }
            return _kyokumen.Tesuu + ":" + _kyokumen.GetSashite().To_s();
        }
    }
}

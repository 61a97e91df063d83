using System.Collections.Generic;

namespace WindowsFormsApp1
{
    class Pos
    {
        //各方向
        //7 8 9
        //4 ・ 6
        //1 2 3
        //a c 0 e 桂馬の方向
        private Dictionary<string, int[]> moveDirParams;

        //縦の位置
        public int I { get; set; }

        //横の位置
        public int J { get; set; }

        public Pos(int i, int j)
        {
            this.I = i;
            this.J = j;
            // Each instance builds its own table, and GetMoveDirParams hands out that same
            // dictionary, so a caller who changes it changes this Pos.
            this.moveDirParams = new Dictionary<string, int[]>
            {
                {"8", new int[]{-1, 0} },
                {"9", new int[]{-1, 1} },
                {"6", new int[]{0, 1} },
                {"3", new int[]{1, 1} },
                {"2", new int[]{1, 0} },
                {"1", new int[]{1, -1} },
                {"4", new int[]{0, -1} },
                {"7", new int[]{-1, -1} },
                {"a", new int[]{-2, -1} },
                {"c", new int[]{-2, 1} },
                {"0", new int[]{2, 1} },
                {"e", new int[]{2, -1} },
            };
        }

        public Pos GetCopy()
        {
            return new Pos(this.I, this.J);
        }

        //dirParamの方向に一つ進む
        public Pos GetPosFromDir(string dirParam)
        {
            var i = this.I + this.moveDirParams[dirParam][0];
            var j = this.J + this.moveDirParams[dirParam][1];

            // From (0,4), "8" gives (-1,4), which is off the board, so the result is null, while
            // "2" gives (1,4).
            if (i >= 0 && i <= 8 && j >= 0 && j <= 8) {
                return new Pos(i, j);
            }
            return null;
        }

        public Dictionary<string, int[]> GetMoveDirParams()
        {
            return this.moveDirParams;
        }

        public string To_s()
        {
            // For on-board values this is always two digits, for example (3,7) gives "37".
            return this.I.ToString() + this.J.ToString();
        }

        public string To_s2()
        {
            // Numbers the column from the right and the row from 1, so (0,0) gives "91".
            return (9 - this.J).ToString() + (1 + this.I).ToString();
        }

        public bool Equal(Pos pos)
        {
            if(this.I == pos.I && this.J == pos.J)
            {
                return true;
            }
            return false;
        }

        public int[] GetMoveDirParam(string dirParam)
        {
            return this.moveDirParams[dirParam];
        }
        
    }
}

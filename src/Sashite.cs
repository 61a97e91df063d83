/*
 * Represents one move as a from position, a to position and a piece, and renders it as a compact
 * string or a display string. Equality compares the compact strings. A move missing any part
 * counts as null and renders as "".
 */
using System;
using System.Linq;


namespace WindowsFormsApp1
{
    class Sashite
    {
        private Pos from;
        private Pos to;
        /// <summary>
        /// Calls on this are bound at runtime, so the piece needs To_s2, GetName and GetCopy, or
        /// those calls throw.
        /// </summary>
        private dynamic koma;

       
        public Sashite(Pos from, Pos to, dynamic koma)
        {
            this.from = from;
            this.to = to;
            this.koma = koma;
                   }


        public bool IsNull()
        {
          if (from == null || to == null || koma == null) return true;
          return false;
        }

        public string To_s()
        {
            if (!IsNull()) return from.To_s2() + to.To_s2() + koma.To_s2();
            return "";
        }


        public string To_s2()
        {
            // Reads the first two characters of the destination string and converts them
            // separately through Util.
            if (!IsNull()) return Util.NumToZenkaku(to.To_s2()[0]) + Util.NumToKanji(to.To_s2()[1]) + koma.GetName() + "(" + from.To_s2() + ")";
            return "";
        }


        public Boolean Equal(Sashite sashite)
        {
            Console.WriteLine("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"+this.To_s2());
            Console.WriteLine("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"+sashite.To_s2());

            // Two null moves both yield "", so they compare equal.
            if (this.To_s() == sashite.To_s()) return true;
            return false;

        }


        public Sashite GetCopy()
        {
            if (!IsNull()) return new Sashite(this.from.GetCopy(), this.to.GetCopy(), this.koma.GetCopy());
            // Copying a null move gives a new, separate all-null move.
            return new Sashite(null, null, null);
        }


        public Pos GetFrom()
        {
            return from;
        }

        public Pos GetTo()
        {
            return to;
        }

        public dynamic GetKoma()
        {
            return koma;
        }

    }
}

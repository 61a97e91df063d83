/*
 * Stores a side as the string sente or gote, built from a name or a marker character, and can flip
 * it or turn it back into a marker.
 */
namespace WindowsFormsApp1 {
  class Belong {
    public string Str { get; set; }
    public Belong(string str) {
      Str = str;
    }
    /// <summary>
    /// A space gives sente; any other character, including a dot, gives gote.
    /// </summary>
    public Belong(char c) {
      if (c == ' '){
        Str = "sente";
      }else{
        Str = "gote";
      }
    }
    public Belong GetCopy() {
      return new Belong(Str);
    }
    /// <summary>
    /// Any value other than sente, including an unknown string, becomes sente.
    /// </summary>
    public void Change() {
      if (Str == "sente") {
        Str = "gote";
      }else{
        Str = "sente";
      }
    }
    public string To_s() {
      return Str;
    }
    public string To_s2() {
      if (Str == "sente") {
        return " ";
      }else {
        return ".";
      }
    }
    public bool IsSente() {
      if (Str == "sente") {
        return true;
      }else {
        return false;
      }
    }
    /// <summary>
    /// An unknown Str makes both IsSente and IsGote return false.
    /// </summary>
    public bool IsGote() {
      if (Str == "gote") {
        return true;
      } else {
        return false;
      }
    }
  }

}

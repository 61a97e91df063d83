namespace WindowsFormsApp1 {
  // 手番。所属(Belong)と同じく "sente" / "gote" を持つ
  class Teban : Belong {
    public Teban(string str) : base(str) {
    }
    public new Teban GetCopy() {
      return new Teban(Str);
    }
  }

}

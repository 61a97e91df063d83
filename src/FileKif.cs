/*
 * Wraps a record file path and marks it usable only when its extension is ekf or csa and it is
 * under 10000 bytes. getStr reads the text as UTF-8 without a byte-order mark and converts csa
 * content to EKF through FormatCSA.
 */
using System;
using System.Text;
using System.IO;                // ファイルの操作系で使用
using System.Windows.Forms;

namespace WindowsFormsApp1
{
  class FileKif
  {
    public string FilePath { get; set; }
    private bool effective;           // 有効なファイルか
    private string ext = "";          // 拡張子
    private long fileSize = -1;       // ファイルサイズ
    public FileKif(string filePath) {
      FilePath = filePath;
      ext = Util.Right(FilePath, 3);
      //拡張子のチェック
      FileInfo fi = new FileInfo(FilePath);
      // FileInfo.Length throws for a missing file, so construction fails there.
      fileSize = fi.Length;
      // The comparison is case-sensitive, so CSA in capitals is left ineffective.
      if(ext.Equals("ekf") || ext.Equals("csa")) {
        // 小さいファイルかどうか（1万バイト未満）
        if (fileSize < 10000) {
          effective = true;
        }
      }
    }
    // 効果的なファイルかどうかを返す関数
    public bool isEffective() {
      return effective;
    }
    // ファイルからEKF文字列を取得。csaのときはEKFに変換してから返す
    public string getStr() {
      // 文字コードは今回はUTF-8で
      string str = System.IO.File.ReadAllText(FilePath, new System.Text.UTF8Encoding(false));
      // EKFの場合はファイルの文字列を返す
      if (ext.Equals("ekf")) {
        return str;
      }else if (ext.Equals("csa")) {
        // The conversion runs twice, once for the console output and once for the returned value.
        Console.WriteLine(convertCSAtoEKF(str));
        return convertCSAtoEKF(str);
      }else {
        Console.WriteLine("ここに来る事はないはず");
        return str;
      }
    }

    private string convertCSAtoEKF(string str) {
      FormatCSA formatCSA = new FormatCSA(str);
      return formatCSA.getEKF();
    }
  }
}

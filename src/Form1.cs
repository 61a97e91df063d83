/*
 * A shogi record editor: the board picture, both hand lists, the record list, its variations and
 * the record text are all redrawn from two shared objects, the live board (shogiBan) and the
 * record tree (kifNodeManager). Board and hand clicks either edit the position, when the edit box
 * is checked, or select and play a move through ShogiBan. A played move either follows an
 * identical recorded branch or is added to the tree. Choosing a record row or variation copies
 * that node's position onto the board through SetKyokumen. Handlers end with ShowAll, and its
 * showing flag keeps the list selection events from re-entering.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {
        // マスの大きさと、盤の上の筋の数字の高さ
        private const int Masu = 40;
        /// <summary>
        /// The grid starts BanTop pixels down, below the file numbers; with Masu 40 the nine rows
        /// cover 24 to 384 of the 386-pixel picture box, and the rank labels use the 30-pixel strip
        /// right of column nine.
        /// </summary>
        private const int BanTop = 24;

        /// <summary>
        /// ReadKif replaces both together; leaving edit mode replaces only the manager, built on
        /// the board's current position.
        /// </summary>
        private ShogiBan shogiBan;
        private KifNodeManager kifNodeManager;
        // 選択中の駒の移動元（持ち駒のときは Util.GetMPos()）
        private Pos from;
        // 一覧を作り直している間は選択の変化を無視する
        private bool showing;
        // テキストボックスに出している棋譜
        private string kifText;
        /// <summary>
        /// Larger font for the pieces in the same family as the form's font, created once in the
        /// constructor and used by every paint.
        /// </summary>
        private Font komaFont;
        // 編集で盤に置く駒。"" は成/不成の切り替え
        private string[] editStrs = { " F ", " I ", " Y ", " S ", " G ", " X ", " H ", " O ", ".F ", ".I ", ".Y ", ".S ", ".G ", ".X ", ".H ", ".O ", "" };

        public Form1()
        {
            InitializeComponent();
            komaFont = new Font(Font.FontFamily, 14);
            foreach (string str in editStrs)
            {
                // The empty entry is listed as the promote toggle; every other code is turned into
                // a piece with Util.CreateKoma, so the list shows the same name the board draws.
                editListBox.Items.Add(str == "" ? "成/不成" : KomaName(Util.CreateKoma(str, null)));
            }
            // Board and record both start from the standard opening position, and the record is
            // rooted at the board's position.
            shogiBan = new ShogiBan(Util.getHirateKyokumen());
            kifNodeManager = new KifNodeManager(shogiBan.Kyokumen);
            ShowAll();
        }

        // 後手の駒は頭に v を付ける
        private string KomaName(dynamic koma)
        {
            return (koma.Belong.IsGote() ? "v" : "") + koma.GetName();
        }

        // 盤、持ち駒、手番、棋譜、変化、棋譜テキストを表示し直す
        private void ShowAll()
        {
            // Set before any list changes, so the SelectedIndexChanged handlers fired by Clear,
            // Add and SelectedIndex below return early instead of moving the cursor.
            showing = true;
            banPictureBox.Invalidate();
            ShowMotikoma(goteMotikomaListBox, shogiBan.Kyokumen.GetGoteMotikoma());
            ShowMotikoma(senteMotikomaListBox, shogiBan.Kyokumen.GetSenteMotikoma());
            tebanLabel.Text = "手番：" + (shogiBan.Kyokumen.GetTeban().IsSente() ? "先手" : "後手");
            // Only the current line is listed: from the root it follows each node's chosen next
            // node, so row n is the position after move n and row 0 is the start.
            kifListBox.Items.Clear();
            KifNode kifNode = kifNodeManager.GetRoot();
            kifListBox.Items.Add(kifNode.GetKyokumen().Str);
            while (kifNode.HasNext())
            {
                kifNode = kifNode.GetNext();
                kifListBox.Items.Add(kifNode.GetKyokumen().Str);
            }
            kifListBox.SelectedIndex = kifNodeManager.GetCursor();
            henkaListBox.Items.Clear();
            foreach (KifNode next in kifNodeManager.GetCurrentNextAry())
            {
                henkaListBox.Items.Add(next.GetKyokumen().Str2);
            }
            // GetNextCursor is -1 when the current node has no next move, as the tests show, which
            // leaves the variation list unselected.
            henkaListBox.SelectedIndex = kifNodeManager.GetCurrentKifNode().GetNextCursor();
            string text = kifNodeManager.To_s();
            // The text box is rewritten only when the record text has changed, so ordinary redraws
            // keep whatever the user has typed there; ReadKif sets kifText to null to force a
            // rewrite.
            if (text != kifText)
            {
                kifText = text;
                kifTextBox.Text = text;
            }
            showing = false;
        }

        // 持ち駒を GetKomaFromNum の順（飛 角 金 銀 桂 香 歩）に数と共に並べる
        private void ShowMotikoma(ListBox listBox, Motikoma motikoma)
        {
            listBox.Items.Clear();
            dynamic koma;
            for (int num = 0; (koma = motikoma.GetKomaFromNum(num)) != null; num++)
            {
                // The row index equals the num given to GetKomaFromNum, which MotikomaClick relies
                // on to map a clicked row back to its piece.
                listBox.Items.Add(koma.GetName() + " " + motikoma.GetMotikomaHash()[koma.To_s()].Count);
            }
        }

        // 棋譜の今の局面のコピーを盤に出す（この後の指し手で棋譜が変わらないように）
        private void SetKyokumen()
        {
            // InputReset drops any piece picked on the previous position, so a stale origin is
            // never used on the new one.
            shogiBan.Kyokumen = kifNodeManager.GetCurrentKifNode().GetKyokumen().GetCopy();
            shogiBan.InputReset();
        }

        private void banPictureBox_Paint(object sender, PaintEventArgs e)
        {
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            for (int n = 0; n < 9; n++)
            {
                // Files run 9 to 1 from left to right, so column n is labelled 9 - n; ranks are
                // labelled down the right-hand strip.
                e.Graphics.DrawString((9 - n).ToString(), Font, Brushes.Black, new Rectangle(n * Masu, 0, Masu, BanTop), center);
                e.Graphics.DrawString(Util.NumToKanji((char)('1' + n)), Font, Brushes.Black, new Rectangle(9 * Masu, BanTop + n * Masu, banPictureBox.Width - 9 * Masu, Masu), center);
            }
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    Pos pos = new Pos(i, j);
                    // Pos(i, j) is row i, which is rank i + 1, and column j counted from the left,
                    // so column 0 is file 9: the test helper P(7, 7) gives Pos(6, 2).
                    Rectangle rect = new Rectangle(j * Masu, BanTop + i * Masu, Masu, Masu);
                    // from is only meaningful while a piece is picked, so the check on PickedKoma
                    // comes first; the picked square wins over the legal-target colour.
                    if (shogiBan.PickedKoma != null && from.Equal(pos))
                    {
                        e.Graphics.FillRectangle(Brushes.LightSkyBlue, rect);
                    }
                    else if (shogiBan.MovablePos.Exists(movable => movable.Equal(pos)))
                    {
                        e.Graphics.FillRectangle(Brushes.LightGreen, rect);
                    }
                    e.Graphics.DrawRectangle(Pens.Black, rect);
                    dynamic koma = shogiBan.Kyokumen.GetBanmenAry()[i, j];
                    if (koma != null)
                    {
                        e.Graphics.DrawString(KomaName(koma), komaFont, Brushes.Black, rect, center);
                    }
                }
            }
        }

        // 盤のクリック。編集中は駒を置く／消す／成る、対局中は駒を選んで指す
        private void banPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Integer division maps pixels to squares: a click at (95, 130) gives i = (130 - 24) /
            // 40 = 2 and j = 2. Clicks just above the grid truncate toward zero to row 0, hence
            // the explicit e.Y < BanTop check; clicks right of the grid give j = 9 and are
            // dropped.
            int i = (e.Y - BanTop) / Masu;
            int j = e.X / Masu;
            if (e.Y < BanTop || i > 8 || j > 8)
            {
                return;
            }
            Pos pos = new Pos(i, j);
            if (editCheckBox.Checked)
            {
                // With no palette entry chosen, an edit-mode click only redraws.
                if (editListBox.SelectedIndex != -1)
                {
                    shogiBan.EditBan(i, j, editStrs[editListBox.SelectedIndex]);
                }
            }
            else if (shogiBan.PickedKoma != null && shogiBan.SashiteIsCorrect(from, pos))
            {
                // A click on a legal target of the picked piece plays it; any other click is taken
                // as a new selection below.
                Sasu(pos);
            }
            else if ((from = shogiBan.KomaSelect(pos)) == null)
            {
                // A null result from KomaSelect means nothing is selectable there, so the pick is
                // cleared; a non-null result becomes the new move origin.
                shogiBan.InputReset();
            }
            ShowAll();
        }

        // 選択中の駒を to へ指す。同じ指し手が棋譜にあればその手をたどる
        private void Sasu(Pos to)
        {
            dynamic koma = shogiBan.PickedKoma;
            // Promotion is set on the picked piece itself before the Sashite is built, so the flag
            // reaches both the branch lookup and DoSashite; the question is skipped when promotion
            // is forced.
            if (shogiBan.needMessageNariHunari(from, to, koma) && shogiBan.enablePromote(from, koma))
            {
                if (shogiBan.isForcePromote(from, to, koma) || MessageBox.Show("成りますか？", "成", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    koma.IsPromoted = true;
                }
            }
            Sashite sashite = new Sashite(from, to, koma);
            // A move already recorded from this node is followed rather than stored twice:
            // replaying 3四歩 from row 1 in the tests finds branch 0.
            int next = kifNodeManager.GetNextCursorFromSashite(sashite);
            if (next != -1)
            {
                kifNodeManager.SelectNextNode(next);
            }
            else if (shogiBan.DoSashite(sashite))
            {
                // The new position becomes the current node, and the return skips the reload
                // below, so the board goes on showing it.
                kifNodeManager.Add(shogiBan.Kyokumen);
                return;
            }
            // 記録済みの手の局面、または指せなかった（玉を取る）ので元の局面に戻す
            SetKyokumen();
        }

        private void goteMotikomaListBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Each hand list passes its own side's add and sub methods, so MotikomaClick works the
            // same for both sides.
            MotikomaClick(goteMotikomaListBox, e, shogiBan.Kyokumen.GetGoteMotikoma(), shogiBan.AddGoteMotikoma, shogiBan.SubGoteMotikoma);
        }

        private void senteMotikomaListBox_MouseUp(object sender, MouseEventArgs e)
        {
            MotikomaClick(senteMotikomaListBox, e, shogiBan.Kyokumen.GetSenteMotikoma(), shogiBan.AddSenteMotikoma, shogiBan.SubSenteMotikoma);
        }

        // 持ち駒のクリック。編集中は選んだ駒を一枚足す（右クリックで減らす）、対局中はその行の駒を選ぶ
        private void MotikomaClick(ListBox listBox, MouseEventArgs e, Motikoma motikoma, Action<string> add, Action<string> sub)
        {
            if (editCheckBox.Checked)
            {
                string str = editListBox.SelectedIndex == -1 ? "" : editStrs[editListBox.SelectedIndex];
                // Only real piece codes go into a hand: the promote toggle and the 'O' entries are
                // ignored. The middle character is passed, so ' G ' and '.G ' add the same letter
                // to whichever hand was clicked.
                if (str == "" || str[1] == 'O')
                {
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    sub(str.Substring(1, 1));
                }
                else
                {
                    add(str.Substring(1, 1));
                }
            }
            else
            {
                // The row under the mouse is mapped back to a piece; a null result cancels any
                // pick.
                dynamic koma = motikoma.GetKomaFromNum(listBox.IndexFromPoint(e.Location));
                if (koma == null)
                {
                    shogiBan.InputReset();
                }
                else
                {
                    // KomaSelectM returns null for a hand piece of the side not to move, as the
                    // tests show, which leaves from null.
                    from = shogiBan.KomaSelectM(koma);
                }
            }
            ShowAll();
        }

        private void kifListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while ShowAll refills the list, and when the selection is cleared.
            if (showing || kifListBox.SelectedIndex == -1)
            {
                return;
            }
            // The cursor moves along the current line, then the board is reloaded from that node.
            kifNodeManager.SetCursor(kifListBox.SelectedIndex);
            SetKyokumen();
            ShowAll();
        }

        // 次の手が複数ある（変化のある）行は色を付ける
        private void kifListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 arrives when the list has no items.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            // Only unselected rows are tinted, so the system selection colour stays visible; row 1
            // is tinted once a second move has been played from it.
            if (kifNodeManager.IsKifHighLight(e.Index) && (e.State & DrawItemState.Selected) == 0)
            {
                e.Graphics.FillRectangle(Brushes.LightPink, e.Bounds);
            }
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(kifListBox.Items[e.Index].ToString(), e.Font, brush, e.Bounds);
            }
        }

        private void henkaListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (showing || henkaListBox.SelectedIndex == -1)
            {
                return;
            }
            // Choosing a variation makes it the current line and moves onto it; the record list
            // then shows that line.
            kifNodeManager.SelectNextNode(henkaListBox.SelectedIndex);
            SetKyokumen();
            ShowAll();
        }

        // 選んでいる変化を一つ上へ。その変化を選んだままにする
        private void henkaUpButton_Click(object sender, EventArgs e)
        {
            int index = henkaListBox.SelectedIndex;
            // Index 0 is already first, and -1 means nothing is selected.
            if (index < 1)
            {
                return;
            }
            // The two variations are swapped, then the next cursor is set to the moved one's new
            // index so it stays chosen.
            kifNodeManager.GetCurrentKifNode().HenkaChange(index, index - 1);
            kifNodeManager.SetCurrentNextCursor(index - 1);
            ShowAll();
        }

        private void henkaDeleteButton_Click(object sender, EventArgs e)
        {
            if (henkaListBox.SelectedIndex == -1)
            {
                return;
            }
            // The board is not reloaded: the current node stays, only one of its next moves is
            // removed.
            kifNodeManager.GetCurrentKifNode().DeleteChildAt(henkaListBox.SelectedIndex);
            ShowAll();
        }

        private void afterDeleteButton_Click(object sender, EventArgs e)
        {
            // Removes every move after the current node, leaving it as the end of the record.
            kifNodeManager.SelectedAfterDel();
            ShowAll();
        }

        private void inputKifButton_Click(object sender, EventArgs e)
        {
            ReadKif(kifTextBox.Text);
        }

        private void openFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "棋譜 (*.ekf;*.csa)|*.ekf;*.csa|すべてのファイル (*.*)|*.*" };
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // FileKif accepts both formats and hands ReadKif text that InputKif can parse; the
            // tests read a .csa file through it.
            FileKif fileKif = new FileKif(dialog.FileName);
            if (!fileKif.isEffective())
            {
                MessageBox.Show("開けるのは 10000 バイト未満の .ekf か .csa のファイルです。");
                return;
            }
            ReadKif(fileKif.getStr());
        }

        // 棋譜を読んで開始局面を出す。読めない行があれば知らせ、今の棋譜はそのままにする
        private void ReadKif(string str)
        {
            // Parsing goes into a fresh board and manager, so a failed read leaves the current
            // ones untouched.
            ShogiBan ban = new ShogiBan(Util.getHirateKyokumen());
            KifNodeManager manager = new KifNodeManager(ban.Kyokumen);
            if (manager.InputKif(str, ban) == -1)
            {
                MessageBox.Show("棋譜として読めない行があります。");
                return;
            }
            shogiBan = ban;
            kifNodeManager = manager;
            // After a read every node's chosen branch is reset to the first, and the view opens at
            // row 0, the starting position.
            kifNodeManager.SetZeroAllKifNodeNextCursor();
            kifNodeManager.SetCursor(0);
            SetKyokumen();
            // Clearing kifText forces ShowAll to replace the text box with the record as To_s
            // writes it.
            kifText = null;
            ShowAll();
        }

        // 編集を終えると、その局面から新しい棋譜を始める
        private void editCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Any picked piece is dropped on both entering and leaving edit mode.
            shogiBan.InputReset();
            if (!editCheckBox.Checked)
            {
                // With LoadedFlg set, the new record's root reads 開始局面 and To_s writes the edited
                // position ahead of the moves, as the edit test shows.
                shogiBan.Kyokumen.LoadedFlg = true;
                kifNodeManager = new KifNodeManager(shogiBan.Kyokumen);
            }
            ShowAll();
        }
    }
}

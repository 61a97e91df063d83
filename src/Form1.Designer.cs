namespace WindowsFormsApp1
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.goteMotikomaListBox = new System.Windows.Forms.ListBox();
            this.banPictureBox = new System.Windows.Forms.PictureBox();
            this.senteMotikomaListBox = new System.Windows.Forms.ListBox();
            this.tebanLabel = new System.Windows.Forms.Label();
            this.kifListBox = new System.Windows.Forms.ListBox();
            this.henkaListBox = new System.Windows.Forms.ListBox();
            this.henkaUpButton = new System.Windows.Forms.Button();
            this.henkaDeleteButton = new System.Windows.Forms.Button();
            this.afterDeleteButton = new System.Windows.Forms.Button();
            this.kifTextBox = new System.Windows.Forms.TextBox();
            this.inputKifButton = new System.Windows.Forms.Button();
            this.openFileButton = new System.Windows.Forms.Button();
            this.editCheckBox = new System.Windows.Forms.CheckBox();
            this.editListBox = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.banPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // goteMotikomaListBox
            // 
            this.goteMotikomaListBox.IntegralHeight = false;
            this.goteMotikomaListBox.Location = new System.Drawing.Point(12, 12);
            this.goteMotikomaListBox.Name = "goteMotikomaListBox";
            this.goteMotikomaListBox.Size = new System.Drawing.Size(200, 64);
            this.goteMotikomaListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.goteMotikomaListBox_MouseUp);
            // 
            // banPictureBox
            // 
            this.banPictureBox.Location = new System.Drawing.Point(12, 84);
            this.banPictureBox.Name = "banPictureBox";
            this.banPictureBox.Size = new System.Drawing.Size(390, 386);
            this.banPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.banPictureBox_Paint);
            this.banPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.banPictureBox_MouseClick);
            // 
            // senteMotikomaListBox
            // 
            this.senteMotikomaListBox.IntegralHeight = false;
            this.senteMotikomaListBox.Location = new System.Drawing.Point(12, 476);
            this.senteMotikomaListBox.Name = "senteMotikomaListBox";
            this.senteMotikomaListBox.Size = new System.Drawing.Size(200, 64);
            this.senteMotikomaListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.senteMotikomaListBox_MouseUp);
            // 
            // tebanLabel
            // 
            this.tebanLabel.Location = new System.Drawing.Point(224, 476);
            this.tebanLabel.Name = "tebanLabel";
            this.tebanLabel.Size = new System.Drawing.Size(178, 24);
            // 
            // kifListBox
            // 
            this.kifListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.kifListBox.IntegralHeight = false;
            this.kifListBox.Location = new System.Drawing.Point(414, 12);
            this.kifListBox.Name = "kifListBox";
            this.kifListBox.Size = new System.Drawing.Size(170, 330);
            this.kifListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.kifListBox_DrawItem);
            this.kifListBox.SelectedIndexChanged += new System.EventHandler(this.kifListBox_SelectedIndexChanged);
            // 
            // henkaListBox
            // 
            this.henkaListBox.IntegralHeight = false;
            this.henkaListBox.Location = new System.Drawing.Point(414, 350);
            this.henkaListBox.Name = "henkaListBox";
            this.henkaListBox.Size = new System.Drawing.Size(170, 110);
            this.henkaListBox.SelectedIndexChanged += new System.EventHandler(this.henkaListBox_SelectedIndexChanged);
            // 
            // henkaUpButton
            // 
            this.henkaUpButton.Location = new System.Drawing.Point(414, 468);
            this.henkaUpButton.Name = "henkaUpButton";
            this.henkaUpButton.Size = new System.Drawing.Size(52, 28);
            this.henkaUpButton.Text = "上へ";
            this.henkaUpButton.Click += new System.EventHandler(this.henkaUpButton_Click);
            // 
            // henkaDeleteButton
            // 
            this.henkaDeleteButton.Location = new System.Drawing.Point(472, 468);
            this.henkaDeleteButton.Name = "henkaDeleteButton";
            this.henkaDeleteButton.Size = new System.Drawing.Size(52, 28);
            this.henkaDeleteButton.Text = "削除";
            this.henkaDeleteButton.Click += new System.EventHandler(this.henkaDeleteButton_Click);
            // 
            // afterDeleteButton
            // 
            this.afterDeleteButton.Location = new System.Drawing.Point(414, 502);
            this.afterDeleteButton.Name = "afterDeleteButton";
            this.afterDeleteButton.Size = new System.Drawing.Size(110, 28);
            this.afterDeleteButton.Text = "以降を削除";
            this.afterDeleteButton.Click += new System.EventHandler(this.afterDeleteButton_Click);
            // 
            // kifTextBox
            // 
            this.kifTextBox.Location = new System.Drawing.Point(596, 12);
            this.kifTextBox.AcceptsReturn = true;
            this.kifTextBox.AcceptsTab = true;
            this.kifTextBox.Multiline = true;
            this.kifTextBox.Name = "kifTextBox";
            this.kifTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.kifTextBox.Size = new System.Drawing.Size(260, 330);
            this.kifTextBox.WordWrap = false;
            // 
            // inputKifButton
            // 
            this.inputKifButton.Location = new System.Drawing.Point(596, 350);
            this.inputKifButton.Name = "inputKifButton";
            this.inputKifButton.Size = new System.Drawing.Size(110, 28);
            this.inputKifButton.Text = "棋譜読込";
            this.inputKifButton.Click += new System.EventHandler(this.inputKifButton_Click);
            // 
            // openFileButton
            // 
            this.openFileButton.Location = new System.Drawing.Point(712, 350);
            this.openFileButton.Name = "openFileButton";
            this.openFileButton.Size = new System.Drawing.Size(110, 28);
            this.openFileButton.Text = "ファイルを開く";
            this.openFileButton.Click += new System.EventHandler(this.openFileButton_Click);
            // 
            // editCheckBox
            // 
            this.editCheckBox.Location = new System.Drawing.Point(596, 388);
            this.editCheckBox.Name = "editCheckBox";
            this.editCheckBox.Size = new System.Drawing.Size(110, 24);
            this.editCheckBox.Text = "編集";
            this.editCheckBox.CheckedChanged += new System.EventHandler(this.editCheckBox_CheckedChanged);
            // 
            // editListBox
            // 
            this.editListBox.ColumnWidth = 48;
            this.editListBox.IntegralHeight = false;
            this.editListBox.Location = new System.Drawing.Point(712, 388);
            this.editListBox.MultiColumn = true;
            this.editListBox.Name = "editListBox";
            this.editListBox.Size = new System.Drawing.Size(150, 118);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(868, 552);
            this.Controls.Add(this.goteMotikomaListBox);
            this.Controls.Add(this.banPictureBox);
            this.Controls.Add(this.senteMotikomaListBox);
            this.Controls.Add(this.tebanLabel);
            this.Controls.Add(this.kifListBox);
            this.Controls.Add(this.henkaListBox);
            this.Controls.Add(this.henkaUpButton);
            this.Controls.Add(this.henkaDeleteButton);
            this.Controls.Add(this.afterDeleteButton);
            this.Controls.Add(this.kifTextBox);
            this.Controls.Add(this.inputKifButton);
            this.Controls.Add(this.openFileButton);
            this.Controls.Add(this.editCheckBox);
            this.Controls.Add(this.editListBox);
            this.Name = "Form1";
            this.Text = "将棋棋譜エディタ";
            ((System.ComponentModel.ISupportInitialize)(this.banPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox goteMotikomaListBox;
        private System.Windows.Forms.PictureBox banPictureBox;
        private System.Windows.Forms.ListBox senteMotikomaListBox;
        private System.Windows.Forms.Label tebanLabel;
        private System.Windows.Forms.ListBox kifListBox;
        private System.Windows.Forms.ListBox henkaListBox;
        private System.Windows.Forms.Button henkaUpButton;
        private System.Windows.Forms.Button henkaDeleteButton;
        private System.Windows.Forms.Button afterDeleteButton;
        private System.Windows.Forms.TextBox kifTextBox;
        private System.Windows.Forms.Button inputKifButton;
        private System.Windows.Forms.Button openFileButton;
        private System.Windows.Forms.CheckBox editCheckBox;
        private System.Windows.Forms.ListBox editListBox;
    }
}

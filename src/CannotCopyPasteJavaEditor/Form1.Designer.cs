namespace CannotCopyPasteJavaEditor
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
            components = new System.ComponentModel.Container();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button_SaveFile = new System.Windows.Forms.Button();
            this.button_Compile = new System.Windows.Forms.Button();
            this.button_Run = new System.Windows.Forms.Button();
            this.richTextBox_Console = new System.Windows.Forms.RichTextBox();
            this.textBox_FileName = new System.Windows.Forms.TextBox();
            this.button_StartEdit = new System.Windows.Forms.Button();
            this.comboBox_ClassNum = new System.Windows.Forms.ComboBox();
            this.button_Reset = new System.Windows.Forms.Button();
            this.comboBox_QNum = new System.Windows.Forms.ComboBox();
            this.comboBox_StartupArgments = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button_OpenPdf = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.button_ImageCreate = new System.Windows.Forms.Button();
            this.button_OpenFolder = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.AcceptsTab = true;
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.Enabled = false;
            this.richTextBox1.Font = new System.Drawing.Font("Yu Gothic UI", 14.25F);
            this.richTextBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.richTextBox1.Location = new System.Drawing.Point(35, 58);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(1234, 558);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
            // 
            // button_SaveFile
            // 
            this.button_SaveFile.Enabled = false;
            this.button_SaveFile.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_SaveFile.Location = new System.Drawing.Point(35, 743);
            this.button_SaveFile.Name = "button_SaveFile";
            this.button_SaveFile.Size = new System.Drawing.Size(120, 36);
            this.button_SaveFile.TabIndex = 1;
            this.button_SaveFile.Text = "Save";
            this.button_SaveFile.UseVisualStyleBackColor = true;
            this.button_SaveFile.Click += new System.EventHandler(this.button_SaveFile_Click);
            // 
            // button_Compile
            // 
            this.button_Compile.Enabled = false;
            this.button_Compile.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_Compile.Location = new System.Drawing.Point(161, 743);
            this.button_Compile.Name = "button_Compile";
            this.button_Compile.Size = new System.Drawing.Size(172, 36);
            this.button_Compile.TabIndex = 2;
            this.button_Compile.Text = "Compile";
            this.button_Compile.UseVisualStyleBackColor = true;
            this.button_Compile.Click += new System.EventHandler(this.button_Compile_Click);
            // 
            // button_Run
            // 
            this.button_Run.Enabled = false;
            this.button_Run.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_Run.Location = new System.Drawing.Point(339, 743);
            this.button_Run.Name = "button_Run";
            this.button_Run.Size = new System.Drawing.Size(187, 36);
            this.button_Run.TabIndex = 3;
            this.button_Run.Text = "Run";
            this.button_Run.UseVisualStyleBackColor = true;
            this.button_Run.Click += new System.EventHandler(this.button_Run_Click);
            // 
            // richTextBox_Console
            // 
            this.richTextBox_Console.BackColor = System.Drawing.Color.White;
            this.richTextBox_Console.Font = new System.Drawing.Font("Yu Gothic UI", 15.75F);
            this.richTextBox_Console.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.richTextBox_Console.Location = new System.Drawing.Point(35, 621);
            this.richTextBox_Console.Name = "richTextBox_Console";
            this.richTextBox_Console.ReadOnly = true;
            this.richTextBox_Console.ShortcutsEnabled = false;
            this.richTextBox_Console.Size = new System.Drawing.Size(1234, 116);
            this.richTextBox_Console.TabIndex = 4;
            this.richTextBox_Console.Text = "";
            this.richTextBox_Console.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox_Console_KeyDown);
            // 
            // textBox_FileName
            // 
            this.textBox_FileName.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.textBox_FileName.Location = new System.Drawing.Point(151, 9);
            this.textBox_FileName.Name = "textBox_FileName";
            this.textBox_FileName.Size = new System.Drawing.Size(268, 39);
            this.textBox_FileName.TabIndex = 5;
            // 
            // button_StartEdit
            // 
            this.button_StartEdit.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_StartEdit.Location = new System.Drawing.Point(823, 9);
            this.button_StartEdit.Name = "button_StartEdit";
            this.button_StartEdit.Size = new System.Drawing.Size(180, 39);
            this.button_StartEdit.TabIndex = 6;
            this.button_StartEdit.Text = "コーディング開始";
            this.button_StartEdit.UseVisualStyleBackColor = true;
            this.button_StartEdit.Click += new System.EventHandler(this.button_StartEdit_Click);
            // 
            // comboBox_ClassNum
            // 
            this.comboBox_ClassNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ClassNum.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.comboBox_ClassNum.FormattingEnabled = true;
            this.comboBox_ClassNum.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.comboBox_ClassNum.Location = new System.Drawing.Point(545, 9);
            this.comboBox_ClassNum.Name = "comboBox_ClassNum";
            this.comboBox_ClassNum.Size = new System.Drawing.Size(135, 40);
            this.comboBox_ClassNum.TabIndex = 7;
            this.comboBox_ClassNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_ClassNum_SelectedIndexChanged);
            // 
            // button_Reset
            // 
            this.button_Reset.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_Reset.Location = new System.Drawing.Point(1172, 10);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new System.Drawing.Size(113, 38);
            this.button_Reset.TabIndex = 8;
            this.button_Reset.Text = "Reset";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // comboBox_QNum
            // 
            this.comboBox_QNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_QNum.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.comboBox_QNum.FormattingEnabled = true;
            this.comboBox_QNum.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14"});
            this.comboBox_QNum.Location = new System.Drawing.Point(684, 10);
            this.comboBox_QNum.Name = "comboBox_QNum";
            this.comboBox_QNum.Size = new System.Drawing.Size(135, 40);
            this.comboBox_QNum.TabIndex = 10;
            this.comboBox_QNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_QNum_SelectedIndexChanged);
            // 
            // comboBox_StartupArgments
            // 
            this.comboBox_StartupArgments.Font = new System.Drawing.Font("Yu Gothic UI", 15.75F);
            this.comboBox_StartupArgments.FormattingEnabled = true;
            this.comboBox_StartupArgments.Location = new System.Drawing.Point(532, 741);
            this.comboBox_StartupArgments.Name = "comboBox_StartupArgments";
            this.comboBox_StartupArgments.Size = new System.Drawing.Size(520, 38);
            this.comboBox_StartupArgments.TabIndex = 11;
            this.comboBox_StartupArgments.SelectedIndexChanged += new System.EventHandler(this.comboBox_StartupArgments_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.label1.Location = new System.Drawing.Point(35, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 32);
            this.label1.TabIndex = 12;
            this.label1.Text = "学籍番号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.label2.Location = new System.Drawing.Point(432, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 32);
            this.label2.TabIndex = 13;
            this.label2.Text = "問題番号";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button_OpenPdf
            // 
            this.button_OpenPdf.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_OpenPdf.Location = new System.Drawing.Point(1018, 9);
            this.button_OpenPdf.Name = "button_OpenPdf";
            this.button_OpenPdf.Size = new System.Drawing.Size(142, 39);
            this.button_OpenPdf.TabIndex = 14;
            this.button_OpenPdf.Text = "資料を開く";
            this.button_OpenPdf.UseVisualStyleBackColor = true;
            this.button_OpenPdf.Click += new System.EventHandler(this.button_OpenPdf_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1299, 24);
            this.menuStrip1.TabIndex = 15;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // button_ImageCreate
            // 
            this.button_ImageCreate.Enabled = false;
            this.button_ImageCreate.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_ImageCreate.Location = new System.Drawing.Point(1058, 799);
            this.button_ImageCreate.Name = "button_ImageCreate";
            this.button_ImageCreate.Size = new System.Drawing.Size(198, 36);
            this.button_ImageCreate.TabIndex = 9;
            this.button_ImageCreate.Text = "提出用画像作成";
            this.button_ImageCreate.UseVisualStyleBackColor = true;
            this.button_ImageCreate.Click += new System.EventHandler(this.button_ImageCreate_Click);
            // 
            // button_OpenFolder
            // 
            this.button_OpenFolder.Font = new System.Drawing.Font("Yu Gothic UI", 18F);
            this.button_OpenFolder.Location = new System.Drawing.Point(1058, 743);
            this.button_OpenFolder.Name = "button_OpenFolder";
            this.button_OpenFolder.Size = new System.Drawing.Size(198, 36);
            this.button_OpenFolder.TabIndex = 16;
            this.button_OpenFolder.Text = "保存フォルダを開く";
            this.button_OpenFolder.UseVisualStyleBackColor = true;
            this.button_OpenFolder.Click += new System.EventHandler(this.button_OpenFolder_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1299, 794);
            this.Controls.Add(this.button_OpenFolder);
            this.Controls.Add(this.button_OpenPdf);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_StartupArgments);
            this.Controls.Add(this.comboBox_QNum);
            this.Controls.Add(this.button_ImageCreate);
            this.Controls.Add(this.button_Reset);
            this.Controls.Add(this.comboBox_ClassNum);
            this.Controls.Add(this.button_StartEdit);
            this.Controls.Add(this.textBox_FileName);
            this.Controls.Add(this.richTextBox_Console);
            this.Controls.Add(this.button_Run);
            this.Controls.Add(this.button_Compile);
            this.Controls.Add(this.button_SaveFile);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "プログラミング基礎Ⅰ_演習用JavaEditor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button button_SaveFile;
        private System.Windows.Forms.Button button_Compile;
        private System.Windows.Forms.Button button_Run;
        private System.Windows.Forms.RichTextBox richTextBox_Console;
        private System.Windows.Forms.TextBox textBox_FileName;
        private System.Windows.Forms.Button button_StartEdit;
        private System.Windows.Forms.ComboBox comboBox_ClassNum;
        private System.Windows.Forms.Button button_Reset;
        private System.Windows.Forms.ComboBox comboBox_QNum;
        private System.Windows.Forms.ComboBox comboBox_StartupArgments;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button_OpenPdf;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Button button_ImageCreate;
        private System.Windows.Forms.Button button_OpenFolder;
    }
}

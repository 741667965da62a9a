/*
 * Runs a Java exercise editor that blocks copy and paste. The student enters an ID and picks class
 * and problem numbers. LoadHtml then fetches a problem text over HTTP and turns it into a Java
 * skeleton plus pairs of arguments and expected outputs. The buttons form a fixed chain of Save,
 * Compile (javac), Run (java once per case) and screenshot creation, each gated by Enabled flags,
 * and any edit to the code disables Compile and Run again. The fields fileName, argumentList and
 * answerList carry state between steps, and examMode, checked by a five-second timer, keeps other
 * windows minimized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Text.Unicode;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace CannotCopyPasteJavaEditor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set only by LoadHtml when the problem header asks for it; timer1_Tick reads it to decide
        /// whether to minimize other windows.
        /// </summary>
        bool examMode = false;
        /// <summary>
        /// Both indexes follow the selected item of comboBox_StartupArgments, which lists the same
        /// cases in the same order as the two lists below.
        /// </summary>
        int argumentListIndex = 0;
        int answerListIndex = 0;
        bool getHtmlTxt= false;

        /// <summary>
        /// Built by button_StartEdit_Click; it serves as the Java class name, the .java and .class
        /// file name, the screenshot name and the watermark text.
        /// </summary>
        string fileName = "";
        /// <summary>
        /// argumentList and answerList are parallel: entry i of each comes from the same header
        /// line of the problem text.
        /// </summary>
        List<string> argumentList = new List<string>();
        List<string> answerList = new List<string>();

        const int SW_MINIMIZE = 6;

        // Win32 API のインポート
        delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// These user32 imports are used only by MinimizeAllOtherWindows to walk and minimize
        /// top-level windows.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// The Unicode CharSet lets the StringBuilder buffers receive wide-character titles and
        /// class names.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int GetClassName(IntPtr hWnd, StringBuilder text, int maxCount);




        public Form1()
        {
            // Registering the code-pages provider is needed before RunProcess asks for the
            // shift_jis encoding, which .NET Core does not provide by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            InitializeComponent();
        }

        private void button_StartEdit_Click(object sender, EventArgs e)
        {
            // Two digits, two uppercase ASCII letters, three digits, such as 25RS999; anything
            // else stops here before fileName is built.
            string pattern = @"^\d{2}[A-Z]{2}\d{3}$";

            if (!Regex.IsMatch(textBox_FileName.Text, pattern))
            {
                MessageBox.Show("学籍番号に誤りがあります。\n[25RS999] の形式にして下さい。");
                richTextBox_Console.Text = "ファイル名に誤りがあります。\n[25RS999] の形式にして下さい。";
                return;
            }
            // Example: class 03, problem 07 and ID 25RS999 give Main03p07_25RS999, which must also
            // match the public class name written by LoadHtml.
            fileName = "Main" + comboBox_ClassNum.Text + "p" + comboBox_QNum.Text + "_" + textBox_FileName.Text;
            examMode = false;

            // LoadHtml is not awaited, so the lines below run as soon as it reaches its first
            // await, before the problem text arrives.
            _ = LoadHtml();
            textBox_FileName.Enabled = false;
            button_StartEdit.Enabled = false;

            //コーディングエリア有効
            richTextBox1.Enabled = true;

            button_SaveFile.Enabled = true;

        }


        private async Task LoadHtml()
        {
            // Clears everything left from a previous problem so that the indexes and both lists
            // start together at zero.
            comboBox_StartupArgments.Items.Clear();
            answerList = new List<string>();
            argumentList = new List<string>();
            argumentListIndex = 0;
            answerListIndex = 0;
            richTextBox1.Text = "";

            if (getHtmlTxt)
            {
                getHtmlTxt = false;
            }

            string url = "http://www.school.example/~teacher/class/2026pk1/2026PK1_";
            // Example: class 03 and problem 07 append 03-07.txt to the base address.
            url += comboBox_ClassNum.Text + "-" + comboBox_QNum.Text + ".txt";

            string problemText = await FetchHtmlAsync(url);
            getHtmlTxt = true;
            // FetchHtmlAsync reports failures as text starting with the error marker; the 404 case
            // must be tested before the general error case below, or it would be shown as a raw
            // error.
            if (problemText.StartsWith("[エラー]") && problemText.IndexOf("404")!=-1)
            {
                MessageBox.Show("選択した問題は設定されていません。(解かなくて問題なし)");
                richTextBox1.Text = "";
                return;
            }
            if (problemText.StartsWith("[エラー]"))
            {
                MessageBox.Show(problemText);
                return;
            }



            string[] lines = problemText.Split('\n');
            string mainCode = "";
            bool classFlg = false;
            string classCode = "";

            examMode = false;

            for (int i = 0; i < lines.Length; i++)
            {
                // Only the sixth line can switch on exam mode. That line still falls through to
                // the header parsing below.
                if (i==5 && lines[i].IndexOf("exam") != -1)
                {
                    examMode = true;
                }
                if(i > 5)
                {
                    // The marker line itself is dropped; every later line goes into classCode and
                    // is placed before the public class.
                    if (lines[i].IndexOf("//class") != -1)
                    {
                        classFlg = true;
                    }
                    else if (classFlg)
                    {
                        classCode += lines[i] + "\n";
                    }
                    else
                    {
                        mainCode += lines[i] + "\n";
                    }
                }
                else
                {
                    // A header line with exactly one '$' becomes a case. For example, "3 4$7"
                    // gives argument "3 4" and expected output "7". Lines holding // or without
                    // exactly one '$' are skipped.
                    if (lines[i].IndexOf("//") == -1)
                    {
                        string[] arr = lines[i].Split('$');
                        if (arr.Length == 2)
                        {
                            argumentList.Add(arr[0]);
                            answerList.Add(arr[1]);
                            // data.txt ends up holding the last case read here, and then the first
                            // case once selection is set below.
                            File.WriteAllText("data.txt", arr[0]);
                            comboBox_StartupArgments.Items.Add(arr[0] + "     (出力結果:" + arr[1] + ")");
                        }
                    }
                }
            }
            // Selecting index 0 fires comboBox_StartupArgments_SelectedIndexChanged, which
            // rewrites data.txt with the first argument.
            if (comboBox_StartupArgments.Items.Count > 0)
            {
                comboBox_StartupArgments.SelectedIndex = 0;
            }


            // Each assignment to Text raises richTextBox1_TextChanged, so Compile and Run stay
            // disabled until the student saves.
            richTextBox1.Text = "";
            richTextBox1.Text += "import java.io.*;  ";
            richTextBox1.Text += "import java.util.*;\n";
            if(classFlg&&classCode.Length > 0)
            {
                richTextBox1.Text += classCode;
            }

            // The class name comes from fileName, so the saved file name and the public class name
            // stay equal, as javac requires.
            richTextBox1.Text += "public class " + fileName + " {\n";
            richTextBox1.Text += "	public static void main(String [] args)throws Exception{\n";

            richTextBox1.Text += mainCode;

            richTextBox1.Text += "	}\n}";


            richTextBox1.Enabled = true;
            button_SaveFile.Enabled = true;

            // Locks the window maximized and on top; timer1_Tick then minimizes other windows
            // while examMode stays true.
            if (examMode)
            {
                MessageBox.Show("試験モードでの回答になります。\n他のアプリケーションは使用しないでください。");
                this.WindowState = FormWindowState.Maximized;  // 画面を最大化
                this.TopMost = true;                 // 常に最前面表示
                this.MinimizeBox = false;            // 最小化を無効に
                this.MaximizeBox = false;            // 最大化を無効に
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
            }
        }

        // PDFをブラウザで開く関数
        public static void OpenPdfInBrowser(string pdfUrl)
        {
            // Rejects null, empty or blank input before anything reaches the shell.
            if (string.IsNullOrWhiteSpace(pdfUrl))
            {
                throw new ArgumentException("URLが空です。", nameof(pdfUrl));
            }

            // UseShellExecute hands the address to the shell, which opens it with the default
            // associated program.
            ProcessStartInfo psi = new ProcessStartInfo
            {
                FileName = pdfUrl,
                UseShellExecute = true  // Windows標準のブラウザで開く
            };

            Process.Start(psi);
        }

        /// <summary>
        /// Any failure, including the 15-second timeout, is only written to the console, so the
        /// caller cannot tell a save from a failure.
        /// </summary>
        private static async Task DownloadTextFileAsync(string url, string savePath)
        {
            using var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(15);
            try
            {
                // HTTP GET リクエストを送信
                string fileContent = await client.GetStringAsync(url);

                // 取得したテキストをファイルに保存
                File.WriteAllText(savePath, fileContent);
            }
            catch (Exception ex)
            {
                Console.WriteLine("エラーが発生しました: " + ex.Message);
            }
        }


        /// <summary>
        /// Writes the editor text to javaFile and unlocks Compile; this is the only place Compile
        /// is enabled.
        /// </summary>
        private void button_SaveFile_Click(object sender, EventArgs e)
        {

            // 保存フォルダのパスを取得（exe 起動フォルダ/javaFile）
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"javaFile");

            // フォルダが存在しなければ作成
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ディレクトリ作成に失敗しました: " + ex.Message);
                return;
            }

            // ファイルのフルパス
            string fullPath = Path.Combine("javaFile", fileName + ".java");

            // 保存
            File.WriteAllText(fullPath, richTextBox1.Text);

            // 通知
            richTextBox_Console.Text = fullPath + $"   に保存しました。";

            // Saving does not change the text, so Compile stays enabled until the next edit
            // triggers richTextBox1_TextChanged.
            button_Compile.Enabled = true;
        }

        private void button_OpenPdf_Click(object sender, EventArgs e)
        {
            OpenPdfInBrowser("http://www.school.example/~teacher/class/2026pk1/2026PK1_"+ comboBox_ClassNum.Text + ".pdf");
        }

        private void button_Compile_Click(object sender, EventArgs e)
        {
            // javac コマンド（javaジャバエディタでコンパイルする）
            string output = RunProcess(Path.Combine("./jdk-25.0.1", "bin", "javac"), Path.Combine("javaFile", fileName + ".java"),10*1000);

            // javac runs with a 10-second limit on the saved file, and the file name is resolved
            // against the current directory, as in the save.
            richTextBox_Console.Text = output;
            // Failure is detected only by the word エラー in the output, which covers localized javac
            // messages and RunProcess's timeout text.
            if(output.IndexOf("エラー")!=-1)
            {
                MessageBox.Show("プログラムにエラーがあります");
                button_Compile.Enabled = false;
            }
            else
            {
                richTextBox_Console.Text = "プログラムのコンパイルが完了しました。" +
                          "\njavaFile\\"+ fileName + ".class ファイルが生成されました。" +
                          "\nプログラムを実行可能です。";
                button_Run.Enabled = true;
            }
        }
        /// <summary>
        /// Runs the compiled class once per case, compares the trimmed output with the expected
        /// answer, and marks each line OK or NG.
        /// </summary>
        private void button_Run_Click(object sender, EventArgs e)
        {
            bool allOk = true;

            richTextBox_Console.Text = "";
            for (int i = 0; i < argumentList.Count; i++)
            {
                // Selecting the case first makes the selection handler write its argument to
                // data.txt before the program starts, so a program reading that file sees the
                // current case.
                comboBox_StartupArgments.SelectedIndex = i;
            
                // The argument string is appended raw, so spaces inside it split into separate
                // Java args; each run has a 5-second limit.
                string output = RunProcess(Path.Combine("./jdk-25.0.1", "bin", "java"), @"-cp javaFile "+fileName + " "+argumentList[i],5*1000);

                output = output.TrimEnd();
                richTextBox_Console.Text += output;    // 実行結果
                if (output.IndexOf("エラー") != -1)
                {
                    MessageBox.Show(output);
                    richTextBox_Console.Text += output;
                    return;
                }
                else
                {
                    // The output is trimmed on both sides, while the expected answer is trimmed
                    // only at the end.
                    if (output.Trim() != answerList[i].TrimEnd())
                    {
                        // TrimEnd removes the newline left by the previous case before the verdict
                        // is appended, so each case stays on one console line.
                        richTextBox_Console.Text = richTextBox_Console.Text.TrimEnd() + "  |出力NG!!\n";
                        allOk = false;
                    }
                    else
                    {
                        richTextBox_Console.Text = richTextBox_Console.Text.TrimEnd() + "  |出力OK!!\n";
                    }
                }
            }


            //カーソルを一番最後にする
            richTextBox1.SelectionStart = richTextBox1.Text.Length;
            richTextBox1.Focus();
            // スクロールしてキャレット位置が見えるようにする
            richTextBox1.ScrollToCaret();


            // If the list of cases is empty, the loop never runs and allOk stays true.
            if(allOk)
            {
                // A correct result is still refused when a class appears nested inside another
                // class's braces.
                if (HasNestedClass(richTextBox1.Text))
                {
                    MessageBox.Show("クラス内に他のクラスを宣言してはいけません。");
                    return;
                }

                MessageBox.Show("OKです！よく出来ました！！\n提出用画像を作成しました。");
                button_ImageCreate.Enabled = true;
                // PerformClick only fires on an enabled button, which is why Enabled is set on the
                // line above.
                button_ImageCreate.PerformClick();
            }
            else
            {
                MessageBox.Show("一つ以上の回答が誤っています。プログラムを見直しましょう。");
            }
        }

        /// <summary>
        /// Counts braces line by line. A class line at depth 0 is taken as the outer class; any
        /// later class line at depth above 0 counts as nested. Example: "public class A {" sets the
        /// flag and depth 1, then "class B {" at depth 1 returns true. A second top-level class at
        /// depth 0 does not.
        /// </summary>
        public static bool HasNestedClass(string code)
        {
            int braceDepth = 0;
            bool foundOuterClass = false;

            var lines = code.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

            foreach (var line in lines)
            {
                // class 宣言の行
                if (Regex.IsMatch(line.Trim(), @"\bclass\b"))
                {
                    // Matching is on the whole word class anywhere in the line, so comments and
                    // strings containing it count too.
                    if (!foundOuterClass && braceDepth == 0)
                    {
                        foundOuterClass = true; // 最初の class はクラス自体
                    }
                    else if (braceDepth > 0)
                    {
                        // 中に class を含んでいる → ネストある
                        return true;
                    }
                }

                // { } のカウント
                foreach (var c in line)
                {
                    // Braces are counted after the class test, so a class line is judged by the
                    // depth before its own opening brace.
                    if (c == '{') braceDepth++;
                    else if (c == '}') braceDepth--;
                }
            }

            return false;
        }



        /// <summary>
        /// Starts a process with both streams redirected and decoded as Shift_JIS, and returns
        /// stderr when it is non-empty, otherwise stdout.
        /// </summary>
        private static string RunProcess(string filename, string arguments,int timeoutMs)
        {
            var psi = new ProcessStartInfo
            {
                FileName = filename,
                Arguments = arguments,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                // Windowsの場合は Shift_JIS に変換
                StandardOutputEncoding = Encoding.GetEncoding("shift_jis"),
                StandardErrorEncoding = Encoding.GetEncoding("shift_jis"),
            };

            // Disposal at method end releases the process handle whether it exited or was killed.
            using var proc = new Process();
            proc.StartInfo = psi;
            proc.Start();

            // 出力は待つ間に読む（パイプが一杯になると子プロセスが止まるため）
            var stdoutTask = proc.StandardOutput.ReadToEndAsync();
            var stderrTask = proc.StandardError.ReadToEndAsync();

            // 完了までタイムアウトを設ける
            if (!proc.WaitForExit(timeoutMs))
            {
                // タイムアウトしたらプロセスを強制終了
                try { proc.Kill(); } catch { }

                // Example: a timeout of 10000 ms reports 10 seconds; integer division drops any
                // remainder.
                return $"[エラー] {filename} の実行が {timeoutMs / 1000} 秒以内に終了しませんでした。";
            }

            // Result is read only after exit, when both read tasks can complete.
            string stdout = stdoutTask.Result;
            string stderr = stderrTask.Result;

            // Any stderr text, even warnings, replaces stdout entirely in the result.
            return string.IsNullOrEmpty(stderr) ? stdout : stderr;
        }

        // HTML を取得（文字化け対策つき）
        static async Task<string> FetchHtmlAsync(string url)
        {
            // Enables gzip and deflate decoding. Decoding uses the charset from the Content-Type
            // header, falling back to UTF-8, and errors are returned as text rather than thrown.
            var handler = new HttpClientHandler
            {
                AutomaticDecompression =
                    System.Net.DecompressionMethods.GZip |
                    System.Net.DecompressionMethods.Deflate
            };

            using var http = new HttpClient(handler);
            http.Timeout = TimeSpan.FromSeconds(15);
            http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (ConsoleFetcher)");

            try
            {
                using var res = await http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
                // A non-success status throws and is turned into the error text below; LoadHtml
                // searches that text for 404.
                res.EnsureSuccessStatusCode();

                byte[] bytes = await res.Content.ReadAsByteArrayAsync();

                // charset が指定されていない時だけ UTF-8 にフォールバック
                var charset = res.Content.Headers.ContentType?.CharSet;
                Encoding enc;
                if (!string.IsNullOrWhiteSpace(charset))
                {
                    try
                    {
                        Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                        // Quotes are trimmed because a charset may arrive quoted; an unknown name
                        // throws and falls back to UTF-8.
                        enc = Encoding.GetEncoding(charset.Trim('"'));
                    }
                    catch { enc = Encoding.UTF8; }
                }
                else
                {
                    enc = Encoding.UTF8;
                }

                return enc.GetString(bytes);
            }
            catch (Exception ex)
            {
                // This prefix is what LoadHtml tests with StartsWith to tell errors from problem
                // text.
                return "[エラー] " + ex.Message;
            }

        }

        /// <summary>
        /// Any change to the code, including LoadHtml's own writes, forces another save and compile
        /// before running.
        /// </summary>
        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            if(button_Run.Enabled)
            {
                button_Run.Enabled = false;
            }

            if(button_Compile.Enabled)
            {
                button_Compile.Enabled = false;
            }
        }

        private async void Form1_Load(object sender, EventArgs e)
        {
            // The update check is awaited before the saved student number is restored and the
            // combo boxes are set.
            await HttpUpdater.CheckAndUpdateAsync(this);

            textBox_FileName.Text = Properties.Settings.Default.stNum;

            // Setting the indexes fires both SelectedIndexChanged handlers, which call ResetEdit
            // and enable the start button.
            comboBox_ClassNum.SelectedIndex = 0;
            comboBox_QNum.SelectedIndex = 0;
        }

        private void button_Reset_Click(object sender, EventArgs e)
        {
            Application.Restart();
        }

        /// <summary>
        /// The image is saved under a relative name, so resolving that same name gives the folder
        /// it was written to.
        /// </summary>
        private void button_OpenFolder_Click(object sender, EventArgs e)
        {
            // フォルダのパスを取得
            string folderPath = Path.GetDirectoryName(Path.GetFullPath(fileName+".png"));
            Process.Start("explorer.exe", folderPath);
        }

        /// <summary>
        /// Saves the student number for the next launch, then copies the screen pixels inside the
        /// form's rectangle, so anything covering the form is captured too.
        /// </summary>
        private void button_ImageCreate_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.stNum = textBox_FileName.Text;
            Properties.Settings.Default.Save();


            Rectangle screen = this.Bounds;

            using (Bitmap bmp = new Bitmap(screen.Width, screen.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);

                    // 透かし文字を追加
                    using Font font = new Font("MS UI Gothic", 20, FontStyle.Bold);
                    string watermarkText = fileName;
                    using Brush brush = new SolidBrush(Color.FromArgb(50, 128, 128, 128));

                    // Tiles the name in translucent gray every 100 px down and every 500 px
                    // across. A 1300-px-wide form gets columns at x = 0, 500 and 1000.
                    for (int y = 0; y < screen.Height; y += 100)
                        for (int x = 0; x < screen.Width; x += 500)
                    {
                        PointF point = new PointF(x, y);
                        g.DrawString(watermarkText, font, brush, point);
                    }
                }

                string imageFileName = fileName+".png";
                bmp.Save(imageFileName, System.Drawing.Imaging.ImageFormat.Png);
                MessageBox.Show("提出用画像を作成しました。: " + imageFileName);
            }
        }

        /// <summary>
        /// Changing the class re-enables ID entry and the start button and clears the editor, so a
        /// new fileName must be built.
        /// </summary>
        private void comboBox_ClassNum_SelectedIndexChanged(object sender, EventArgs e)
        {
             button_StartEdit.Enabled = true;
            textBox_FileName.Enabled = true;
            ResetEdit();

        }

        private void richTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // For that one fixed ID the handler returns at once and no Ctrl key is filtered.
            if(textBox_FileName.Text=="99RS999")
            {
                return;
            }
            // Ctrl + Z / Ctrl + Y
            if (e.Control && e.KeyCode == Keys.Z)
            {
                richTextBox1.Undo();
                // SuppressKeyPress stops the RichTextBox from also applying its own handling of
                // the key.
                e.SuppressKeyPress = true;   // ← これが重要
                return;
            }
            if (e.Control && e.KeyCode == Keys.Y)
            {
                richTextBox1.Redo();
                e.SuppressKeyPress = true;
                return;
            }


            // Ctrl + S → 保存
            if (e.Control && e.KeyCode == Keys.S)
            {
                button_SaveFile.PerformClick();
                e.SuppressKeyPress = true;
                return;
            }

            // Ctrl + P → コンパイル
            if (e.Control && e.KeyCode == Keys.P)
            {
                button_Compile.PerformClick();
                e.SuppressKeyPress = true;
                return;
            }

            // Ctrl + R → 実行して出力を確認
            if (e.Control && e.KeyCode == Keys.R)
            {
                button_Run.PerformClick();
                e.SuppressKeyPress = true;
                return;
            }

            // Every other Ctrl combination is swallowed, which blocks copy, cut, paste and
            // select-all in the editor.
            if (e.Control)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Applies the same Ctrl block to the console, alongside ShortcutsEnabled being off for
        /// that control.
        /// </summary>
        private void richTextBox_Console_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Keeps data.txt in step with the selected case; it throws if the selected index falls
        /// outside argumentList.
        /// </summary>
        private void comboBox_StartupArgments_SelectedIndexChanged(object sender, EventArgs e)
        {
            argumentListIndex = comboBox_StartupArgments.SelectedIndex;
            answerListIndex = comboBox_StartupArgments.SelectedIndex;

            File.WriteAllText("data.txt", argumentList[argumentListIndex]);
        }

        private void comboBox_QNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_StartEdit.Enabled = true;
            ResetEdit();
        }

        /// <summary>
        /// Disables every step after editing and clears the code; StartEdit must run again to load
        /// the problem.
        /// </summary>
        private void ResetEdit()
        {
            button_Run.Enabled = false;
            button_ImageCreate.Enabled = false;
            button_Compile.Enabled = false;
            richTextBox1.Text = "";
        }

        /// <summary>
        /// Minimizes every visible, titled top-level window outside this process, skipping the
        /// taskbar and desktop window classes.
        /// </summary>
        public static void MinimizeAllOtherWindows()
        {
            int currentPid = Process.GetCurrentProcess().Id;

            // Returning true from the callback keeps the enumeration going over every remaining
            // window.
            EnumWindows((hWnd, lParam) =>
            {
                if (!IsWindowVisible(hWnd))
                    return true;

                // ウィンドウクラスを取得
                StringBuilder className = new StringBuilder(256);
                GetClassName(hWnd, className, className.Capacity);
                string cls = className.ToString();

                // タスクバーやデスクトップは除外
                if (cls == "Shell_TrayWnd" || cls == "Progman" || cls == "WorkerW")
                    return true;

                // タイトルが空のウィンドウは除外
                StringBuilder title = new StringBuilder(256);
                GetWindowText(hWnd, title, title.Capacity);
                if (string.IsNullOrWhiteSpace(title.ToString()))
                    return true;

                // Windows owned by this process, including the editor itself, are left as they
                // are.
                GetWindowThreadProcessId(hWnd, out int pid);
                if (pid == currentPid)
                    return true;
                ShowWindow(hWnd, SW_MINIMIZE);
                return true;
            }, IntPtr.Zero);
        }

        /// <summary>
        /// Fires every 5000 ms, so in exam mode any reopened window is minimized again within five
        /// seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (examMode)
            {
                MinimizeAllOtherWindows();
            }
        }


    }
}

/*
 * Drives Form1 through its controls as a user would, in xUnit tests that run one at a time with a
 * Windows Forms synchronization context on the test thread. Each test opens the form, picks a
 * question, edits the editor text and clicks buttons found by control name. Until pumps the
 * message loop while polling, so async handlers and timers advance. A timer records the text of
 * every message box into messages and closes it with the answer field, so dialogs need no user.
 * Other tests call static members of Form1 and HttpUpdater directly, and one reads X window map
 * states through xwininfo.
 */
using System.Diagnostics;
using System.Reflection;
using CannotCopyPasteJavaEditor;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Run by ./run.sh test: the stand-ins in stubs/ serve the problems and updates, and stand for the JDK and user32.dll.
public class Form1Tests : IDisposable
{
    /// <summary>
    /// Text of each message box, in the order they closed; tests using messages.Single() expect
    /// exactly one box.
    /// </summary>
    readonly List<string> messages = new List<string>();
    /// <summary>
    /// Fires on the UI thread only while messages are pumped, in practice inside Until or a
    /// handler's own loop.
    /// </summary>
    readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 100 };
    /// <summary>
    /// Result given to each closed box; the update test sets Yes to accept the offered version.
    /// </summary>
    DialogResult answer = DialogResult.OK;
    /// <summary>
    /// Null until Open or StartProblem creates the form; Dispose releases it.
    /// </summary>
    Form1? form;
    /// <summary>
    /// Editor text captured right after a problem starts; WriteAndCompile builds each submission
    /// from it, not from the current editor text.
    /// </summary>
    string template = "";

    public Form1Tests()
    {
        // Relative paths such as data.txt, javaFile and the submission image then resolve in the
        // test output folder.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // Makes awaits in the form resume on this thread, inside the DoEvents loop of Until.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        // Mono's message box is a form of its own: note its text and answer it.
        boxCloser.Tick += (s, e) =>
        {
            // Matched by type name because the box type is not public; ToList takes a snapshot so
            // closing boxes does not change the collection being enumerated.
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
            {
                // A missing private field makes GetValue run on null and throw
                // NullReferenceException instead of recording nothing.
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(box));
                // Setting DialogResult ends the modal ShowDialog, so the form's code continues
                // with this answer.
                box.DialogResult = answer;
            }
        };
        boxCloser.Start();
    }

    public void Dispose()
    {
        boxCloser.Dispose();
        form?.Dispose();
    }

    /// <summary>
    /// Checks done every 10 ms, pumping messages between checks, and fails the test once the given
    /// seconds (20 by default) pass.
    /// </summary>
    static void Until(Func<bool> done, int seconds = 20)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Searches the whole control tree; a name that is not found throws IndexOutOfRangeException at
    /// [0].
    /// </summary>
    T Get<T>(string name) where T : Control => (T)form!.Controls.Find(name, true)[0];
    RichTextBox Editor => Get<RichTextBox>("richTextBox1");
    RichTextBox Console => Get<RichTextBox>("richTextBox_Console");
    Button Button(string name) => Get<Button>(name);

    void Open()
    {
        form = new Form1();
        form.Show();
        // Index 0 in the question list means the form's startup has filled it.
        Until(() => Get<ComboBox>("comboBox_QNum").SelectedIndex == 0);
    }

    void StartProblem(string question, string number = "25RS001")
    {
        // Reuses an open form, so one test can start several problems in a row.
        if (form == null) Open();
        Get<ComboBox>("comboBox_QNum").SelectedItem = question;
        Get<TextBox>("textBox_FileName").Text = number;
        Button("button_StartEdit").PerformClick();
        // Stops waiting on either a template or any recorded box, so refused starts also return;
        // template may then be empty.
        Until(() => Editor.Text.Contains("public class") || messages.Count > 0);
        template = Editor.Text;
    }

    // Puts the line at the end of the template's main, then saves and compiles.
    void WriteAndCompile(string line, string? before = null)
    {
        // Inserts before the last "\t}\n}", the end of main followed by the class brace: "x();"
        // becomes "\t\tx();\n" there. Without that text, LastIndexOf gives -1 and Insert throws.
        var code = template.Insert(template.LastIndexOf("\t}\n}"), "\t\t" + line + "\n");
        // before, when given, goes on its own line just ahead of main's declaration, which is how
        // a member class is added.
        Editor.Text = before == null ? code : code.Replace("\tpublic static void main", before + "\n\tpublic static void main");
        Button("button_SaveFile").PerformClick();
        Button("button_Compile").PerformClick();
    }

    static KeyEventArgs Press(Control control, Keys keys)
    {
        var e = new KeyEventArgs(keys);
        // Invokes the protected OnKeyDown so the form's KeyDown handlers run without a real
        // keystroke; the returned args show whether SuppressKeyPress was set.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(control, new object[] { e });
        return e;
    }

    static string MapState(string windowArguments)
    {
        var xwininfo = Process.Start(new ProcessStartInfo("xwininfo", windowArguments) { RedirectStandardOutput = true, UseShellExecute = false })!;
        var output = xwininfo.StandardOutput.ReadToEnd();
        xwininfo.WaitForExit();
        // Returns the trimmed "Map State:" line, or "" when xwininfo prints none.
        return output.Split('\n').FirstOrDefault(l => l.Contains("Map State:"))?.Trim() ?? "";
    }

    [Fact]
    public void Start_ShowsSavedNumberAndFirstClassAndQuestion()
    {
        // Stored before Open, so the check proves the form reads the saved number at startup.
        CannotCopyPasteJavaEditor.Properties.Settings.Default.stNum = "25RS042";
        CannotCopyPasteJavaEditor.Properties.Settings.Default.Save();
        Open();
        Assert.Equal("25RS042", Get<TextBox>("textBox_FileName").Text);
        Assert.Equal("01", Get<ComboBox>("comboBox_ClassNum").Text);
        Assert.Equal("01", Get<ComboBox>("comboBox_QNum").Text);
    }

    [Fact]
    public void StartProblem_FillsTemplateAndArguments_AndChosenArgumentsGoToDataFile()
    {
        StartProblem("01");
        Assert.StartsWith("import java.io.*;  import java.util.*;\npublic class Main01p01_25RS001 {\n", Editor.Text);
        Assert.Contains("\t\tint b = Integer.parseInt(args[1]);\n", Editor.Text);
        var arguments = Get<ComboBox>("comboBox_StartupArgments");
        // Each item is the arguments followed by the expected output; data.txt gets only the
        // argument part, "3 4" from the first item.
        Assert.Equal(new[] { "3 4     (出力結果:7)", "10 20     (出力結果:30)", "-5 5     (出力結果:0)" }, arguments.Items.Cast<string>());
        Assert.Equal("3 4", File.ReadAllText("data.txt"));
        Assert.True(Button("button_SaveFile").Enabled);
        // Changing the selection rewrites data.txt at once.
        arguments.SelectedIndex = 1;
        Assert.Equal("10 20", File.ReadAllText("data.txt"));

        // A second start on the same form replaces the template and clears the old argument list.
        StartProblem("05"); // no argument lines
        Assert.StartsWith("import java.io.*;  import java.util.*;\npublic class Main01p05_25RS001 {\n", Editor.Text);
        Assert.Empty(arguments.Items);
    }

    [Fact]
    public void StartProblem_WithoutProblemFile_SaysItIsNotSet()
    {
        StartProblem("04");
        Assert.Equal("選択した問題は設定されていません。(解かなくて問題なし)", messages.Single());
        Assert.Equal("", Editor.Text);
        // Calls the private LoadHtml directly and checks its task ends without a fault even though
        // no problem is set.
        var load = (Task)typeof(Form1).GetMethod("LoadHtml", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, null);
        Until(() => load.IsCompleted);
        Assert.False(load.IsFaulted);
    }

    [Fact]
    public void StartProblem_WrongNumber_IsRefused()
    {
        // Lowercase, too-short number: refused by a box and in the console, and Start stays
        // enabled.
        StartProblem("01", "25rs01");
        Assert.StartsWith("学籍番号に誤りがあります。", messages.Single());
        Assert.StartsWith("ファイル名に誤りがあります。", Console.Text);
        Assert.True(Button("button_StartEdit").Enabled);
        Assert.Equal("", Editor.Text);
    }

    [Fact]
    public void ChangeQuestion_ClearsEditorAndAllowsStartAgain()
    {
        StartProblem("01");
        Get<ComboBox>("comboBox_QNum").SelectedItem = "02";
        Assert.Equal("", Editor.Text);
        Assert.True(Button("button_StartEdit").Enabled);
        Assert.False(Button("button_Compile").Enabled || Button("button_Run").Enabled || Button("button_ImageCreate").Enabled);
    }

    [Fact]
    public void OpenPdfInBrowser_EmptyUrl_Throws()
    {
        Assert.Throws<ArgumentException>(() => Form1.OpenPdfInBrowser(" "));
    }

    [Fact]
    public void Save_WritesJavaFile_AndEnablesCompile()
    {
        StartProblem("01");
        Button("button_SaveFile").PerformClick();
        // Saved under javaFile, the file name being the class name.
        Assert.Equal(Editor.Text, File.ReadAllText(Path.Combine("javaFile", "Main01p01_25RS001.java")));
        Assert.Equal(Path.Combine("javaFile", "Main01p01_25RS001.java") + "   に保存しました。", Console.Text);
        Assert.True(Button("button_Compile").Enabled);
    }

    [Fact]
    public void Compile_ReportsErrorsOrEnablesRun_AndAnEditDisablesBoth()
    {
        StartProblem("01");
        // Missing semicolon: the compiler's text goes to the console and Compile turns off; the
        // next WriteAndCompile edits and saves, which allows compiling again.
        WriteAndCompile("System.out.println(a + b)");
        Assert.Contains("エラー: ';'がありません", Console.Text);
        Assert.Equal("プログラムにエラーがあります", messages.Single());
        Assert.False(Button("button_Compile").Enabled);

        WriteAndCompile("System.out.println(a + b);");
        Assert.StartsWith("プログラムのコンパイルが完了しました。", Console.Text);
        Assert.True(Button("button_Run").Enabled);
        // Any edit, even one trailing space, turns both Compile and Run off.
        Editor.Text += " ";
        Assert.False(Button("button_Compile").Enabled || Button("button_Run").Enabled);
    }

    [Fact]
    public void Run_AllOutputsRight_SaysOk_AndCreatesSubmissionImageAndSavesNumber()
    {
        StartProblem("02", "25RS007");
        // Problem 02's template puts a helper class Calc before the public class.
        Assert.Matches(@"^import .*\nclass Calc \{\n[\s\S]*\npublic class Main01p02_25RS007 \{", Editor.Text);
        WriteAndCompile("System.out.println(Calc.square(n));");
        // Deleting any earlier image proves this run made the file.
        File.Delete("Main01p02_25RS007.png");
        Button("button_Run").PerformClick();
        // One line per argument set: program output, then the verdict.
        Assert.Equal("25  |出力OK!!\n9  |出力OK!!\n", Console.Text);
        Assert.StartsWith("OKです！", messages[0]);
        Assert.Equal("提出用画像を作成しました。: Main01p02_25RS007.png", messages[1]);
        using (var image = System.Drawing.Image.FromFile("Main01p02_25RS007.png"))
            Assert.Equal(form!.Bounds.Size, image.Size);
        Assert.Equal("25RS007", CannotCopyPasteJavaEditor.Properties.Settings.Default.stNum);
    }

    [Fact]
    public void Run_ReportsWrongOutput_NestedClass_AndLauncherError()
    {
        StartProblem("01");
        WriteAndCompile("System.out.println(a - b);");
        Button("button_Run").PerformClick();
        // a - b for the three sets gives -1, -10 and -10, each judged wrong.
        Assert.Equal("-1  |出力NG!!\n-10  |出力NG!!\n-10  |出力NG!!\n", Console.Text);
        Assert.StartsWith("一つ以上の回答が誤っています。", messages.Last());

        // The run still finishes inside the click and is judged wrong rather than blocking.
        WriteAndCompile("System.out.print(\"x\".repeat(70000));"); // more than a pipe holds
        Button("button_Run").PerformClick();
        Assert.StartsWith("一つ以上の回答が誤っています。", messages.Last());

        // A static class inside the public class makes Run refuse with a box, and the image button
        // stays off.
        WriteAndCompile("System.out.println(a + b);", "\tstatic class Inner {}");
        Button("button_Run").PerformClick();
        Assert.Equal("クラス内に他のクラスを宣言してはいけません。", messages.Last());
        Assert.False(Button("button_ImageCreate").Enabled);

        // With the compiled class gone, launching fails and the box reports an error.
        File.Delete(Path.Combine("javaFile", "Main01p01_25RS001.class"));
        Button("button_Run").PerformClick();
        Assert.Contains("エラー", messages.Last());
    }

    [Fact]
    public void HasNestedClass_OnlyForAClassInsideAnother()
    {
        // Top-level classes side by side, even with CRLF line ends, are not nested; a class inside
        // a class body or inside a method is.
        Assert.False(Form1.HasNestedClass("class A {\n}\npublic class B {\n\tint x;\n}"));
        Assert.True(Form1.HasNestedClass("public class B {\n\tclass C {\n\t}\n}"));
        Assert.True(Form1.HasNestedClass("public class B {\n\tvoid f() {\n\t\tclass L {}\n\t}\n}"));
        Assert.False(Form1.HasNestedClass("public class B {\n}\r\nclass A {\r\n}"));
    }

    [Fact]
    public void Keys_CtrlCombinationsAreSwallowed_ButSaveCompileRunWork_And99RS999LiftsThem()
    {
        StartProblem("01");
        Editor.Text = Editor.Text.Replace("\t}\n}", "\t\tSystem.out.println(a * b);\n\t}\n}");
        // Ctrl with V, C, X or A is swallowed in the editor, Ctrl+C in the console, while plain V
        // passes through.
        Assert.All(new[] { Keys.V, Keys.C, Keys.X, Keys.A }, key => Assert.True(Press(Editor, Keys.Control | key).SuppressKeyPress));
        Assert.True(Press(Console, Keys.Control | Keys.C).SuppressKeyPress);
        Assert.False(Press(Editor, Keys.V).SuppressKeyPress);

        // Ctrl+S saves, Ctrl+P compiles and Ctrl+R runs; a * b gives 12, 200 and -25.
        Press(Editor, Keys.Control | Keys.S);
        Assert.EndsWith("に保存しました。", Console.Text);
        Press(Editor, Keys.Control | Keys.P);
        Assert.True(Button("button_Run").Enabled);
        Press(Editor, Keys.Control | Keys.R);
        Assert.Equal("12  |出力NG!!\n200  |出力NG!!\n-25  |出力NG!!\n", Console.Text);

        // With number 99RS999 the key block is lifted and Ctrl+V passes.
        Get<TextBox>("textBox_FileName").Text = "99RS999";
        Assert.False(Press(Editor, Keys.Control | Keys.V).SuppressKeyPress);
    }

    [Fact]
    public void ExamProblem_KeepsTheFormOnTopAndMinimisesOtherWindows()
    {
        // A second X window, whose minimising exam mode should cause; killed in finally.
        using var other = Process.Start("xmessage", "-title other-app other")!;
        try
        {
            // Waiting until it is shown means any later non-viewable state comes from the form.
            Until(() => MapState("-name other-app") == "Map State: IsViewable");
            StartProblem("03");
            // TopMost is set asynchronously after the start, so it is awaited.
            Until(() => form!.TopMost);
            Assert.StartsWith("試験モードでの回答になります。", messages.Single());
            // Maximised is not checked: Mono reads WindowState back from the window manager's state, and Xvfb has none.
            Assert.True(form.TopMost);
            Assert.False(form.MinimizeBox || form.MaximizeBox);
            Assert.Equal(FormBorderStyle.FixedSingle, form.FormBorderStyle);
            // The other window should be unmapped within 12 seconds while the form, whose Handle
            // is its X window id, stays viewable.
            Until(() => MapState("-name other-app") != "Map State: IsViewable", 12);
            Assert.Equal("Map State: IsViewable", MapState("-id " + form.Handle));
        }
        finally
        {
            other.Kill();
        }
    }

    [Fact]
    public void Update_NewerVersionAnsweredYes_DownloadsAndExtractsAndWritesBatch()
    {
        // The updater writes its download, extraction and batch file into the executable's folder.
        var folder = Path.GetDirectoryName(Application.ExecutablePath)!;
        var offered = Path.Combine(Environment.GetEnvironmentVariable("STUB_WWW")!, "updates.example", "tools", "PK1_JavaEditor");
        Directory.CreateDirectory(offered);
        File.WriteAllText(Path.Combine(offered, "version.txt"), "9.0.0.0");
        try
        {
            answer = DialogResult.Yes;
            var update = HttpUpdater.CheckAndUpdateAsync();
            Until(() => update.IsCompleted);
            Assert.StartsWith("新しいバージョン 9.0.0.0 が見つかりました。", messages[0]);
            // Extracted into update_new beside the executable, with a batch file that copies it
            // over using xcopy.
            Assert.True(File.Exists(Path.Combine(folder, "update_new", "README.txt")));
            Assert.Contains("xcopy", File.ReadAllText(Path.Combine(folder, "Update_MyApp.bat")));
            Assert.StartsWith("アップデートに失敗しました。", messages[1]); // Mono cannot hand a .bat to a shell
        }
        finally
        {
            // Cleanup leaves no update_new, which the next update test checks is absent.
            Directory.Delete(offered, true);
            if (Directory.Exists(Path.Combine(folder, "update_new")))
                Directory.Delete(Path.Combine(folder, "update_new"), true);
            File.Delete(Path.Combine(folder, "update_package.zip"));
            File.Delete(Path.Combine(folder, "Update_MyApp.bat"));
        }
    }

    [Fact]
    public void Update_VersionNotNewer_DoesNothing()
    {
        var update = HttpUpdater.CheckAndUpdateAsync();
        Until(() => update.IsCompleted);
        // With nothing newer offered, no box appears and nothing is extracted.
        Assert.Empty(messages);
        Assert.False(Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath)!, "update_new")));
    }
}

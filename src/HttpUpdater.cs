/*
 * Checks a remote text file for a version number. When that version is newer than the running
 * assembly's version and the user agrees, it downloads a zip package and extracts it beside the
 * executable. It then starts a generated batch script and exits so the script can copy the new
 * files over the running ones.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Net.Http;
using System.Reflection;
using System.Text;

public static class HttpUpdater
{
    private static readonly HttpClient httpClient = new HttpClient()
    {
        Timeout = TimeSpan.FromSeconds(15)
    };

    public static Version GetCurrentVersion()
    {
        return Assembly.GetExecutingAssembly().GetName().Version ?? new Version(0, 0, 0, 0);
    }

    public static async Task CheckAndUpdateAsync(IWin32Window? owner = null)
    {
        var currentVersion = GetCurrentVersion();
        var latestVersion = await GetLatestVersionAsync();

        // Also skips remote versions written with fewer parts: 1.2 leaves build and revision
        // undefined and compares lower than 1.2.0.0.
        if (latestVersion == null || latestVersion <= currentVersion) return;

        var result = MessageBox.Show(
            owner,
            $"新しいバージョン {latestVersion} が見つかりました。\n" +
            $"現在: {currentVersion}\n\n更新しますか？",
            "アップデート",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Information);

        if (result == DialogResult.Yes)
        {
            await DownloadAndUpdateAsync(owner);
        }
    }

    private static async Task<Version?> GetLatestVersionAsync()
    {
        // A network failure, a timeout or text the Version constructor rejects, such as a lone
        // "5", all yield null, so the check ends silently.
        try
        {
            const string versionInfoUrl = "https://updates.example/tools/PK1_JavaEditor/version.txt";
            var versionText = await httpClient.GetStringAsync(versionInfoUrl);
            return new Version(versionText.Trim());
        }
        catch
        {
            return null;
        }
    }

    private static async Task DownloadAndUpdateAsync(IWin32Window? owner)
    {
        var currentExePath = Application.ExecutablePath;
        var currentDir = Path.GetDirectoryName(currentExePath)!;
        var zipPath = Path.Combine(currentDir, "update_package.zip");
        var extractDir = Path.Combine(currentDir, "update_new");

        try
        {
            // Leftovers from an earlier attempt are removed first because ExtractToDirectory
            // throws when a target file already exists.
            if (File.Exists(zipPath)) File.Delete(zipPath);
            if (Directory.Exists(extractDir)) Directory.Delete(extractDir, true);

            const string downloadUrl = "https://updates.example/tools/PK1_JavaEditor/CannotCopyPasteJavaEditor.zip";

            // Completing on headers lets the body stream to disk instead of being buffered in
            // memory.
            using (var res = await httpClient.GetAsync(downloadUrl, HttpCompletionOption.ResponseHeadersRead))
            {
                res.EnsureSuccessStatusCode();
                using var fs = new FileStream(zipPath, FileMode.Create, FileAccess.Write, FileShare.None);
                await res.Content.CopyToAsync(fs);
            }

            ZipFile.ExtractToDirectory(zipPath, extractDir);

            var batPath = Path.Combine(currentDir, "Update_MyApp.bat");
            var exeFileName = Path.GetFileName(currentExePath)!;
            var batScript = BuildUpdateBatchScript(currentDir, extractDir, exeFileName);
            // The script is written in the console's OEM code page so cmd reads non-ASCII
            // characters in the paths correctly.
            File.WriteAllText(batPath, batScript, Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage));

            var psi = new ProcessStartInfo
            {
                FileName = batPath,
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            Process.Start(psi);

            // Exiting releases the executable so the script can overwrite it.
            Application.Exit();
        }
        catch (Exception ex)
        {
            MessageBox.Show(owner, "アップデートに失敗しました。\n" + ex.Message, "アップデートエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private static string BuildUpdateBatchScript(string currentDir, string extractDir, string exeFileName)
    {
        var sb = new StringBuilder();
        sb.AppendLine("@echo off");
        sb.AppendLine("echo Updating application...");
        // The pause gives the application time to exit before its files are replaced.
        sb.AppendLine("timeout /t 3 /nobreak > nul");
        sb.AppendLine($"xcopy \"{extractDir}\\*\" \"{currentDir}\\\" /E /Y /I > nul");
        sb.AppendLine($"rd /s /q \"{extractDir}\"");
        sb.AppendLine($"del \"{Path.Combine(currentDir, "update_package.zip")}\" > nul");
        sb.AppendLine($"start \"\" \"{Path.Combine(currentDir, exeFileName)}\"");
        // %~f0 is the script's own full path, so the script deletes itself last.
        sb.AppendLine("del \"%~f0\" > nul");
        sb.AppendLine("exit");
        return sb.ToString();
    }
}

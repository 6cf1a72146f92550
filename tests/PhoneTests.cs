/*
 * Checks the Download, StopScript and DownloadAPK buttons against the adb executable that the
 * program runs from Utility/adb under StartupPath. Each test sets its own phone folder through
 * ADB_PHONE_DIR, where adb.log and pushed files appear. The program does not wait for adb, so
 * results are read by polling with WaitFor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ConvertScript.Tests.FormTests;

namespace ConvertScript.Tests
{
    public class PhoneTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh random phone
        /// folder.
        /// </summary>
        readonly string phone = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "phone");
        readonly string adb = Path.Combine(Application.StartupPath, "Utility", "adb", "adb.exe");

        public PhoneTests()
        {
            // 程序在 StartupPath（测试宿主所在目录）下找 adb：放入替身，手机目录由 ADB_PHONE_DIR 指定
            Directory.CreateDirectory(Path.GetDirectoryName(adb));
            // Overwrite is true because the constructor runs for every test and the copy may
            // already exist.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Utility", "adb", "adb.exe"), adb, true);
            Environment.SetEnvironmentVariable("ADB_PHONE_DIR", phone);
        }

        string[] Log()
        {
            string log = Path.Combine(phone, "adb.log");
            // Before adb has run there is no log, which counts as no lines.
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        string Adb(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(adb, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                // ReadToEnd returns only once adb closes its output, so the text is complete.
                return process.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void DownloadPushesConvertedScriptsToThePhone()
        {
            string dir = MakeScriptDir("a.txt");
            string converted = Path.Combine(Path.GetDirectoryName(dir), "PhoneScript", "a.txt");
            using (ConvertScript form = Open(dir))
            {
                Click(form, "Download");            // 转换前不做任何事
                Assert.Equal(0, Click(form, "StartConvert"));
                Click(form, "Download");
            }
            WaitFor(() => File.Exists(Path.Combine(phone, "sdcard", "TestcaseFolder", "a.txt")));
            // Exactly one push line shows that the first click, made before converting, logged
            // nothing.
            Assert.Equal(new[] { "adb push " + converted + " /sdcard/TestcaseFolder/a.txt" }, Log());
        }

        [Fact]
        public void StopKillsRunningEasyTestAndStartsItAgain()
        {
            using (ConvertScript form = Open(MakeScriptDir()))
            {
                Click(form, "StopScript");          // EasyTest 未运行：不做任何事
                Adb("shell am start -n com.tortavia.EasyTest/.EasyTestMainActivity");
                // The pid is taken as the second field of the second line of ps output.
                string pid = Adb("shell ps").Split('\n')[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                Click(form, "StopScript");

                string restart = "adb shell am start -n com.tortavia.EasyTest/.EasyTestMainActivity";
                // Two start lines are expected: the test's own and the one the program sends after
                // the kill.
                WaitFor(() => Log().Count(l => l == restart) == 2 && Log().Contains("adb shell kill " + pid));
                Assert.Single(Log(), l => l.StartsWith("adb shell kill"));
                Assert.DoesNotContain(" " + pid + " ", Adb("shell ps"));
                WaitFor(() => Adb("shell ps").Contains("com.tortavia.EasyTest"));
            }
        }

        [Fact]
        public void DownloadApkPushesTheApkToTheSdCard()
        {
            // The apk holds the phone path as its text, so the copy on the sdcard can be matched
            // to this test.
            File.WriteAllText(Path.Combine(Application.StartupPath, "EasyTestProject.apk"), phone);
            using (ConvertScript form = Open(MakeScriptDir()))
            {
                Click(form, "DownloadAPK");
            }
            string apk = Path.Combine(phone, "sdcard", "EasyTestProject.apk");
            WaitFor(() => File.Exists(apk) && File.ReadAllText(apk) == phone);
        }
    }
}

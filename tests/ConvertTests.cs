/*
 * Drives the ConvertScript form end to end. Each test lays out an APP/Script folder, clicks
 * StartConvert through the FormTests helpers and checks the lines written to the sibling
 * APP/PhoneScript folder. The expected output shows each script statement becoming zero or more
 * phone lines, usually closed by a blank line. The Convert helper fails on any message box during
 * conversion, because Click returns how many boxes it closed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ConvertScript.Tests.FormTests;

namespace ConvertScript.Tests
{
    public class ConvertTests
    {
        // 经窗体转换一个脚本 APP/Script/a.txt，返回 APP/PhoneScript/a.txt 的各行
        static string[] Convert(params string[] lines)
        {
            string dir = MakeScriptDir();
            File.WriteAllLines(Path.Combine(dir, "a.txt"), lines);
            using (ConvertScript form = Open(dir))
            {
                Assert.Equal(0, Click(form, "StartConvert"));
            }
            return File.ReadAllLines(Path.Combine(Path.GetDirectoryName(dir), "PhoneScript", "a.txt"));
        }

        [Fact]
        public void ConvertWritesPhoneScriptsAndListsThem()
        {
            string dir = MakeScriptDir("b.txt");
            string[] script = { "Console.WriteLine(\"|||start\");", "Tap(100,200)", "press_keys(\"<Home>\")", "Sleep(500)" };
            File.WriteAllLines(Path.Combine(dir, "a.txt"), script);
            string output = Path.Combine(Path.GetDirectoryName(dir), "PhoneScript");
            // A leftover old.txt goes into the output folder first, but the check after the form
            // closes finds only a.txt and b.txt, so no earlier file is left there.
            Directory.CreateDirectory(output);
            File.WriteAllText(Path.Combine(output, "old.txt"), "");
            using (ConvertScript form = Open(dir))
            {
                Assert.Equal(0, Click(form, "StartConvert"));

                ListBox results = Find<ListBox>(form, "ResultScript");
                Assert.Equal(new[] { "a.txt", "b.txt" }, results.Items.Cast<string>().Select(Path.GetFileName).OrderBy(n => n));
                Assert.All(results.Items.Cast<string>(), r => Assert.Equal(output, Path.GetDirectoryName(r)));
                ProgressBar bar = Find<ProgressBar>(form, "ConvertProgBar");
                // Both value and maximum equal the file count, two here, and that count includes
                // the empty b.txt.
                Assert.Equal(2, bar.Value);
                Assert.Equal(2, bar.Maximum);
            }
            Assert.Equal(new[] { "a.txt", "b.txt" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));
            // Tap(100,200) gives a 0 line and then a 1 line at that point, <Home> gives key/0/3
            // and key/1/3, and Sleep(500) gives sleep/500; each group ends with a blank line,
            // while the marker line writes nothing.
            Assert.Equal(new[] {
                "pointer/10/10/0/100/200/-1", "pointer/10/10/1/100/200/-1", "",
                "key/0/3", "key/1/3", "",
                "sleep/500", "" }, File.ReadAllLines(Path.Combine(output, "a.txt")));
        }

        [Fact]
        public void OnlyLinesBetweenMarkersAreConvertedAndEndStops()
        {
            // Only lines after a |||-prefixed Console.WriteLine marker are kept. Sleep(1) comes
            // before any marker, tq.pause(Interval); stops output so Sleep(20) is dropped until
            // the next marker, and <End> stops it again so Sleep(40) is dropped.
            Assert.Equal(new[] { "sleep/10", "", "sleep/30", "" }, Convert(
                "Sleep(1)",
                "Console.WriteLine(\"|||step 1\");",
                "Sleep(10)",
                "tq.pause(Interval);",
                "Sleep(20)",
                "Console.WriteLine(\"|||step 2\");",
                "Sleep(30)",
                "press_keys(\"<End>\")",
                "Sleep(40)"));
        }

        [Fact]
        public void KeysAndTextBecomeKeyEventsWithShiftForCapitals()
        {
            // Each key becomes a 0 then 1 pair, and <A> and capital C are each preceded by a 59
            // pair that lowercase b lacks; enter_text gives one group per character, so bC2.
            // yields four groups.
            Assert.Equal(new[] {
                "key/0/59", "key/1/59", "key/0/29", "key/1/29", "",
                "key/0/4", "key/1/4", "",
                "key/0/30", "key/1/30", "",
                "key/0/59", "key/1/59", "key/0/31", "key/1/31", "",
                "key/0/9", "key/1/9", "",
                "key/0/56", "key/1/56", "" }, Convert(
                "Console.WriteLine(\"|||keys\");",
                "press_keys(\"<A>\")",
                "press_keys(\"<Back>\")",
                "enter_text(\"bC2.\")"));
        }

        [Fact]
        public void TapsAndStrokesBecomePointerEvents()
        {
            // Codes 0, 1 and 2 follow StylusDown, StylusUp and MoveTo. Tapstr is renamed TapStr,
            // Tap_ocr writes nothing, Drag splits on semicolons into one group per step, and
            // StylusUp reports the last moved point 60/70 rather than its own 0,0.
            Assert.Equal(new[] {
                "pointer/10/10/0/100/200/-1", "pointer/10/10/1/100/200/-1", "",
                "TapStr(\"OK\")", "",
                "pointer/10/10/0/10/20/-1", "",
                "pointer/10/10/2/30/40/-1", "", "sleep/50", "", "pointer/10/10/2/60/70/-1", "",
                "pointer/10/10/1/60/70/-1", "" }, Convert(
                "Console.WriteLine(\"|||touch\");",
                "Tap(100,200)",
                "Tapstr(\"OK\")",
                "Tap_ocr(\"OK\")",
                "StylusDown(10,20)",
                "Drag;MoveTo(30,40);Sleep(50);MoveTo(60,70);",
                "StylusUp(0,0)"));
        }

        [Fact]
        public void StatementsAreRewrittenForThePhone()
        {
            // pause takes seconds, so pause(2) gives sleep/2000. Semicolons are dropped,
            // wait_for_androidtext loses its timeout, and shot.bmp becomes capture1/shot.jpg. A
            // blank line follows only sleep, navigateto and the closing brace.
            Assert.Equal(new[] {
                "sleep/2000", "",
                "navigateto(\"am start -n com.android.mms/.ui.ConversationList\")", "",
                "AddLog(\"done\")",
                "if (fetchstr(\"OK\"))",
                "{",
                "continue",
                "}", "",
                "capture1/shot.jpg" }, Convert(
                "Console.WriteLine(\"|||misc\");",
                "pause(2)",
                "navigate_to(\"MMS\")",
                "LOG_RESULT(\"done\");",
                "if (wait_for_androidtext(\"OK\", 10))",
                "{",
                "continue;",
                "}",
                "save_screen(\"shot.bmp\");"));
        }

        [Fact]
        public void EmptyListDoesNothingAndBadFilesAreSkippedWithAMessage()
        {
            string dir = MakeScriptDir("c.log");
            string output = Path.Combine(Path.GetDirectoryName(dir), "PhoneScript");
            using (ConvertScript form = Open(dir))
            {
                ListBox list = Find<ListBox>(form, "NeedConvertScript");
                object log = list.Items[0];
                list.Items.Clear();
                // With the list cleared, a click shows no message and does not even create the
                // output folder.
                Assert.Equal(0, Click(form, "StartConvert"));
                Assert.False(Directory.Exists(output));

                File.WriteAllText(Path.Combine(dir, "a.txt"), "");
                File.WriteAllText(Path.Combine(dir, "a.v2.txt"), "");
                list.Items.Add(Path.Combine(dir, "a.txt"));
                list.Items.Add(Path.Combine(dir, "a.v2.txt"));
                list.Items.Add(log);
                list.Items.Add(Path.Combine(dir, "missing.txt"));
                // The four entries give two message boxes, and only the two existing .txt files
                // are converted; a.v2.txt keeps its inner dot in the output name.
                Assert.Equal(2, Click(form, "StartConvert"));
                Assert.Equal(new[] { Path.Combine(output, "a.txt"), Path.Combine(output, "a.v2.txt") }, Find<ListBox>(form, "ResultScript").Items.Cast<string>());
                // The progress value counts every entry tried, skipped ones included, so it
                // reaches 4, not 2.
                Assert.Equal(4, Find<ProgressBar>(form, "ConvertProgBar").Value);
            }
        }

        [Fact]
        public void DoubleClickOpensTheResultWithTheDesktopOpener()
        {
            // 代替 xdg-open：记下要打开的文件
            string bin = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string opened = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            // The script writes its first argument, plus the newline that echo adds, to the opened
            // file.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending bin with the Unix path separator makes this script the first xdg-open
            // found; the finally block restores PATH so later tests see the original.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (ConvertScript form = Open(MakeScriptDir("a.txt")))
                {
                    Assert.Equal(0, Click(form, "StartConvert"));
                    ListBox results = Find<ListBox>(form, "ResultScript");
                    results.SelectedIndex = 0;
                    // ListBox has no public way to raise DoubleClick, so the protected
                    // OnDoubleClick is invoked by reflection with the first result selected.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(results, new object[] { EventArgs.Empty });
                    WaitFor(() => File.Exists(opened) && File.ReadAllText(opened) == results.Items[0] + "\n");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}

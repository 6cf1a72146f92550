/*
 * Turns text test scripts into a line-based command format for an Android device and moves the
 * results onto the device over adb. The constructor and the browse button fill the input list.
 * StartConvert_Click reads each listed .txt file line by line, maps the statements it recognizes
 * through the Get* helpers, and writes one output file per input into a shared PhoneScript folder.
 * That folder's path is kept in TranferDir, so Download_Click does nothing until a conversion run
 * has set it. The other handlers push the APK, stop and relaunch the test app, or open a converted
 * file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using ConvertScript.Properties;

namespace ConvertScript
{
    public partial class ConvertScript : Form
    {
        /// <summary>
        /// Output folder of the last conversion run. It stays null until StartConvert_Click has run
        /// once, and Download_Click returns early while it is null or the folder is gone.
        /// </summary>
        private string TranferDir = null;
        
        public ConvertScript(string path) 				// 构造函数
        {
            InitializeComponent();

            // Every file directly inside path is listed as a candidate, with no extension check
            // and no search of subfolders; the .txt filter is applied later, during conversion.
            string[] ScriptFile = Directory.GetFiles(path);
            foreach (string Script in ScriptFile)
            {
                NeedConvertScript.Items.Add(Script);
            }
        }

        private void ConvertScript_Load(object sender, EventArgs e)
        {
            // MultiExtended lets the user pick several entries with Shift and Ctrl, which
            // DelScript_Click relies on to remove them in one click.
            NeedConvertScript.SelectionMode = SelectionMode.MultiExtended;
            NeedConvertScript.HorizontalScrollbar = true;    //横向拉动条，也注意拉动框控件较小的情况下
            ResultScript.HorizontalScrollbar = true;
        }

        private void InputScript_Click(object sender, EventArgs e)
        {
            OpenFileDialog ScriptOpen = new OpenFileDialog();
            // Several scripts can be added at once. Entries are appended as they are, so the same
            // path can appear twice and is then converted twice.
            ScriptOpen.Multiselect = true;
            if (ScriptOpen.ShowDialog() == DialogResult.OK)
            {
                foreach (string Script in ScriptOpen.FileNames)
                {
                    NeedConvertScript.Items.Add(Script);
                }
            }

            return;
        }

        private void DelScript_Click(object sender, EventArgs e)
        {
            // The count is captured before the loop because SelectedItems shrinks with each
            // removal.
            int num = NeedConvertScript.SelectedItems.Count;
            for (int i = 0; i < num;i++ )
            {
                // Index num-1-i is always the last entry that is still selected: with three
                // selected, the loop removes selected index 2, then 1, then 0.
                NeedConvertScript.Items.Remove(NeedConvertScript.SelectedItems[num - 1 - i]);   // 从后往前删除，Mono 删除后不移动选中序号
            }
        }

        private void StartConvert_Click(object sender, EventArgs e)
        {
            // An empty list returns before the button is disabled, so no folder is created and no
            // files are deleted.
            if (NeedConvertScript.Items.Count == 0)
            {
                return;
            }
            // The button stays disabled for the whole run, which executes on the UI thread, and is
            // enabled again after the last file.
            StartConvert.Enabled = false;
            int num = NeedConvertScript.Items.Count;
            ConvertProgBar.Value = 0;
            ConvertProgBar.Minimum = 0;
            // Maximum equals the number of listed entries, and each entry, whether skipped or
            // converted, calls PerformStep once, so the bar ends full.
            ConvertProgBar.Maximum = num;
            ConvertProgBar.Step = 1;

            // 为了获取当前应用的APK程序路径及结果输出路径
            string testpath = NeedConvertScript.Items[0].ToString();
            // The output root comes from the first listed path only: its last two parts (the file
            // name and its folder) are dropped and PhoneScript is appended. For
            // C:\work\scripts\a.txt the parts are C:, work, scripts and a.txt, the loop keeps only
            // work, and the result is C:\work\PhoneScript.
            string[] sourcepath = testpath.Split(Path.DirectorySeparatorChar);
            string path = sourcepath[0];
            for (int i = 1; i < sourcepath.Length - 2;i++ )
            {
                path = path + Path.DirectorySeparatorChar + sourcepath[i];
            }
            path = path + Path.DirectorySeparatorChar + "PhoneScript";
            // Stored so that Download_Click pushes exactly this folder.
            TranferDir = path;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // 为了清除原来路径下脚本
            string[] tmp = Directory.GetFiles(path);
            // Every file already in the folder is deleted, so the folder holds only this run's
            // outputs and later pushes carry nothing left over from earlier runs.
            foreach (string filer in tmp)
            {
                File.Delete(filer);
            }

            for (int k = 0; k < num;k++ )
            {
                // Each file starts with conversion off, and nothing is written until a marker line
                // turns it on.
                bool convertstart = false;

            // 获取原路径及结果输出路径
                string OrigPath = NeedConvertScript.Items[k].ToString();
                string[] sourcepath1 = OrigPath.Split(Path.DirectorySeparatorChar);
                // The extension is the text after the last dot of the file name and must be
                // exactly lower-case txt; a.TXT and a name without a dot are both rejected with a
                // message.
                string[] extentpath = sourcepath1[sourcepath1.Length - 1].Split('.');
                if (extentpath.Length < 2 || !extentpath[extentpath.Length - 1].Equals("txt"))
                {
                    MessageBox.Show("非TXT脚本，不执行转换");
                    ConvertProgBar.PerformStep();
                    continue;
                }
                // A missing file is reported and skipped, but it still advances the progress bar.
                if (!File.Exists(OrigPath))
                {
                    MessageBox.Show("该脚本文件不存在，不执行转换");
                    ConvertProgBar.PerformStep();
                    continue;
                }
                // The output keeps the input's file name inside the shared folder. Two inputs with
                // the same name from different folders therefore write the same output file, and
                // the later one replaces the earlier.
                string FPath = path + Path.DirectorySeparatorChar + sourcepath1[sourcepath1.Length - 1];

                // The false argument opens the file for overwrite rather than append, and the
                // output is written in the system default encoding.
                StreamWriter ResultFile = new StreamWriter(FPath, false, System.Text.Encoding.Default);
                StreamReader OrigFile = new StreamReader(OrigPath);
                // The first line is checked for the on/off markers here because the loop below
                // checks only the lines it reads at the end of each pass.
                string OrigStr = OrigFile.ReadLine();
                if (OrigStr != null)
                {
                    if (OrigStr.StartsWith("Console.WriteLine(\"|||"))
                    {
                        convertstart = true;
                    }
                    else if (OrigStr.StartsWith("tq.pause(Interval)"))
                    {
                        convertstart = false;
                    }
                }

                // Holds the coordinates of the last MoveTo, so that StylusUp, which does not parse
                // its own arguments, releases where the drag ended. Both slots stay null until a
                // MoveTo is seen, and null concatenates as empty text.
                string[] mPt = new string[2]; 			// 为了纪录上一点按压位置
                // Each pass converts the current line if conversion is on, then reads the next
                // line. A line that matches no branch is dropped. Order matters: the Tapstr,
                // Tap_AndroidStr, Tap_text and Tap_ocr tests must come before the plain Tap test,
                // which would otherwise catch them.
                while (OrigStr != null)
                {
        // 转换语句开始
                    if (convertstart)
                    {
                        if(OrigStr.StartsWith("press_keys"))
                        {
                            int KeyValue;
                            int tmpkey;
                            KeyValue = GetKeyValue(OrigStr);
                            // A line containing End leaves the loop for this file, so no later
                            // lines are converted; both streams are still closed after the loop.
                            if( OrigStr.Contains("End") ) break;
                            // A value above 1000 marks an upper-case letter. The 1000 is
                            // subtracted and a press and release of 59, the value GetKeyValue
                            // gives for Shift, is written first. For press_keys(<B>), the value
                            // 1030 becomes 30, giving key/0/59, key/1/59, key/0/30 and key/1/30.
                            if (KeyValue > 1000)
                            {
                                KeyValue = KeyValue - 1000;
                                tmpkey = 59;
                                string tmpDown = "key/0/" + tmpkey.ToString();
                                string tmpUp = "key/1/" + tmpkey.ToString();
                                ResultFile.WriteLine(tmpDown);
                                ResultFile.WriteLine(tmpUp);
                            }
                            // Each key becomes a press (action 0) and a release (action 1),
                            // followed by a blank line.
                            string KeyDown = "key/0/" + KeyValue.ToString();
                            string KeyUp = "key/1/" + KeyValue.ToString();
                            ResultFile.WriteLine(KeyDown);
                            ResultFile.WriteLine(KeyUp);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("Tapstr") || OrigStr.StartsWith("Tap_AndroidStr") || OrigStr.StartsWith("Tap_text"))
                        {
                            // The quoted text is wrapped again as TapStr, so Tap_text("OK")
                            // becomes TapStr("OK").
                            string TapStr = GetClickStr(OrigStr);
                            TapStr = "TapStr(\"" + TapStr + "\")";
                            ResultFile.WriteLine(TapStr);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("Tap_ocr"))
                        {
                            // Tap_ocr 语句不转换
                        }
                        else if(OrigStr.StartsWith("Tap"))
                        {
                            // Tap(120,300); gives pointer/10/10/0/120/300/-1 and then
                            // pointer/10/10/1/120/300/-1, a down and an up at the same point.
                            string[] CoordXY = GetLocation(OrigStr);
                            string TapDown = "pointer/10/10/" + "0/" + CoordXY[0] + "/" + CoordXY[1] + "/" + "-1";
                            string TapUp = "pointer/10/10/" + "1/" + CoordXY[0] + "/" + CoordXY[1] + "/" + "-1";
                            ResultFile.WriteLine(TapDown);
                            ResultFile.WriteLine(TapUp);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("navigateto"))
                        {
                            // Everything from the first comma on is cut and a closing parenthesis
                            // added, so navigateto("x", 5) becomes navigateto("x").
                            int Id = OrigStr.IndexOf(',');
                            string NavStr = OrigStr.Substring(0, Id);
                            NavStr += ")";
                            ResultFile.WriteLine(NavStr);
                            ResultFile.WriteLine();                            
                        }
                        else if(OrigStr.StartsWith("navigate_to"))
                        {
                            // GetNavStr maps the quoted app name to a navigateto line. A name with
                            // no case there gives null, and WriteLine(null) writes only a line
                            // break.
                            string NavStr = GetNavStr(OrigStr);
                            ResultFile.WriteLine(NavStr);
                            ResultFile.WriteLine();                           
                        }
                        else if(OrigStr.StartsWith("Sleep"))
                        {
                            // Sleep copies the text between the parentheses unchanged, while pause
                            // below multiplies its value by 1000. Sleep(500) becomes sleep/500 and
                            // pause(3) becomes sleep/3000.
                            string SleepStr = "sleep/" + GetSleepSeconds(OrigStr);
                            ResultFile.WriteLine(SleepStr);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("pause"))
                        {
                            // The pause argument must be a whole number for int.Parse to accept
                            // it.
                            int tmpSleep = int.Parse(GetSleepSeconds(OrigStr)) * 1000;
                            string SleepStr = "sleep/" + tmpSleep.ToString();
                            ResultFile.WriteLine(SleepStr);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("enter_text") || OrigStr.StartsWith("enter_number"))
                        {
                            // The quoted text is typed one character at a time by looking each
                            // character up as <c>. enter_text("Ab1") writes Shift plus 29 for A,
                            // 30 for b and 8 for 1, each as a press and release pair followed by a
                            // blank line. A character with no case in GetKeyValue, such as a
                            // space, comes out as -1.
                            string EnterStr = GetClickStr(OrigStr);
                            for (int i = 0; i < EnterStr.Length; i++)
                            {
                                int KeyValue = GetKeyValue("<" + EnterStr[i].ToString() + ">");
                                if (KeyValue > 1000)
                                {
                                    KeyValue = KeyValue - 1000;
                                    int tmpkey = 59;
                                    string tmpDown = "key/0/" + tmpkey.ToString();
                                    string tmpUp = "key/1/" + tmpkey.ToString();
                                    ResultFile.WriteLine(tmpDown);
                                    ResultFile.WriteLine(tmpUp);
                                }
                                string KeyDown = "key/0/" + KeyValue.ToString();
                                string KeyUp = "key/1/" + KeyValue.ToString();
                                ResultFile.WriteLine(KeyDown);
                                ResultFile.WriteLine(KeyUp);
                                ResultFile.WriteLine();
                            }
                        }
                        else if(OrigStr.StartsWith("LOG_RESULT"))
                        {
                            // The name is changed to AddLog and the last character is dropped, so
                            // LOG_RESULT("done"); becomes AddLog("done") without its semicolon. No
                            // blank line follows.
                            string PrintStr = OrigStr.Replace("LOG_RESULT", "AddLog");
                            PrintStr = PrintStr.Substring(0, PrintStr.Length - 1);
                            ResultFile.WriteLine(PrintStr);
                        }
                        else if(OrigStr.StartsWith("StylusDown"))
                        {
                            // StylusDown writes only a press (action 0) at its own coordinates;
                            // the matching release comes from a later StylusUp.
                            string[] CoordXY = GetLocation(OrigStr);
                            string StylusDown = "pointer/10/10/" + "0/" + CoordXY[0] + "/" + CoordXY[1] + "/" + "-1";
                            ResultFile.WriteLine(StylusDown);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("StylusUp"))
                        {
                            // The release is placed at the last MoveTo position stored in mPt, not
                            // at StylusUp's own coordinates.
                            string StylusUp = "pointer/10/10/" + "1/" + mPt[0] + "/" + mPt[1] + "/" + "-1";
                            ResultFile.WriteLine(StylusUp);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.Contains("MoveTo"))
                        {
                            // This branch is reached only when none of the StartsWith tests above
                            // matched. The line is split on semicolons, and the first and last
                            // pieces are skipped. For a;MoveTo(3,4);Sleep(50);MoveTo(5,6); the
                            // pieces handled are MoveTo(3,4), Sleep(50) and MoveTo(5,6), and the
                            // empty piece after the final semicolon is dropped.
                            string[] MoveStr = OrigStr.Split(';');
                            for (int i = 1; i < MoveStr.Length - 1;i++ )
                            {
                                if (MoveStr[i].StartsWith("Sleep"))
                                {
                                    string SleepStr = "sleep/" + GetSleepSeconds(MoveStr[i]);
                                    ResultFile.WriteLine(SleepStr);
                                    ResultFile.WriteLine();
                                }
                                else if (MoveStr[i].Contains("MoveTo"))
                                {
                                    string[] CoordXY = GetLocation(MoveStr[i]);
                                    // Each move writes action 2 at the new point and records that
                                    // point in mPt for the next StylusUp.
                                    string MoveTo = "pointer/10/10/" + "2/" + CoordXY[0] + "/" + CoordXY[1] + "/" + "-1";
                                    ResultFile.WriteLine(MoveTo);
                                    ResultFile.WriteLine();
                                    mPt[0] = CoordXY[0];
                                    mPt[1] = CoordXY[1];
                                }
                            }
                        }
                        else if(OrigStr.StartsWith("if"))
                        {
                            // Only the wait call's first argument is kept: the line is cut at its
                            // first comma and two closing parentheses are added, so
                            // if(wait_for_androidtext("OK", 10)) becomes if(fetchstr("OK")). Any
                            // other if line is copied unchanged.
                            if (OrigStr.Contains("fetchstr") || OrigStr.Contains("wait_for_androidtext"))
                            {
                                int Id = OrigStr.IndexOf(',');
                                string WaitStr = OrigStr.Substring(0, Id) + "))";
                                if (OrigStr.Contains("wait_for_androidtext"))
                                {
                                    WaitStr = WaitStr.Replace("wait_for_androidtext", "fetchstr");
                                }
                                ResultFile.WriteLine(WaitStr);                               
                            }
                            else
                            {
                                ResultFile.WriteLine(OrigStr);
                            }
                        }
                        else if (OrigStr.StartsWith("{") || OrigStr.StartsWith("for") || OrigStr.StartsWith("int"))
                        {
                            // Opening braces, for loops and int declarations pass through
                            // unchanged with no blank line, while a closing brace below is
                            // followed by one.
                            ResultFile.WriteLine(OrigStr);
                        }
                        else if(OrigStr.StartsWith("}"))
                        {
                            ResultFile.WriteLine(OrigStr);
                            ResultFile.WriteLine();
                        }
                        else if(OrigStr.StartsWith("continue"))
                        {
                            // The last character is removed, so continue; becomes continue.
                            ResultFile.WriteLine(OrigStr.Substring(0,OrigStr.Length - 1));
                        }
                        else if (OrigStr.StartsWith("save_screen"))
                        {
                            // The quoted file name is prefixed with capture1/ and every bmp in it
                            // becomes jpg, so save_screen("s1.bmp") writes capture1/s1.jpg.
                            string SaveStr = GetClickStr(OrigStr);
                            SaveStr = "capture1/" + SaveStr;
                            SaveStr = SaveStr.Replace("bmp", "jpg");
                            ResultFile.WriteLine(SaveStr);
                        }
                    }
        // 转换语句结束

                    OrigStr = OrigFile.ReadLine();

                    // The markers are tested on the newly read line before the next pass. The line
                    // that turns conversion on is therefore passed to the branches itself, and the
                    // line that turns it off is not.
                    if (OrigStr != null)
                    {
                        if (OrigStr.StartsWith("Console.WriteLine(\"|||"))
                        {
                            convertstart = true;
                        }
                        else if (OrigStr.StartsWith("tq.pause(Interval)"))
                        {
                            convertstart = false;
                        }
                    }
                    
                }
                // Both streams are closed before the output path is listed, so the file is
                // complete when it is opened by double-click or pushed.
                OrigFile.Close();
                ResultFile.Close();
                ResultScript.Items.Add(FPath);
                ConvertProgBar.PerformStep();
            }
            StartConvert.Enabled = true;
        }

        /// <summary>
        /// Maps a quoted app name from a navigate_to line to a navigateto line that launches a
        /// fixed component with am start -n. Matching is exact and case-sensitive, and unknown
        /// names return null.
        /// </summary>
        private string GetNavStr(string OrigStr)
        {
            string ClickStr = GetClickStr(OrigStr);
            string NavStr = null;

            switch (ClickStr)
            {
                case "MMS":
                    NavStr = "navigateto(\"am start -n com.android.mms/.ui.ConversationList\")";
                    break;

                case "Browser":
                    NavStr = "navigateto(\"am start -n com.android.browser/.BrowserActivity\")";
                    break;
                case "Camera":
                    NavStr = "navigateto(\"am start -n com.android.camera/.Camera\")";
                    break;
                case "Music":
                    NavStr = "navigateto(\"am start -n com.android.music/.MusicBrowserActivity\")";
                    break;
                case "Filer":
                    NavStr = "navigateto(\"am start -n tortavia.com.cn.filer/.FilerActivity\")";
                    break;
                case "Alarm":
                    NavStr = "navigateto(\"am start -n tortavia.com.cn.alarmclock/.AlarmClock\")";
                    break;
                case "Setting":
                    NavStr = "navigateto(\"am start -n com.android.settings/.Settings\")";
                    break;
                case "StopWatch":
                    NavStr = "navigateto(\"am start -n com.tortavia.stopwatch/.StopWatchActivity\")";
                    break;
                case "TaskManager":
                    NavStr = "navigateto(\"am start -n tortavia.com.cn.taskmanager/.MyTabActivity\")";
                    break;
                case "Call":
                    NavStr = "navigateto(\"am start -n com.tortavia.smartdialer/.DialerApp\")";
                    break;
                case "Calculator":
                    NavStr = "navigateto(\"am start -n com.android.calculator2/.Calculator\")";
                    break;
                case "Contacts":
                    NavStr = "navigateto(\"am start -n com.android.contacts/.DialtactsContactsEntryActivity\")";
                    break;
                default:
                    NavStr = null;
                    break;
            }
            return NavStr;

        }

        private void ResultScript_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens when no item is selected. On other platforms the output path itself
            // is passed to Process.Start as the program to run.
            if (ResultScript.SelectedItem == null)
            {
                return;
            }
            Process DebugScript = new Process();
            DebugScript.StartInfo.FileName = ResultScript.SelectedItem.ToString();                        
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                DebugScript.StartInfo.FileName = "xdg-open";        // Mono 打不开文档，由 xdg-open 以默认程序打开
                DebugScript.StartInfo.Arguments = "\"" + ResultScript.SelectedItem.ToString() + "\"";
            }
            DebugScript.Start();
        }

        /// <summary>
        /// Returns the text between the first and second double quotes, so Tap_text("OK", 1) gives
        /// OK. The line must contain at least two quotes.
        /// </summary>
        private string GetClickStr(string OrigStr)
        {
            int id1 = OrigStr.IndexOf('\"');
            int id2 = OrigStr.IndexOf('\"', id1 + 1);

            string ClickStr = OrigStr.Substring(id1 + 1, id2 - 1 - id1);
            return ClickStr;
        }

        /// <summary>
        /// Returns the text between the first ( and the first ) without trimming it, so Sleep(500);
        /// gives 500.
        /// </summary>
        private string GetSleepSeconds(string OrigStr)
        {
            // 得到待转换字符串
            int id1 = OrigStr.IndexOf('(');
            int id2 = OrigStr.IndexOf(')');
            string Seconds = OrigStr.Substring(id1 + 1, id2 - 1 - id1);
            return Seconds;
        }

        /// <summary>
        /// Looks up the name between the first &lt; and the first &gt;, and a name with no case
        /// keeps -1. Digits map to their value plus 7 ("3" gives 10). Lower-case letters count up
        /// from 29 ("c" gives 31). Upper-case letters use the same numbers plus 1000 ("C" gives
        /// 1031), so callers can tell them apart and add Shift. Some names share a value, such as
        /// RightMost and Back, or Sym and Menu.
        /// </summary>
        private int GetKeyValue(string OrigStr)
        {
            int KeyValue = -1;
            int id1 = OrigStr.IndexOf('<') + 1;
            int id2 = OrigStr.IndexOf('>');
            string TestStr = OrigStr.Substring(id1, id2 - id1);

            switch (TestStr)
            {
                case "LeftMost":
                    KeyValue = 1;
                    break;
                case "RightMost":
                case "Back":
                    KeyValue = 4;
                    break;
                case "UpArrow":
                    KeyValue = 19;
                    break;
                case "DownArrow":
                    KeyValue = 20;
                    break;
                case "LeftArrow":
                    KeyValue = 21;
                    break;
                case "RightArrow":
                    KeyValue = 22;
                    break;
                case "Ok":
                    KeyValue = 66;
                    break;
                case "Send":
                    KeyValue = 5;
                    break;
                case "Home":
                    KeyValue = 3;
                    break;
                case "Sym":
                case "Menu":
                    KeyValue = 82;
                    break;
                case "Enter":
                    KeyValue = 23;
                    break;
                case "Clear":
                    KeyValue = 67;
                    break;
                case "Shift":
                    KeyValue = 59;
                    break;
                case "Stop":
                case "Colon":
                    KeyValue = 56;
                    break;
                case "SideUp":
                    KeyValue = 83;
                    break;
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    KeyValue = int.Parse(TestStr) + 7;
                    break;
                case "a":
                case "b":
                case "c":
                case "d":
                case "e":
                case "f":
                case "g":
                case "h":
                case "i":
                case "j":
                case "k":
                case "l":
                case "m":
                case "n":
                case "o":
                case "p":
                case "q":
                case "r":
                case "s":
                case "t":
                case "u":
                case "v":
                case "w":
                case "x":
                case "y":
                case "z":
                    KeyValue = TestStr[0] - 'a' + 29;				//a:29
                    break;
                case "A":
                case "B":
                case "C":
                case "D":
                case "E":
                case "F":
                case "G":
                case "H":
                case "I":
                case "J":
                case "K":
                case "L":
                case "M":
                case "N":
                case "O":
                case "P":
                case "Q":
                case "R":
                case "S":
                case "T":
                case "U":
                case "V":
                case "W":
                case "X":
                case "Y":
                case "Z":
                    KeyValue = TestStr[0] - 'A' + 29 + 1000;				//A:1029
                    break;
                case ":":
                    KeyValue = 74;
                    break;
                case "/":
                    KeyValue = 76;
                    break;
                case ".":
                    KeyValue = 56;
                    break;
                case "@":
                    KeyValue = 77;
                    break;
            }
            return KeyValue;
        }

        /// <summary>
        /// Splits "(x,y)" at the first (, the first comma and the first ). Both parts are returned
        /// as strings exactly as written, spaces included, so Tap(120, 300) gives "120" and " 300".
        /// </summary>
        private string[] GetLocation(string OrigStr)
        {
            string[] Location = new string[2];
            int id1 = OrigStr.IndexOf('(') + 1;
            int id2 = OrigStr.IndexOf(',') + 1;
            int id3 = OrigStr.IndexOf(')');
            Location[0] = OrigStr.Substring(id1, id2 - 1 - id1);
            Location[1] = OrigStr.Substring(id2, id3 - id2);
            return Location;
        }

        private void Download_Click(object sender, EventArgs e)
        {
            // 文件下载
            if (TranferDir == null || !Directory.Exists(TranferDir))
            {
                return;
            }
            Download.Enabled = false;
            string [] tmpFile = Directory.GetFiles(TranferDir);

            // The batch file is rebuilt from scratch on each click, inside the adb folder next to
            // the executable.
            string tmpFilePath = Path.Combine(Application.StartupPath, "Utility", "adb", "Tranfer.bat");
            if (File.Exists(tmpFilePath))
            {
                File.Delete(tmpFilePath);
            }
            StreamWriter tmpFile1 = new StreamWriter(tmpFilePath);

            // 使用Tranfer.bat批处理，防止批量传输路径名被拆散
            for (int i = 0; i < tmpFile.Length; i++)
            {
                string[] tmpFileName = tmpFile[i].Split(Path.DirectorySeparatorChar);
                // Each file goes to /sdcard/TestcaseFolder/ under its own name.
                string testscriptpath = "/sdcard/TestcaseFolder/" + tmpFileName[tmpFileName.Length - 1];
                // Each line reads like "<startup>\Utility\adb\adb.exe" push
                // "C:\work\PhoneScript\a.txt" "/sdcard/TestcaseFolder/a.txt".
                string CommandLine = "\"" + Path.Combine(Application.StartupPath, "Utility", "adb", "adb.exe") + "\" push \"" + tmpFile[i] + "\" \"" + testscriptpath + "\"";
                tmpFile1.WriteLine(CommandLine);
            }

            // The writer is closed before the batch starts, so every push line is on disk when the
            // batch runs.
            tmpFile1.Close();

            Process ProTs = new Process();
            ProTs.StartInfo.FileName = tmpFilePath;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                ProTs.StartInfo.FileName = "sh";            // Linux 下批处理由 sh 执行
                ProTs.StartInfo.Arguments = "\"" + tmpFilePath + "\"";
            }
            ProTs.StartInfo.WorkingDirectory = Path.Combine(Application.StartupPath, "Utility", "adb");
            ProTs.StartInfo.UseShellExecute = false;
            ProTs.StartInfo.RedirectStandardOutput = true;
            ProTs.StartInfo.CreateNoWindow = false;
            ProTs.Start();
            // Start returns at once and Close only releases the handle. The push keeps running
            // after the button is enabled again, and its result is not checked.
            ProTs.Close();

            Download.Enabled = true;
        }
        
        private void StopScript_Click(object sender, EventArgs e)
        {
            Process ProTs = new Process();
            // Lists the device's processes with adb shell ps and reads the output line by line
            // until a line names the test app's package.
            ProTs.StartInfo.FileName = Path.Combine(Application.StartupPath, "Utility", "adb", "adb.exe");
            ProTs.StartInfo.Arguments = "shell ps";
            ProTs.StartInfo.WorkingDirectory = Path.Combine(Application.StartupPath, "Utility", "adb");
            ProTs.StartInfo.UseShellExecute = false;
            ProTs.StartInfo.RedirectStandardOutput = true;
            ProTs.StartInfo.CreateNoWindow = true;
            ProTs.Start();
            string str = ProTs.StandardOutput.ReadLine();
                        
            while ((str != null) && (!str.Contains("com.tortavia.EasyTest")))
            {
                str = ProTs.StandardOutput.ReadLine();
            }
            // If no line matches, the app is not running, and nothing is killed or relaunched.
            if (str == null)
            {
                ProTs.Close();
                return;
            }

            bool TestEnd = false;
            int Cnt = 0;
            // The matched ps line is split on runs of spaces. A column is stored only when a space
            // follows it, so the last column is never stored. Only the second column, the process
            // ID in ps output, is used below: for "u0_a12   1234  60 ...", TmpStr[1] is 1234.
            string[] TmpStr = new string[9];
            string TmpStr1= ""; 

            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != ' ' && TestEnd == false)
                {
                    TmpStr1 = str[i].ToString();
                    TestEnd = true;
                }
                else if (str[i] != ' ' && TestEnd == true)
                {
                    TmpStr1 = TmpStr1 + str[i].ToString();
                }
                else if (str[i] == ' ' && TestEnd == true)
                {
                    TmpStr[Cnt] = TmpStr1;
                    TmpStr1 = "";
                    Cnt = Cnt + 1;
                    TestEnd = false;
                }
            }

            Process KillPorc = new Process();
            KillPorc.StartInfo.FileName = Path.Combine(Application.StartupPath, "Utility", "adb", "adb.exe");
            // The process ID read from the ps line is passed to kill on the device.
            KillPorc.StartInfo.Arguments = string.Format("shell kill {0}", TmpStr[1]);
            KillPorc.StartInfo.WorkingDirectory = Path.Combine(Application.StartupPath, "Utility", "adb");
            KillPorc.StartInfo.UseShellExecute = false;
            KillPorc.StartInfo.RedirectStandardOutput = true;
            KillPorc.StartInfo.CreateNoWindow = true;
            KillPorc.Start();
            KillPorc.WaitForExit();                         // 先结束进程，再重新启动

            Process RestartTest = new Process();
            RestartTest.StartInfo.FileName = Path.Combine(Application.StartupPath, "Utility", "adb", "adb.exe");
            // After the kill has finished, the app's main activity is launched again.
            RestartTest.StartInfo.Arguments = "shell am start -n com.tortavia.EasyTest/.EasyTestMainActivity";
            RestartTest.StartInfo.WorkingDirectory = Path.Combine(Application.StartupPath, "Utility", "adb");
            RestartTest.StartInfo.UseShellExecute = false;
            RestartTest.StartInfo.RedirectStandardOutput = true;
            RestartTest.StartInfo.CreateNoWindow = true;
            RestartTest.Start();

            // Only the process handles are released; the relaunch call is not waited for.
            ProTs.Close();
            KillPorc.Close();
            RestartTest.Close();
        }

        private void DownloadAPK_Click(object sender, EventArgs e)
        {
            // 文件下载
            Process ProTs = new Process();
            ProTs.StartInfo.FileName = Path.Combine(Application.StartupPath, "Utility", "adb", "adb.exe");
            // The APK must sit next to the executable. It is pushed to the root of the device's
            // sdcard, and the push is not waited for.
            string filename = Path.Combine(Application.StartupPath, "EasyTestProject.apk");
            ProTs.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\"", "push", filename, "//sdcard/EasyTestProject.apk");
            ProTs.StartInfo.WorkingDirectory = Path.Combine(Application.StartupPath, "Utility", "adb");
            ProTs.StartInfo.UseShellExecute = false;
            ProTs.StartInfo.RedirectStandardOutput = true;
            ProTs.StartInfo.CreateNoWindow = true;
            ProTs.Start();
            ProTs.Close();
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show opens the form without blocking, so the main window stays usable while it is
            // open.
            Form2 AboutForm = new Form2();
            AboutForm.Show();
        }

    }
}

/*
 * Builds temporary script folders, opens the ConvertScript form and drives it by control name, and
 * tests its listing, deletion and about menu. Click and WaitFor let tests get past modal message
 * boxes and past processes that the program starts without waiting. The other test classes import
 * these methods statically.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// WinForms 在 Mono 下不宜多线程同时绘制
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConvertScript.Tests
{
    public class FormTests
    {
        // 建立脚本目录 APP/Script，返回该目录
        internal static string MakeScriptDir(params string[] names)
        {
            // The random parent plays the APP role, so each call gets its own sibling PhoneScript
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Script");
            Directory.CreateDirectory(dir);
            foreach (string name in names)
            {
                File.WriteAllText(Path.Combine(dir, name), "");
            }
            return dir;
        }

        internal static ConvertScript Open(string dir)
        {
            ConvertScript form = new ConvertScript(dir);
            form.Show();
            return form;
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // The search is recursive and takes the first match; a missing name throws rather than
            // returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        // 点击按钮，关闭其间弹出的消息框，返回消息框个数
        internal static int Click(ConvertScript form, string name)
        {
            int messages = 0;
            using (Timer closer = new Timer { Interval = 100 })
            {
                // PerformClick blocks while a modal message box runs its own message loop, and
                // that loop still fires this timer, which closes and counts every other open form.
                closer.Tick += (s, e) =>
                {
                    // ToArray copies the forms first, because closing one changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        messages++;
                        box.Close();
                    }
                };
                closer.Start();
                Find<Button>(form, name).PerformClick();
            }
            return messages;
        }

        // 程序不等待它启动的进程：限时轮询结果
        internal static void WaitFor(Func<bool> done)
        {
            // It tries up to 100 times at 100 ms each, about ten seconds, and then the assertion
            // checks once more.
            for (int i = 0; i < 100 && !done(); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.True(done());
        }

        [Fact]
        public void StartListsFolderFiles()
        {
            string dir = MakeScriptDir("a.txt", "b.txt");
            using (ConvertScript form = Open(dir))
            {
                ListBox list = Find<ListBox>(form, "NeedConvertScript");
                Assert.Equal(new[] { "a.txt", "b.txt" }, list.Items.Cast<string>().Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("脚本转换", form.Text);
            }
        }

        [Fact]
        public void DeleteRemovesSelectedFiles()
        {
            string dir = MakeScriptDir("a.txt", "b.txt", "c.txt");
            using (ConvertScript form = Open(dir))
            {
                ListBox list = Find<ListBox>(form, "NeedConvertScript");
                // The kept item is read by index because listing order is not assumed; selecting 0
                // and 2 together relies on the list allowing multiple selection.
                string kept = list.Items[1].ToString();
                list.SetSelected(0, true);
                list.SetSelected(2, true);
                Find<Button>(form, "DelScript").PerformClick();
                Assert.Equal(new[] { kept }, list.Items.Cast<string>());
            }
        }

        [Fact]
        public void AboutOpensForm2()
        {
            using (ConvertScript form = Open(MakeScriptDir()))
            {
                MenuStrip menu = Find<MenuStrip>(form, "menuStrip1");
                menu.Items["关于ToolStripMenuItem"].PerformClick();
                // Single finds the window right after PerformClick returns, so the about form is
                // shown modelessly.
                Form about = Application.OpenForms.OfType<Form2>().Single();
                Assert.Equal("关于", about.Text);
                // The form is closed here so it does not linger, because in later tests Click
                // would count it as a message box.
                about.Close();
            }
        }
    }
}

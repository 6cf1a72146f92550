/*
 * Starts the Windows Forms message loop on a ConvertScript form opened on the first command-line
 * argument, or else on the current directory.
 */
using System;
using System.Windows.Forms;

namespace ConvertScript
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)                 // 程序入口，参数为待转换脚本所在目录
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string path = args.Length > 0 ? args[0] : Environment.CurrentDirectory;
            Application.Run(new ConvertScript(path));
        }
    }
}

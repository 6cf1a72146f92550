/*
 * Defines the about window, whose controls are built by InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace ConvertScript
{
    public partial class Form2 : Form                   // 关于窗口
    {
        public Form2()
        {
            InitializeComponent();
        }
    }
}

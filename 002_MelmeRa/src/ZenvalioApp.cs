/*
 * Entry point: stores the command-line arguments in the static Args, then builds the App, loads
 * its XAML and runs it on an STA thread, which WPF requires.
 */
using System;

namespace MelmeRa
{
    public class ZenvalioApp
    {
        /// <summary>
        /// 用于启动参数传递
        /// </summary>
        public static string[] Args = new string[] { };

        [STAThread]
        public static void Main(string[] args)
        {
            Args = args;
            var app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}

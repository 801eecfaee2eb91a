/*
 * Runs a hidden, borderless form whose only visible part is a system-tray icon. The constructor
 * lays out the form, hides it and sets the working directory, then creates the tray icon.
 * Double-clicking the icon and the open menu item both call KitFunction.StartControlCentre. The
 * exit item removes the icon and closes the form, which ends Application.Run in Program.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using Newtonsoft.Json.Linq;

// Обозначение пространства имён проекта
namespace AutoBootAgent
{
    // Основной класс программы управления: ControlCentreAgent
    public class ControlCentreAgent : Form
    {
        private NotifyIcon notifyIcon;
        private int LanguageType;
        private System.ComponentModel.IContainer components;

        public ControlCentreAgent()
        {
            InitializeComponent();
            InitializeApp();
            // The tray icon is created last. Its icon path is built from BaseDirectory rather than
            // from the current directory.
            InitialTray();
        }

        // Функция инициализации программы
        private void InitializeApp()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            Visible = false;
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
            // Moves the working directory to the entry executable's folder, so relative paths
            // resolve there no matter which folder the process was started from.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            LanguageType = 2;
        }

        // Скрытие формы при загрузке
        private void ControlCentreAgent_Load(object sender, EventArgs e)
        {
            // Load fires when Application.Run first shows the form. Hiding it here leaves only the
            // tray icon visible.
            Hide();
        }

        // Функция создания иконки в панели задач
        public void InitialTray()
        {
            notifyIcon = new NotifyIcon();
            notifyIcon.Text = "Smart Control Center";
            notifyIcon.Visible = true;
            // Logo.ico must exist under AppResources next to the executable. If it is missing, the
            // Icon constructor throws and the form is never created.
            notifyIcon.Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "AppResources\\Logo.ico");
            notifyIcon.MouseDoubleClick += new MouseEventHandler(this.OnNotifyIconDoubleClick);

            //添加菜单项
            MenuItem exit = new MenuItem("Выход");
            exit.Click += new EventHandler(this.exit_Click);
            MenuItem openItem = new MenuItem("Открыть Control Center");
            openItem.Click += new EventHandler(this.OpenControlPanel);
            MenuItem[] menuItems = new MenuItem[] { openItem, exit };
            // The menu lists items in array order, so the open item appears above the exit item.
            notifyIcon.ContextMenu = new ContextMenu(menuItems);
        }

        // Запуск программы по двойному щелчку по иконке
        private void OnNotifyIconDoubleClick(object sender, EventArgs e)
        {
            KitFunction.StartControlCentre();
        }

        // Функция выхода из программы
        private void exit_Click(object sender, EventArgs e)
        {
            // Hiding the icon before disposing it takes it out of the tray at once.
            notifyIcon.Visible = false;
            notifyIcon?.Dispose();
            // Closing the main form ends Application.Run in Program.Main, and Main then releases
            // the mutex.
            Close();
        }

        // Функция для открытия программы
        private void OpenControlPanel(object sender, EventArgs e)
        {
            KitFunction.StartControlCentre();
        }

        // Функция освобождения ресурсов
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Функция инициализации и выполнения компонентов формы
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(13F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(249, 40);
            Font = new Font("Microsoft YaHei UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Margin = new Padding(4, 5, 4, 5);
            Name = "ControlCentreAgent";
            Text = "智能控制中心";
            Load += new EventHandler(ControlCentreAgent_Load);
            ResumeLayout(false);
        }
    }
}

/*
 * Main borderless window. It hosts four pages, each wrapped in its own Frame, and swaps them into
 * FunctionPage. Four selection flags on MainFrameworkModel, the DataContext, mark the active
 * catalog button. The close button only hides the window to the tray. Only the tray Exit item
 * stops the background work, stops the driver service, removes the tray icon and closes the
 * window. The background work (WorkMain) is created and started when the window raises Loaded, not
 * in the constructor.
 */
using MelmeRa.CCMajorDuty;
using MelmeRa.CCModel;
using MelmeRa.CCView;
using NBCommonToolKit;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MelmeRa
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Each frame and page is created once in the constructor and reused, so a page keeps its
        /// state when the user switches away and back.
        /// </summary>
        private Frame FPHwMonitor;
        private Frame FPModeSwitch;
        private Frame FPLEDSetting;
        private Frame FPkeypartControl;
        private Page_PCBasic_Setting PageBasicSetting;
        public WorkMain MainJob;
        public MainFrameworkModel MainDataModel;
        private System.Windows.Forms.NotifyIcon notifyIcon;

        public MainWindow()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.CanMinimize;
            FPHwMonitor = new Frame() { Content = new Page_Hardware_Monitor() };
            FPModeSwitch = new Frame() { Content = new Page_ThermalMode_Switch() };
            PageBasicSetting = new Page_PCBasic_Setting();
            FPLEDSetting = new Frame() { Content = PageBasicSetting };
            FPkeypartControl = new Frame() { Content = new Page_Keypart_Control() };
            MainDataModel = new MainFrameworkModel();
            // Set before PageSwitch_HwMonitor so the selection flags it writes reach the bound
            // buttons.
            this.DataContext = MainDataModel;
            InitialTray();
            PageSwitch_HwMonitor();
            // MainJob stays null until this handler runs.
            this.Loaded += OnWindowLoaded;
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // PrepareEnvironment is called before MainDuty starts the work.
            MainJob = new WorkMain();
            MainJob.PrepareEnvironment();
            MainJob.MainDuty();
        }

        private void PageSwitch_HwMonitor()
        {
            // Exactly one flag is true, and it matches the frame being shown. Adding a page means
            // updating all four switch methods.
            MainDataModel.IsMainCatalogBtn1Selected = true;
            MainDataModel.IsMainCatalogBtn2Selected = false;
            MainDataModel.IsMainCatalogBtn3Selected = false;
            MainDataModel.IsMainCatalogBtn4Selected = false;
            FunctionPage.Content = FPHwMonitor;
        }

        private void PageSwitch_ModeSwitch()
        {
            MainDataModel.IsMainCatalogBtn1Selected = false;
            MainDataModel.IsMainCatalogBtn2Selected = true;
            MainDataModel.IsMainCatalogBtn3Selected = false;
            MainDataModel.IsMainCatalogBtn4Selected = false;
            FunctionPage.Content = FPModeSwitch;
        }

        private void PageSwitch_LEDSetting()
        {
            MainDataModel.IsMainCatalogBtn1Selected = false;
            MainDataModel.IsMainCatalogBtn2Selected = false;
            MainDataModel.IsMainCatalogBtn3Selected = true;
            MainDataModel.IsMainCatalogBtn4Selected = false;
            FunctionPage.Content = FPLEDSetting;
        }

        private void PageSwitch_KeypartControl()
        {
            MainDataModel.IsMainCatalogBtn1Selected = false;
            MainDataModel.IsMainCatalogBtn2Selected = false;
            MainDataModel.IsMainCatalogBtn3Selected = false;
            MainDataModel.IsMainCatalogBtn4Selected = true;
            FunctionPage.Content = FPkeypartControl;
        }

        private void CatalogHwInfo_Click(object sender, RoutedEventArgs e)
        {
            PageSwitch_HwMonitor();
        }

        private void CatalogModeSwitch_Click(object sender, RoutedEventArgs e)
        {
            PageSwitch_ModeSwitch();
        }

        private void CatalogLEDSetting_Click(object sender, RoutedEventArgs e)
        {
            PageSwitch_LEDSetting();
        }

        private void CatalogSystemSetting_Click(object sender, RoutedEventArgs e)
        {
            PageSwitch_KeypartControl();
        }

        private void MainWindowMin_Click(object sender, RoutedEventArgs e)
        {
            WindowMinEvent();
        }

        private void MainWindowClose_Click(object sender, RoutedEventArgs e)
        {
            // Hides to the tray instead of closing, so the process and the background work keep
            // running.
            WindowMinToTrayEvent();
        }

        private void WindowMinEvent()
        {
            WindowState = WindowState.Minimized;
        }

        private void WindowMinToTrayEvent()
        {
            Hide();
            // Asks for the balloon to stay for 5000 ms.
            notifyIcon.ShowBalloonTip(5000);
        }

        /// <summary>
        /// The only path that ends the work: it stops MainJob, stops the driver service, hides and
        /// disposes the tray icon, then closes the window.
        /// </summary>
        private void WindowCloseEvent()
        {
            MainJob.StopDuty();
            new BuildBOEKernelService().DriverServiceStop();
            // Hiding the icon before Dispose removes it from the notification area.
            notifyIcon.Visible = false;
            notifyIcon?.Dispose();
            Close();
        }

        private void ShowWindowEvent()
        {
            Show();
            // Restores the window if it was minimized, and Activate brings it to the front.
            WindowState = WindowState.Normal;
            Activate();
        }

        public void InitialTray()
        {
            notifyIcon = new System.Windows.Forms.NotifyIcon();
            notifyIcon.Text = "Smart Control Center";
            notifyIcon.BalloonTipTitle = "Smart Control Center";
            // The tray texts are fixed Russian strings and do not follow LanguageSelected.
            notifyIcon.BalloonTipText = "Свернуть окно";
            notifyIcon.Visible = true;
            // The icon is read from AppResources\Logo.ico under the base directory. If the file is
            // missing, the Icon constructor throws and the window is not built.
            notifyIcon.Icon = new System.Drawing.Icon(AppDomain.CurrentDomain.BaseDirectory + "AppResources\\Logo.ico");
            notifyIcon.MouseDoubleClick += OnNotifyIconDoubleClick;
            System.Windows.Forms.MenuItem exitItem = new System.Windows.Forms.MenuItem("Выход");
            exitItem.Click += exit_Click;
            System.Windows.Forms.MenuItem openItem = new System.Windows.Forms.MenuItem("Открыть Control Center");
            openItem.Click += OpenControlPanel;
            // The array order sets the menu order, so Open appears above Exit.
            System.Windows.Forms.MenuItem[] menuItems = new System.Windows.Forms.MenuItem[] { openItem, exitItem };
            notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(menuItems);
        }

        private void exit_Click(object sender, EventArgs e)
        {
            // Tray Exit is the only caller of WindowCloseEvent.
            WindowCloseEvent();
        }

        private void OpenControlPanel(object sender, EventArgs e)
        {
            ShowWindowEvent();
        }

        private void OnNotifyIconDoubleClick(object sender, EventArgs e)
        {
            ShowWindowEvent();
        }
    }
}

/*
 * Holds the main window's catalog flags and raises PropertyChanged for each, so bindings on this
 * instance refresh when a flag is set. Unlike the page models beside it, the flags are instance
 * state; only LanguageSelected is static, and it raises no notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelmeRa.CCModel
{
    /// <summary>
    /// MainWindow's DataContext. The four catalog flags drive the highlight of the catalog buttons.
    /// </summary>
    public class MainFrameworkModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 0 Chinese, 1 English, 2 Russian.
        /// </summary>
        public static int LanguageSelected { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's property name, so each setter below
        /// notifies under its own name without passing a string.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Setters notify even when the value is unchanged, so setting a flag to its current value
        /// still refreshes bindings.
        /// </summary>
        private bool _IsMainCatalogBtn1Selected;
        public bool IsMainCatalogBtn1Selected { get => _IsMainCatalogBtn1Selected; set { _IsMainCatalogBtn1Selected = value; OnPropertyChanged(); } }

        private bool _IsMainCatalogBtn2Selected;
        public bool IsMainCatalogBtn2Selected { get => _IsMainCatalogBtn2Selected; set { _IsMainCatalogBtn2Selected = value; OnPropertyChanged(); } }

        private bool _IsMainCatalogBtn3Selected;
        public bool IsMainCatalogBtn3Selected { get => _IsMainCatalogBtn3Selected; set { _IsMainCatalogBtn3Selected = value; OnPropertyChanged(); } }

        private bool _IsMainCatalogBtn4Selected;
        public bool IsMainCatalogBtn4Selected { get => _IsMainCatalogBtn4Selected; set { _IsMainCatalogBtn4Selected = value; OnPropertyChanged(); } }
    }
}

using System.Windows.Controls.Primitives;

namespace MelmeRa.CCAssistant
{
    /// <summary>
    /// On/off switch of the pages. A click toggles IsChecked before Click is raised, so a two-way
    /// bound model flag already holds the new state when the Click handler reads it.
    /// </summary>
    public class Switcher : ToggleButton
    {
    }
}

/*
 * Numbers seven RGB lighting targets: four keyboard entries, the logo, and the left and right
 * ambient lights.
 */
namespace MelmeRa.CCView
{
    public enum RGBSelectTag
    {
        RGB_KB_A1 = 0,
        RGB_KB_A2 = 1,
        RGB_KB_A3 = 2,
        RGB_KB_A4 = 3,
        RGB_LOGO = 4,
        RGB_AMBIENT_LEFT = 5,
        RGB_AMBIENT_RIGHT = 6
    }
}

/*
 * Enumerations that name keyboard lighting settings: effect kind, speed, colour mode, direction
 * and stream thickness. Each is int-backed, and its members are numbered from zero in declaration
 * order.
 */
namespace MelmeRa.CCViewModel
{
    #region  键盘灯光相关

    /// <summary>
    /// 灯光效果类型
    /// </summary>
    public enum LED_EFFECT_PARAMETERS
    {
        Off = 0x00,
        /// <summary>
        /// Members after Off take consecutive values, so Static is 1 and Rainbow is 9; inserting or
        /// reordering members renumbers everything after them.
        /// </summary>
        Static,
        Flash,
        Breath,
        Wave,
        Meteor,
        Random,
        Neon,
        ColorCycle,
        Rainbow
    }

    /// <summary>
    /// 灯光速度
    /// </summary>
    public enum LEDSpeed
    {
        Slow,
        RelativeSlow,
        Medium,
        RelativeFast,
        Fast
    }

    /// <summary>
    /// 单双彩显示对应值
    /// </summary>
    public enum LEDColorStyle
    {
        IndependentControl,
        SyncToLED0,
        Colorful,
        Random
    }

    /// <summary>
    /// 灯光方向
    /// </summary>
    public enum LEDDirection
    {
        Normal,
        Reverse
    }

    /// <summary>
    /// 流光粗细
    /// </summary>
    public enum LEDThickness
    {
        Low,
        RelativeLow,
        Medium,
        RelativeHigh,
        High
    }

    #endregion
}

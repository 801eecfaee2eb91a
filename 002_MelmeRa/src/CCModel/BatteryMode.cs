/*
 * Names the two battery modes, with Normal as 0 and Health as 1.
 */
using System.Runtime.CompilerServices;

namespace MelmeRa.CCModel
{
    public enum BatteryMode
    {
        Normal = 0,
        Health = 1
    }
}

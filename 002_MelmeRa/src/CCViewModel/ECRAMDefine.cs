namespace MelmeRa.CCViewModel
{
    /// <summary>
    /// EC内存地址
    /// </summary>
    public enum ECRAMADDRESS : ulong
    {
        ///EC内存操作标志地址
        ECRAMWriteFlag = 0xfe0b0b00,

        ///散热模式状态地址                                         0无效 1静音模式 2性能模式 7磨损保护    4自定义模式 
        ThermalMode_R = 0xfe0b04f8,
        ///散热模式设置地址                                         0无效 1静音模式 2性能模式 7磨损保护    4自定义模式 
        ThermalMode_W = 0xfe0b0b01,

        ///风扇1速度 高字节
        Fan1Speed_R_H = 0xfe0b0298,
        ///风扇1速度 低字节
        Fan1Speed_R_L = 0xfe0b0299,

        ///风扇2速度 高字节
        Fan2Speed_R_H = 0xfe0b02f8,
        ///风扇2速度 低字节
        Fan2Speed_R_L = 0xfe0b02f9,

        ///风扇全速状态地址
        FanFullSpeed_R = 0xfe0b045a,
        ///风扇全速设置地址
        FanFullSpeed_W = 0xfe0b0b02,

        ///背光控制状态地址                                          0关闭 1开启 
        LEDControl_R = 0xfe0b06d0,
        ///背光控制设置地址                                          0关闭 1开启 
        LEDControl_W = 0xfe0b0b03,

        ///功能热键扫描码地址                                        0~2 FN+[F3 F4 F6 F7]
        OSDScanCode_R = 0xfe0b0b0e,
        ///功能热键扫描码地址                                        0~2 FN+[F3 F4 F6 F7]
        OSDScanCode_W = 0xfe0b0b0f,

        ///Win键锁定状态地址                                         0关闭 1开启 
        WinKeyDisable_R = 0xfe0b045b,
        ///Win键锁定设置地址                                         0关闭 1开启 
        WinKeyDisable_W = 0xfe0b0b05,

        ///FN键锁定状态地址                                          0关闭 1开启 
        FnLock_R = 0xfe0b0459,
        ///FN键锁定设置地址                                          0关闭 1开启 
        FnLock_W = 0xfe0b0b04,

        ///电池模式状态地址                                          0设计模式 1均衡模式 2完整模式 
        BatteryMode_R = 0xfe0b0b07,
        ///电池模式设置地址                                          0设计模式 1均衡模式 2完整模式 
        BatteryMode_W = 0xfe0b0b06,

        ///cpu温度寄存器                                            [摄氏度]
        CPUTemperature_R = 0xfe0b0201,


        ///可编程键盘背光灯控制                                    0-7代表键盘背光用户编程模式     255代表键盘背光内置预设模式
        RGBKeyboardTag_R = 0xfe0b0b10,


        ///多彩LOGO WMI传入颜色R
        LOGOLEDColorRed_RW = 0xfe0b0b11,
        ///多彩LOGO WMI传入颜色G
        LOGOLEDColorGreen_RW = 0xfe0b0b12,
        ///多彩LOGO WMI传入颜色B
        LOGOLEDColorBlue_RW = 0xfe0b0b13,


        ///左侧LED RGB 颜色R                                         [0-255]可编程
        AmbientLeftLED_R_RW = 0xfe0b0b17,
        ///左侧LED RGB 颜色G                                         [0-255]可编程
        AmbientLeftLED_G_RW = 0xfe0b0b18,
        ///左侧LED RGB 颜色B                                         [0-255]可编程
        AmbientLeftLED_B_RW = 0xfe0b0b19,
        ///右侧LED RGB 颜色R                                         [0-255]可编程
        AmbientRightLED_R_RW = 0xfe0b0b14,
        ///右侧LED RGB 颜色G                                         [0-255]可编程
        AmbientRightLED_G_RW = 0xfe0b0b15,
        ///右侧LED RGB 颜色B                                         [0-255]可编程
        AmbientRightLED_B_RW = 0xfe0b0b16,

        ///LED效果设置 参见 LED_EFFECT_PARAMETERS 结构定义
        AmbientLEDEffect_RW = 0xfe0b0b1a,


        ///键盘灯光状态地址                                          0关闭 1开启 
        KeyboardLightControl_R = 0xfe0b0b1b,
        ///键盘灯光设置地址                                          0关闭 1开启 
        KeyboardLightControl_W = 0xfe0b0b1c,


        //键盘灯光颜色更新标志
        ReInitializeRGBMCU_RW = 0xfe0b0b1d
	}


    /// <summary>
    /// EC内存位数据
    /// </summary>
    public enum ECRAMFLAG : byte
    {
        ///空白标志位
        None = 0x00,

        ///散热模式配置
        ThermalMode = 0x01,

        ///风扇全速标志
        FanFullSpeed = 0x02,

        ///键盘背光标志
        LEDControl = 0x03,

        ///功能热键组合键
        FnHotKey = 0x04,

        ///WIN键禁用标志
        WinKeyDisable = 0x05,

        ///电池模式标志
        BatteryMode = 0x06,

        ///是否更新OSD对应扫描码
        OSDScanCode = 0x07,

        ///是否更新LOGO灯的RGB
        LOGOLEDColor = 0x08,

        ///是否更新氛围灯颜色
        AmbientLEDColor = 0x09,

        ///氛围灯光效
        AmbientLEDEffect = 0x0A,

        ///键盘灯光
        KeyboardLight = 0x0B,

        ///键盘灯光效
        KeyboardLEDEffect = 0x0C,

        ///键盘灯光颜色
        KeyboardLEDColor = 0x0D,
    }

    /// <summary>
    /// Keyboard lighting uses its own address block. Read and write locations differ, so a value
    /// read back comes from the _R address and not from the one just written.
    /// </summary>
    public enum KeyboardLEDControlECAddress : ulong
    {
        //键盘控制地址
        EffectMode_R = 0xfe0b0b31,
        /// <summary>
        /// The write address sits one byte below the read address, the reverse of the order the
        /// member names suggest.
        /// </summary>
        EffectMode_W = 0xfe0b0b30,

        /// <summary>
        /// Each colour slot is three consecutive bytes in red, green, blue order. Slot n starts at
        /// 0xfe0b0b32 + 3*(n-1), so A3 green is 0x32 + 6 + 1 = 0xfe0b0b39.
        /// </summary>
        ColorA1_Red_RW = 0xfe0b0b32,
        ColorA1_Green_RW = 0xfe0b0b33,
        ColorA1_Blue_RW = 0xfe0b0b34,

        /// <summary>
        /// A2 follows A1 directly. Do not insert or reorder members, because each address is used
        /// as a raw EC location.
        /// </summary>
        ColorA2_Red_RW = 0xfe0b0b35,
        ColorA2_Green_RW = 0xfe0b0b36,
        ColorA2_Blue_RW = 0xfe0b0b37,

        /// <summary>
        /// A3 covers 0xfe0b0b38 to 0xfe0b0b3a.
        /// </summary>
        ColorA3_Red_RW = 0xfe0b0b38,
        ColorA3_Green_RW = 0xfe0b0b39,
        ColorA3_Blue_RW = 0xfe0b0b3a,

        /// <summary>
        /// A4 is the last slot and ends at 0xfe0b0b3d. No higher address is defined here.
        /// </summary>
        ColorA4_Red_RW = 0xfe0b0b3b,
        ColorA4_Green_RW = 0xfe0b0b3c,
        ColorA4_Blue_RW = 0xfe0b0b3d,
    }

}

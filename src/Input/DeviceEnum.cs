/*
 * Input device kinds, the two joystick axes plus None, and numbered joystick buttons.
 */
namespace SharedEngine.Input
{
    public enum InputDeviceType
    {
        Keyboard = 0,
        Mouse,
        ScreenTouch,
        Joystick,
        Gyro
    }

    public enum JoyStickAxis
    {
        Horizontal = 0,
        Vertical,
        None
    }

    public enum JoyStickCode
    {
        /// <summary>
        /// Codes run one by one from 330 to 349, so button n has the code 330 + n.
        /// </summary>
        Button0 = 330,
        Button1 = 331,
        Button2 = 332,
        Button3 = 333,
        Button4 = 334,
        Button5 = 335,
        Button6 = 336,
        Button7 = 337,
        Button8 = 338,
        Button9 = 339,
        Button10 = 340,
        Button11 = 341,
        Button12 = 342,
        Button13 = 343,
        Button14 = 344,
        Button15 = 345,
        Button16 = 346,
        Button17 = 347,
        Button18 = 348,
        Button19 = 349
    }
}

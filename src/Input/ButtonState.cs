/*
 * Input button states, numbered from Up = 0 through None = 4.
 */
namespace SharedEngine.Input
{
    public enum ButtonState 
    {
        Up = 0,
        Down,
        Pressed,
        Moved,
        None
    }
}

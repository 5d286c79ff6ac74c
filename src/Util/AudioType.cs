/*
 * Two audio categories: Sound = 0 and Music = 1.
 */
namespace SharedEngine.Util
{
    public enum AudioType
    {
        Sound = 0,
        Music
    }
}

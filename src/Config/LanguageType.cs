/*
 * Language choices; StringTable picks the matching column, or English for any unlisted value.
 */
namespace SharedEngine.Config
{
    public enum LanguageType
    {
        Korean = 0,
        Japanese,
        Chinese,
        English
    };
}

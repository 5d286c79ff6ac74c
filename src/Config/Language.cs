namespace SharedEngine.Config
{
    /// <summary>
    /// The language that StringTable reads; Korean until set.
    /// </summary>
    public class Language
    {
        public static LanguageType Type { get; set; }
    }
}

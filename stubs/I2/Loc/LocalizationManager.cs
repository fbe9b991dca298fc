// Replacement for the localisation asset's LocalizationManager: keeps the language that was set,
// "English" until then. No translations are loaded.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }
}

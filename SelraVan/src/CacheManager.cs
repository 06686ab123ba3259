/*
 * Shared warning and error flags and message text, set just before the updater opens its message
 * dialog.
 */
namespace SelraVan
{
    internal class CacheManager
    {
        internal static bool Warning_Flag = false;
        internal static bool Error_Flag = false;
        internal static string Error_Text = string.Empty;
        internal static string Error_Title = string.Empty;
    }
}

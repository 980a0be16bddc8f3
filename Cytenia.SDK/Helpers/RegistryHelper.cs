using Microsoft.Win32;

namespace Cytenia.SDK.Helpers
{
    /// <summary>
    /// Values of the SDK under HKEY_CURRENT_USER\Software\Cytenia
    /// </summary>
    internal static class RegistryHelper
    {
        private const string KeyPath = @"Software\Cytenia";

        internal static object? GetRegistryKeyValue(string name)
        {
            // OpenSubKey opens the key read-only and returns null when it does not exist, so a
            // missing key or value yields null instead of throwing.
            using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key?.GetValue(name);
            }
        }

        internal static void SaveRegistryKeyValue(string name, object value)
        {
            // CreateSubKey creates the key if it is missing and opens it writable, so the first
            // save also works.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(name, value);
            }
        }
    }
}

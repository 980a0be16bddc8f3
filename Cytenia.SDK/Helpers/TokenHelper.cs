using System.Security.Cryptography;
using System.Text;

namespace Cytenia.SDK.Helpers
{
    internal static class TokenHelper
    {
        /// <summary>
        /// Protects the token for the current user with the SDK's entropy and saves it as the
        /// registry value "Token".
        /// </summary>
        internal static void StoreToken(string token)
        {
            byte[] protectedToken = ProtectedData.Protect(Encoding.UTF8.GetBytes(token), Security.Entropy, DataProtectionScope.CurrentUser);
            RegistryHelper.SaveRegistryKeyValue("Token", protectedToken);
        }
    }
}

using Cytenia.SDK.Helpers;
using System.Security.Cryptography;

namespace Cytenia.SDK
{
    /// <summary>
    /// Additional entropy that protects the stored token, kept in the registry value "Entropy"
    /// </summary>
    internal static class Security
    {
        internal static byte[] Entropy { get; private set; } = null!;

        /// <summary>
        /// Loads the entropy from the registry, or makes and saves it when there is none.
        /// </summary>
        internal static void InitializeEntropy()
        {
            byte[]? entropy = (byte[]?)RegistryHelper.GetRegistryKeyValue("Entropy");

            if (entropy == null)
            {
                entropy = new byte[16];
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(entropy);
                }
                RegistryHelper.SaveRegistryKeyValue("Entropy", entropy);
            }

            Entropy = entropy;
        }
    }
}

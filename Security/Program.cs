using Cytenia.SDK;

namespace Security
{
    internal static class Program
    {
        /// <summary>
        /// Signs in to the workspace address given on the command line, or from the generic
        /// address when none is given.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Authentication.Login(args.Length > 0 ? args[0] : "https://app.cytenia.com");
        }
    }
}

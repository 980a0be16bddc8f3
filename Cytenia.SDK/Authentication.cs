namespace Cytenia.SDK
{
    /// <summary>
    /// Entry to the sign-in
    /// </summary>
    public static class Authentication
    {
        /// <summary>
        /// Shows the sign-in dialog for the site address and returns when it closes.
        /// </summary>
        public static void Login(string siteUrl)
        {
            using (LoginForm loginForm = new LoginForm(siteUrl))
            {
                loginForm.ShowDialog();
            }
        }
    }
}

namespace Cytenia.SDK
{
    /// <summary>
    /// An error of the SDK whose message is shown to the user
    /// </summary>
    public class CyteniaException : Exception
    {
        public CyteniaException(string message) : base(message)
        {
        }
    }
}

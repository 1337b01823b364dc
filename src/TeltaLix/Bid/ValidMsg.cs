namespace TeltaLix.Bid
{
    /// <summary>
    /// Whether a keyword may be bid on, and why not.
    /// </summary>
    public class ValidMsg
    {
        public bool Valid = false;

        public string Msg = null;
    }
}

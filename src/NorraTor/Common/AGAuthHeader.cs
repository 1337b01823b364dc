namespace NorraTor.Common
{
    /// <summary>
    /// The logged-in AG user: user name, password (kept only when IsSavedPassword), the product
    /// and the token the vendor's services take.
    /// </summary>
    public class AGAuthHeader
    {
        public string UserID { get; set; }
        public string PassWord { get; set; }
        public bool IsSavedPassword { get; set; }
        public int ProductID { get; set; }
        public string Token { get; set; }
    }
}

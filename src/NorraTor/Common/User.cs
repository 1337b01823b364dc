using NorraTor.Entity;

namespace NorraTor.Common
{
    /// <summary>
    /// A user who has logged in on this computer (UserInfo table) and his SEM settings.
    /// </summary>
    public class User
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsSavedPassword { get; set; }
        public SEMSettings SEMSettings { get; set; }
    }
}

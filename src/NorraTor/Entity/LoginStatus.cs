using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The user web service's answer to a login: its status and message, the user and customer,
    /// and the role licences with their trial end dates. It starts as FAIL, so only an answer that
    /// says OK lets a login through.
    /// </summary>
    public class LoginStatus
    {
        public StatusCode StatusCode { get; set; } = StatusCode.FAIL;
        public string ErrMsg { get; set; }
        public int UserId { get; set; }
        public int Cid { get; set; }
        public int RoleId { get; set; }
        public string CustomerName { get; set; }
        public CusRoleLicense[] CusRoleLicensList { get; set; }
        public List<CusRoleLicense> SmbLicensList { get; set; }
    }
}

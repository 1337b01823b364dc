namespace NorraTor.Entity
{
    /// <summary>
    /// A customer's licence for one role (product), by Cid.
    /// </summary>
    public class CusRoleLicense
    {
        public int Cid { get; set; }
        public int RoleId { get; set; }
        public LicenseInfo LicenseInfo { get; set; }
    }
}

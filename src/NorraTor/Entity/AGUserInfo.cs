/*
 * Plain data holder for a user record. Every property is a settable auto-property with no checks,
 * so the text fields accept any string, null included.
 */
using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// An AG user as the user services hand it over.
    /// </summary>
    public class AGUserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Telephone { get; set; }
        public string Contact { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public DateTime LastLogin { get; set; }
        public DateTime Createtime { get; set; }
        public DateTime Updatetime { get; set; }
        public string Modifier { get; set; }
    }
}

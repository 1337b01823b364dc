using System.Collections.Generic;

namespace NorraTor.Common
{
    public class UserCollection : List<User>
    {
        /// <summary>
        /// The user of that name, or null.
        /// </summary>
        public User this[string userName]
        {
            get { return Find(u => u.UserName == userName); }
        }
    }
}

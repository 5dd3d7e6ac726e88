/*
 * Result of looking up a system user: whether the user exists, its ID, names, level and account
 * use, and its password and passwordless-authentication state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BISystemUserExistResult : BusinessResult
    {

        public bool SystemUserExist { get; set; }
        public string UserId { get; set; }
        public SystemUserLevel AppUserLevel { get; set; }
        public AccountUse AccountUse { get; set; }
        public bool PasswordlessAuthenticated { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public bool ValidPassword { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAreaUserCondition : BusinessEntityBase
    {
        public ApplicationCertifyType? AppCertify { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel? AppUserLevel { get; set; }
        public bool AppUserRequired { get; set; }
        public bool AreaAdminOnly { get; set; }
        public int? Id { get; set; }
        public IEnumerable<int> IdList { get; set; }
        public bool IgnoreBuiltinUsers { get; set; }
        public AreaUserStatus? Status { get; set; }
        public string UserId { get; set; }

        /// <summary>データ領域ごとの利用者キャッシュから探すとき true。</summary>
        public bool ByCache { get; set; }
        public string AccountUseRequired { get; set; }
        public string IgnoreIntegrationUsers { get; set; }
    }
}

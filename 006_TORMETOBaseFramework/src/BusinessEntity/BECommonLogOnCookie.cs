using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnCookie : BusinessEntityBase
    {
        public string AppId { get; set; }
        public string CertCookie { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ExpiryTime { get; set; }
        public Guid LogOnId { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public string WebAppClient { get; set; }
        public string WebAppName { get; set; }
        public string WebAppUri { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIDataAreaVersionResult : BusinessResult
    {
        public string BusinessValue { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string InnerResult { get; set; }
        public string MaxDataVersion { get; set; }
        public string MinDataVersion { get; set; }
        public string SetErrorInfo { get; set; }
        public short Status { get; set; }
        public string Target { get; set; }
    }
}

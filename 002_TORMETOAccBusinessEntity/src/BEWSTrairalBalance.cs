using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 精算表用試算票
    /// </summary>
    internal class BEWSTrairalBalance : BETrialBalance
    {

        /// <summary>
        /// DrCr区分
        /// </summary>
        public DrCrMode DrCrMode { get; set; }

    }
}

namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;
    using System.Collections.Generic;

    /// <summary>日計表クラスです。
    /// </summary>
    [Serializable]
    public class BIDailyAccountResult : BusinessResult
    {
        /// <summary>仕訳件数.
        /// </summary>
        [ToStringParameter]
        public int JournalCount { get; set; }
        
        /// <summary>日計表</summary>
        public List<BEDailyAccount> Target { get { return m_Target; } }

        /// <summary>日計表.
        /// </summary>
        private List<BEDailyAccount> m_Target = new List<BEDailyAccount>();
    }
}

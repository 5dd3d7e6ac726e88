using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 領域ユーザーと、そのユーザーがいる（または、いるべき）データ領域です。
    /// </summary>
    [Serializable]
    public class BECommonAreaUserWithDataArea : BECommonAreaUser
    {
        /// <summary>データ領域の名前。</summary>
        public string DataArea { get; set; }
    }
}

using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票に印字する自社名（社名）を読む条件です。
    /// </summary>
    [Serializable]
    public class BESyameiCondition : BusinessEntityBase
    {
        /// <summary>自社名を使う帳票</summary>
        public enum SyameiType
        {
            /// <summary>領収書</summary>
            Ryosyusyo = 0,
        }

        /// <summary>自社名を使う帳票</summary>
        public SyameiType Type { get; set; }
    }
}

using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 自由書式（RAY）を読む条件です。
    /// </summary>
    [Serializable]
    public class BERAYCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>書式番号の順</summary>
            KeyCode = 0,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>降順なら true</summary>
        public bool OrderByDirection { get; set; }

        /// <summary>書式の種類</summary>
        public short ray_flid { get; set; }

        /// <summary>書式の種類の比べ方（Equal なら等しいものだけ）</summary>
        public WhereQueryOperator ray_flidOperator { get; set; }
    }
}

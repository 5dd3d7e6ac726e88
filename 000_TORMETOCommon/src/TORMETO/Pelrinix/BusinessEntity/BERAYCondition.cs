using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 自由様式を探す条件です。
    /// </summary>
    [Serializable]
    public class BERAYCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>フォーマットの種類・番号の順</summary>
            Ray_Flid = 0,
            /// <summary>番号の順</summary>
            Ray_Id = 1,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>降順なら true</summary>
        public bool OrderByDirection { get; set; }

        /// <summary>フォーマットの種類</summary>
        public short ray_flid { get; set; }

        /// <summary>フォーマットの種類の比べ方（None は指定なし）</summary>
        public WhereQueryOperator ray_flidOperator { get; set; } = WhereQueryOperator.None;
    }
}

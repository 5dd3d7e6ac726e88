using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 登録された様式（BERAY）を探す条件です。
    /// </summary>
    [Serializable]
    public class BERAYCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderByType
        {
            /// <summary>様式のコード順</summary>
            ray_cod = 0,
            /// <summary>区分・番号順</summary>
            Ray_Flid = 1,
            // S3800 の名前（別名・別の版の値）
            /// <summary>区分・番号順</summary>
            Ray_fid = Ray_Flid,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>逆順なら true</summary>
        public bool OrderByDirection { get; set; }

        /// <summary>区分</summary>
        public short ray_flid { get; set; }

        /// <summary>区分の比べ方（None なら全区分）</summary>
        public WhereQueryOperator ray_flidOperator { get; set; } = WhereQueryOperator.None;
    }
}

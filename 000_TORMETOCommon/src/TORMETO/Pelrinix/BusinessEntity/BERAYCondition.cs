using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 登録された様式（BERAY）を探す条件です。
    /// 自由様式を探す条件です。
    /// </summary>
    [Serializable]
    public partial class BERAYCondition : BusinessEntityBase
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
            // H4600 の名前（別名・別の版の値）
            /// <summary>様式のコード（番号）の順</summary>
            KeyCode = ray_cod,
        }

        /// <summary>並び順</summary>
        public OrderByType OrderBy { get; set; }

        /// <summary>逆順なら true</summary>
        public bool OrderByDirection { get; set; }

        /// <summary>区分</summary>
        public short ray_flid { get; set; }

        /// <summary>区分の比べ方（None なら全区分）</summary>
        /// <summary>降順なら true</summary>

        /// <summary>フォーマットの種類</summary>

        /// <summary>フォーマットの種類の比べ方（None は指定なし）</summary>
        public WhereQueryOperator ray_flidOperator { get; set; } = WhereQueryOperator.None;
    }
}

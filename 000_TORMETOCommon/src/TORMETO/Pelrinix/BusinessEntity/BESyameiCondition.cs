using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 社名詳細を読む条件です。
    /// </summary>
    [Serializable]
    public class BESyameiCondition : BusinessEntityBase
    {
        /// <summary>
        /// 社名を印字する帳票の種類です（社名テーブル PelrinixSyamei の SyameiKubun）。
        /// </summary>
        public enum SyameiType
        {
            /// <summary>見積書</summary>
            Mitsumorisyo = 1,
            // H6200 の名前（別名・別の版の値）
            /// <summary>領収書</summary>
            Ryosyusyo = 13200,
            // S3800 の名前（別名・別の版の値）
            /// <summary>注文書（発注）</summary>
            Hachu = 8200,
        }

        /// <summary>読む帳票の種類</summary>
        public SyameiType Type { get; set; }
    }
}

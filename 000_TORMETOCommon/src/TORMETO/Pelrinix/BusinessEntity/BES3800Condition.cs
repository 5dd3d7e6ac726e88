using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 注文書（S3800）の発注伝票を選ぶ条件です。
    /// </summary>
    [Serializable]
    public class BES3800Condition : BEPelrinixConditionBase
    {
        /// <summary>出力区分</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>発注日の開始（空は指定なし）</summary>
        public IntDate HachubiFrom { get; set; }

        /// <summary>発注日の終了（空は指定なし）</summary>
        public IntDate HachubiTo { get; set; }

        /// <summary>注文No の開始（0 は指定なし）</summary>
        public int ChumonNoFrom { get; set; }

        /// <summary>注文No の終了（0 は指定なし）</summary>
        public int ChumonNoTo { get; set; }

        /// <summary>発注先（仕入先）コード（空は全発注先）</summary>
        public string HachusakiCode { get; set; } = string.Empty;
    }
}

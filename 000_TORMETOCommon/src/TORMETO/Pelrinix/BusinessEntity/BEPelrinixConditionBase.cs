using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票の印刷条件の基本クラスです。
    /// </summary>
    [Serializable]
    public abstract partial class BEPelrinixConditionBase : BusinessEntityBase
    {
        /// <summary>システム管理情報（条件を作ったときのもの）</summary>
        public BESysInfo SysInfo { get; set; }

        /// <summary>プログラムキー（メニューのプログラムID）</summary>
        public string ProgramKey { get; set; }

        /// <summary>キー１項目</summary>
        public KomokuID Key1 { get; set; }

        /// <summary>キー２項目</summary>
        public KomokuID Key2 { get; set; }

        /// <summary>キー３項目</summary>
        public KomokuID Key3 { get; set; }

        /// <summary>起動したら条件画面を出さずにこの条件で計算する</summary>
        public bool LoadOnInit { get; set; }

        /// <summary>出力範囲の1段目の項目</summary>
        public KomokuID Hani1 { get; set; }

        /// <summary>出力範囲の2段目の項目</summary>
        public KomokuID Hani2 { get; set; }

        /// <summary>出力範囲の3段目の項目</summary>
        public KomokuID Hani3 { get; set; }

        /// <summary>出力範囲の4段目の項目</summary>
        public KomokuID Hani4 { get; set; }

        /// <summary>出力範囲の5段目の項目</summary>
        public KomokuID Hani5 { get; set; }

        /// <summary>出力範囲の1段目の開始コード</summary>
        public string Hani1From { get; set; }

        /// <summary>出力範囲の2段目の開始コード</summary>
        public string Hani2From { get; set; }

        /// <summary>出力範囲の3段目の開始コード</summary>
        public string Hani3From { get; set; }

        /// <summary>出力範囲の4段目の開始コード</summary>
        public string Hani4From { get; set; }

        /// <summary>出力範囲の5段目の開始コード</summary>
        public string Hani5From { get; set; }

        /// <summary>出力範囲の1段目の終了コード</summary>
        public string Hani1To { get; set; }

        /// <summary>出力範囲の2段目の終了コード</summary>
        public string Hani2To { get; set; }

        /// <summary>出力範囲の3段目の終了コード</summary>
        public string Hani3To { get; set; }

        /// <summary>出力範囲の4段目の終了コード</summary>
        public string Hani4To { get; set; }

        /// <summary>出力範囲の5段目の終了コード</summary>
        public string Hani5To { get; set; }
    }
}

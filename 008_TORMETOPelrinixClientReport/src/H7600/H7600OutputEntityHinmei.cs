using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;


namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 得意先元帳（得意先別）(出力用エンティティ)
    /// </summary>
    /// <remarks>印刷用クラス(部品コードが数値)からの移送により作成</remarks>
    public class H7600OutputEntityHinmei : BEH7600, IPelrinixBookMarkOutputEntity
    {
        #region メンバー変数

        /// <summary>
        /// Created once per instance and readonly; callers fill this list through the getter and
        /// can never replace it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 基礎
        /// </summary>
        /// <param name="target">転記元</param>
        public H7600OutputEntityHinmei(BEH7600 target)
        {
            // Copies the source ledger row's fields into this instance, so the base properties
            // (including Key1Code and its names, read by the bookmark properties) hold the source
            // values from construction on.
            target.CopyTo(this);
            // Starts as an empty list rather than null, so callers can add row names or iterate
            // right after construction.
            PrintableRowNames = new List<string>();
        }
        #endregion

        #region プロパティ

        #region public

        #region 印刷用変数
        /// <summary>
        /// 量含
        /// </summary>
        public string Raikan { get; set; }
        /// <summary>
        /// 伝票ヘッダー
        /// </summary>
        public string DenpyoHeader { get; set; }
        /// <summary>
        /// 得意先コード名1名2が一体化した文字列
        /// </summary>
        public string TokuisakiCode_Mei1_Mei2 { get; set; }
        /// <summary>
        /// 調整額が存在する場合
        /// </summary>
        public string CyoseigakuFla { get; set; }
        #endregion

        /// <summary>
        /// 印刷対象の行名
        /// </summary>
        public List<string> PrintableRowNames { get; set; }


        /// <summary>
        /// 売上
        /// </summary>
        public decimal Uriage { get; set; }

        /// <summary>
        /// 返品
        /// </summary>
        public decimal Henpin { get; set; }

        /// <summary>
        /// 値引
        /// </summary>
        public decimal Nebiki { get; set; }

        /// <summary>
        /// 雑売上
        /// </summary>
        public decimal ZatsuUriage { get; set; }

        /// <summary>
        /// 諸費比
        /// </summary>
        public decimal Syozapi { get; set; }

        /// <summary>
        /// 行タイプ
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// ブックマークコード
        /// </summary>
        public string BookMarkCode { get { return Key1Code; } }

        /// <summary>
        /// ブックマーク名①
        /// </summary>
        public string BookMarkMei1 { get { return Key1Mei1; } }

        /// <summary>
        /// ブックマーク名②
        /// </summary>
        public string BookMarkMei2 { get { return Key1Mei2; } }
        #endregion

        #region internal

        /// <summary>
        /// 'D'/'F'/Nにタイプ分け
        /// </summary>
        internal List<string> AnyRowTypes
        {
            // Returns the same list instance every time, so changes made by one caller are seen by
            // all later readers.
            get { return m_AnyRowTypes; }
        }

        #endregion

        #endregion
    }
}

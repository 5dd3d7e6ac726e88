/*
 * Holds one printed row of the order summary. The constructor fills the new instance from a
 * BES3300 through its CopyTo, and the added properties carry layout state. RowType names the row
 * design to print. AnyRowTypes lists further row types, which the output documents use to check
 * page space and to split a detail record into several rows. The bookmark members expose the key-1
 * code and names for the table of contents.
 */
namespace TORMETO.Pelrinix.Client.Report.S3300
{
    using System;
    using System.Collections.Generic;

    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.BusinessEntity;

    /// <summary>
    /// 発注集計表の印刷対象データを保持するクラスを提供します。
    /// </summary>
    internal class S3300OutputEntity : BES3300, IPelrinixBookMarkOutputEntity
    {
        #region フィールド

        /// <summary>全ての行タイプ</summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// <see cref="S3300OutputEntity"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="target">対象サーバーエンティティ</param>
        public S3300OutputEntity(BES3300 target)
        {
            // The output documents call this constructor with an existing S3300OutputEntity to
            // make per-row copies, then set only RowType on each copy.
            target.CopyTo(this);
        }

        #endregion コンストラクタ

        #region プロパティ

        /// <summary>発注金額</summary>
        public decimal HachuKingaku { get; set; }

        /// <summary>発注残高</summary>
        public decimal HachuZandaka { get; set; }

        /// <summary>
        /// EXCELのKey3コード列に出力する値として、
        /// キー３がシステム科目の場合に限り科目コードではなく科目名が格納されます。
        /// </summary>
        public string Key3CodeMei1 { get; set; }

        /// <summary>
        /// EXCELのKey3名２列に出力する値として、
        /// 取引先指定 かつ キー３が商品マスタの場合に限り、
        /// 商品名２ではなく商品名３が格納されます。
        /// </summary>
        public string Key3Mei2Item { get; set; }

        /// <summary>行タイプ</summary>
        public string RowType { get; set; }

        #endregion プロパティ

        #region IPelrinixBookMarkOutputEntity メンバー

        /// <summary>目次作成キー</summary>
        /// <remarks>目次を作成する場合は、この値を一意のキーで編集してください。</remarks>
        public string BookMarkCode { get { return this.Key1Code; } }

        /// <summary>目次作成名称１</summary>
        /// <remarks>目次を実装する場合は、本プロパティにセットした値が表示されます。</remarks>
        public string BookMarkMei1 { get { return this.Key1Mei1; } }

        /// <summary>目次作成名称２</summary>
        /// <remarks>目次を実装する場合は、本プロパティにセットした値が表示されます。</remarks>
        public string BookMarkMei2 { get { return this.Key1Mei2; } }

        #endregion IPelrinixBookMarkOutputEntity メンバー

        #region プロパティ

        /// <summary>キー２集計ヘッダ</summary>
        public string Key2Title { get; set; }
        /// <summary>キー２集計小見出し</summary>
        public string Key2TotalCaption { get; set; }

        /// <summary>
        /// キー１集計小見出し
        /// </summary>
        public string Key1TotalCaption { get; set; }
        #endregion プロパティ

        #region internalメソッド
        /// <summary>全ての行タイプ</summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                // Returns the same list instance every time and has no setter, so SetRowType
                // clears and refills it in place and callers see those changes.
                return m_AnyRowTypes;
            }
        }
        #endregion
    }
}

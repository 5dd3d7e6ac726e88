/*
 * Row object for the S5500 report, which copies a BES5500 and adds print-only fields.
 * ReportController builds one per server row and fills in Key2Title or a total caption depending
 * on DataKubun. S5500OutputDocument copies entities again to insert extra rows, setting RowType on
 * each copy. The bookmark members expose the first key's code and name.
 */
namespace TORMETO.Pelrinix.Client.Report.S5500
{
    using System;
    using System.Collections.Generic;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity; 
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    /// ----------------------------------------------------------------
    /// <summary>
    ///     買掛金元帳（総括）の印刷に用いる項目を格納するクラスです。
    /// </summary>
    /// <remarks>
    ///     買掛金元帳（総括）の出力結果ひとつを格納するクラスです。
    /// </remarks>
    /// ----------------------------------------------------------------
    public class S5500OutputEntity : BES5500, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        #region 印刷用項目
        /// <summary>
        /// Each instance gets its own list, exposed only through the read-only AnyRowTypes
        /// property, so callers can change its contents but never replace the list.
        /// </summary>
        private readonly List<String> m_AnyRowTypes = new List<String>();

        /// ----------------------------------------------------------------
        /// <summary>
        ///   指定したデータの内容を複写してインスタンスを初期化します。
        /// </summary>
        /// <param name="target">複写元のデータ</param>
        /// ----------------------------------------------------------------
        public S5500OutputEntity(BES5500 target)
        {
            // CopyTo runs first and the list is cleared afterward. A new entity therefore starts
            // with no extra row types, even when target is itself an S5500OutputEntity.
            target.CopyTo(this);
            AnyRowTypes.Clear();
        }

        /// <summary>
        /// 仕入先コードと仕入先名称を出力時に1行2行を指定可能にする
        /// そのため、1行用と2行用で切り替えれるようプロパティを用意
        /// </summary>
        public string ShiharaisakiCodeMei1 { get; set; }
        #endregion

        #region キー(2)／キー(1)行出力
        /// ----------------------------------------------------------------
        /// <summary>
        ///   キー(2)行出力
        /// </summary>
        /// ----------------------------------------------------------------
        public string Key2Title { get; set; }
        #endregion

        #region キー(2)／キー(1)別期間合計行出力
        /// ----------------------------------------------------------------
        /// <summary>
        ///   キー(2)別期間合計行のキャプション
        /// </summary>
        /// ----------------------------------------------------------------
        public string Key2TotalCaption { get; set; }

        /// ----------------------------------------------------------------
        /// <summary>
        ///   キー(1)別期間合計行のキャプション
        /// </summary>
        /// ----------------------------------------------------------------
        public string Key1TotalCaption { get; set; }
        #endregion


        #region IPelrinixBookMarkOutputEntity メンバ
        /// <summary>
        /// 指定キーでのコード取得
        /// </summary>
        public string BookMarkCode
        {
            // Bookmarks use the first key's code, so they follow whatever Key1 the condition
            // selected.
            get { return this.Key1Code; }
        }

        /// <summary>
        /// 指定キーでの名称１取得
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.Key1Mei1; }
        }

        /// <summary>
        /// 指定キーでの名称２取得
        /// </summary>
        /// <remarks>
        /// 支払残高一覧表にはないのでnullを戻します。
        /// </remarks>
        public string BookMarkMei2
        {
            // Always null; only the code and first name are offered as bookmark text.
            get { return null; }
        }
        #endregion

        /// <summary>
        /// Set on the copies that S5500OutputDocument inserts, either to an entry of AnyRowTypes or
        /// to RowBlank. Entities built in ReportController leave it unset.
        /// </summary>
        public string RowType { get; set; }

        internal List<String> AnyRowTypes { get { return m_AnyRowTypes; } }
    }
}

/*
 * Holds one SA200 output row. It copies whatever a BESA200 passes through CopyTo, exposes key 1 as
 * bookmark code and name, and adds captions, third-key name holders, the RowType the layouts use
 * to pick a row and a list of extra row types. The output documents make inserted rows by passing
 * an existing record to the constructor and then setting RowType.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA200
{

    /// <summary>
    /// SA200 商品別在庫一覧表：レポートODのためのOutputEntity
    /// </summary>
    public class SA200OutputEntity : BESA200 
        , IPelrinixBookMarkOutputEntity
    {
        #region 変数

        /// <summary>
        /// The list is created once per instance and never replaced; callers change only its
        /// contents through AnyRowTypes.
        /// </summary>
        readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 商品別在庫一覧表：OutputEntityのコンストラクタ
        /// </summary>
        /// <param name="target">BESA200</param>
        public SA200OutputEntity(BESA200 target)
        {
            // Any BESA200 works as the source, including another SA200OutputEntity being copied
            // into an inserted row.
            target.CopyTo(this);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// IPelrinixBookMarkOutputEntityインタフェースメンバ
        /// </summary>
        public string BookMarkCode
        {
            get { return this.Key1Code; }
        }

        /// <summary>
        /// IPelrinixBookMarkOutputEntityインタフェースメンバ
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.Key1Mei; }
        }

        /// <summary>
        /// IPelrinixBookMarkOutputEntityインタフェースメンバ
        /// </summary>
        public string BookMarkMei2
        {
            // The second bookmark name is always empty.
            get { return string.Empty; }
        }
        /// <summary>
        /// 第二集計タイトル
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary>
        /// 第二集計項目名称
        /// </summary>
        public string Key2KeiCaption { get; set; }
        /// <summary>
        /// 第一集計項目名称
        /// </summary>
        public string Key1KeiCaption { get; set; }

        /// <summary>
        /// 商品：商品名
        /// </summary>
        public string Key3CodeMei { get; set; }

        /// <summary>
        /// 商品：商品名
        /// </summary>
        public string Key3CodeMei1 { get; set; }

        /// <summary>
        /// 商品：商品名
        /// </summary>
        public string Key3CodeMei2 { get; set; }
        /// <summary>
        /// OutputTools用行種類
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// Read-only access to the extra row types: ReportOutputDocument queues them for a detail
        /// and replays them after output, while the table layout clears them in SetRowType.
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get { return m_AnyRowTypes; }
        }
        #endregion
    }
}

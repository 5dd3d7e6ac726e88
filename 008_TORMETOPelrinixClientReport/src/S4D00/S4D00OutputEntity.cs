/*
 * Report record that copies a BES4D00 and adds the layout state the report documents fill in: the
 * chosen row subtype, plus the per-record lists of row kinds and extra row subtypes. Bookmark
 * output reads its code and first name from the Key1 fields.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 在庫内訳作成 帳票出力用エンティティです。
    /// </summary>
    internal class S4D00OutputEntity : BES4D00, IPelrinixBookMarkOutputEntity
    {
        #region - field -
        /// <summary>1コード別の、明細部分を構成する要素名の集合です。</summary>
        private readonly List<GyoKubunType> m_AnyGyoTypes = new List<GyoKubunType>();
        /// <summary>1コード別の、明細部分を構成する行サブタイプ名の集合です。</summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

        #region - constructor -
        /// <summary>
        /// 新たに <see cref="S4D00OutputEntity"/> クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="original">コピー元となるエンティティです。</param>
        public S4D00OutputEntity(BES4D00 original)
        {
            // Each instance gets its own lists from the field initializers before the copy runs,
            // so rows inserted as copies do not share lists with their source record.
            original.CopyTo(this);
        }
        #endregion

        #region - IPelrinixBookMarkOutputEntity Members -

        /// <summary>
        /// しおり出力用のコードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            get { return this.Key1Code; }
        }
        /// <summary>
        /// しおり出力用の名称(1)を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.Key1Mei1; }
        }
        /// <summary>
        /// しおり出力用の名称(2)を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            // The second bookmark name is always empty for this report.
            get { return string.Empty; }
        }

        #endregion

        #region - property -
        /// <summary>
        /// 明細部の行見出しサブタイプ名を取得または設定します。
        /// </summary>
        public string RowType { get; set; }
        /// <summary>
        /// 明細行を構成する要素の集合を取得します。
        /// </summary>
        internal List<GyoKubunType> AnyGyoTypes
        {
            // The live list is returned without a setter: documents append to it directly, but it
            // can never be replaced.
            get { return this.m_AnyGyoTypes; }
        }
        /// <summary>
        /// 明細行を構成する行サブタイプの集合を取得します。
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get { return this.m_AnyRowTypes; }
        }
        #endregion
    }
}

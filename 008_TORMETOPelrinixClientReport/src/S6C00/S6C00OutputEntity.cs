using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>
    /// S6C00帳票出力用フィールド
    /// </summary>
    public class S6C00OutputEntity : BES6C00, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        /// <summary>
        /// 行の形式を積むリスト
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">コピー元の情報BE</param>
        public S6C00OutputEntity(BES6C00 target)
        {
            target.CopyTo(this);

            // The row-type list is this instance's own field, so copying from the source cannot
            // share or carry over another record's list. Clearing it guarantees every entity
            // starts with no row types.
            AnyRowTypes.Clear();
        }

        /// <summary>
        /// 帳票出力用：規格　カラー　サイズ
        /// </summary>
        public string Kikaku_Color_Size
        {
            get;
            set;
        }

        /// <summary>
        /// 帳票出力用：商品　カラー　サイズ
        /// </summary>
        public string SpotMei
        {
            get;
            set;
        }

        #region Implementation of IPelrinixBookMarkOutputEntity

        /// <summary>
        /// ブックマーク用　項目コード１
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark properties only expose the Key1 values, so navigation groups by the
            // selected first key.
            get
            {
                return Key1Code;
            }
        }

        /// <summary>
        /// ブックマーク用　項目名称１
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return Key1Mei1;
            }
        }

        /// <summary>
        /// ブックマーク用　項目名称２
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                return Key1Mei2;
            }
        }

        /// <summary>
        /// 行の形式
        /// </summary>
        public string RowType
        {
            get;
            set;
        }

        /// <summary>
        /// 行の形式を積むリスト
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                return m_AnyRowTypes;
            }
        }

        #endregion
    }
}

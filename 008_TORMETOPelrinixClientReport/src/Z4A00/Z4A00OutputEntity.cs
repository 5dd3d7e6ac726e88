/*
 * A BEZ4A00 record copied for output, carrying the layout row type and a list of extra row types
 * that the output document turns into inserted copies of the record.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    /// <summary>
    /// アウトプットのリストです。
    /// </summary>
    internal class Z4A00OutputEntity : BEZ4A00, IPelrinixBookMarkOutputEntity
    {
        #region 変数
        /// <summary>
        /// The list is readonly and created with the object, so every entity, including inserted
        /// copies, has its own list that is never null.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion


        /// <summary>
        /// Z4A00OutputEntityオブジェクトを初期化します。
        /// </summary>
        /// <param name="target"></param>
        public Z4A00OutputEntity(BEZ4A00 target)
        {
            // The record's data comes from target through CopyTo; RowType and AnyRowTypes are set
            // later by the output document.
            target.CopyTo(this);
        }

        #region IPelrinixOutputDataRow メンバ
        /// <summary>
        /// '@RowType'アイテムの値になります。
        /// アウトプット行のタイプを示しています
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        ///'@BookMarkCode'アイテムの値
        /// </summary>
        public string BookMarkCode { get { return null; } }

        /// <summary>
        ///'@BookMarkMei1'アイテムの値
        /// </summary>
        public string BookMarkMei1 { get { return null; } }

        /// <summary>
        ///'@BookMarkMei2'アイテムの値
        /// </summary>
        public string BookMarkMei2 { get { return null; } }

        /// <summary>
        /// 連動行
        /// </summary>
        public List<string> AnyRowTypes { get { return m_AnyRowTypes; } }
        #endregion
    }
}

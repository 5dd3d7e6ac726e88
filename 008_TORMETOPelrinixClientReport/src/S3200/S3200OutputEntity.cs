/*
 * Serves as one report row. The record's data is copied from a BES3200 source, and it carries
 * extra captions, tax and total fields, a RowType layout name and a list of additional layouts.
 * The document classes create copies of a record through the constructor and set RowType on each
 * copy to insert extra rows. The bookmark properties expose the Key1 values through
 * IPelrinixBookMarkOutputEntity.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    public class S3200OutputEntity : BES3200, IPelrinixBookMarkOutputEntity
    {
        #region 生成
        #region [S3200OutputEntity]
        /// <summary><see cref="S3200OutputEntity"/>クラスのインスタンスを初期化します。</summary>
        public S3200OutputEntity(BES3200 target)
        {
            // The field initializer runs before this body, so every instance, including copies,
            // starts with its own empty AnyRowTypes list.
            target.CopyTo(this);
        }
        #endregion
        #endregion
        #region フィールド
        #region [m_AnyRowTypes]
        /// <summary>
        /// 追加で出力する行種別の一覧です。
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion
        #endregion
        #region プロパティ
        #region [Key2Title]
        public string Key2Title
        {
            get;
            set;
        }
        #endregion
        #region [Key2TotalCaption]
        public string Key2TotalCaption
        {
            get;
            set;
        }
        #endregion
        #region [Key1TotalCaption]
        public string Key1TotalCaption
        {
            get;
            set;
        }
        #endregion
        #region [Key3Code]
        public string Key3Code
        {
            get;
            set;
        }
        #endregion
        #region [Key3Mei1]
        public string Key3Mei1
        {
            get;
            set;
        }
        #endregion
        #region [Key3Mei2]
        public string Key3Mei2
        {
            get;
            set;
        }
        #endregion
        #region [ZeiRitsuTo]
        public string ZeiRitsuTo
        {
            get;
            set;
        }
        #endregion
        #region [Syohizei]
        public decimal? Syohizei
        {
            get;
            set;
        }
        #endregion
        #region [SyohizeiTo]
        public string SyohizeiTo
        {
            get;
            set;
        }
        #endregion
        #region [DenpyoTotal]
        public string DenpyoTotal
        {
            get;
            set;
        }
        #endregion
        #region [IsDispDenpyoTotal]
        /// <summary>
        /// The document hooks read this flag to decide whether slip-total lines and their blank
        /// separators are printed.
        /// </summary>
        public bool IsDispDenpyoTotal
        {
            get;
            set;
        }
        #endregion
        #region [IsKingakuRow]
        public bool IsKingakuRow
        {
            get;
            set;
        }
        #endregion
        #region [BookMarkCode]
        public string BookMarkCode
        {
            get
            {
                // The bookmark code and names always come from the Key1 values, so bookmarks
                // follow the first grouping key.
                return Key1Code;
            }
        }
        #endregion
        #region [BookMarkMei1]
        public string BookMarkMei1
        {
            get
            {
                return Key1Mei1;
            }
        }
		#endregion
		#region [BookMarkMei2]
		public string BookMarkMei2
		{
			get
			{
				return Key1Mei2;
			}
		}
		#endregion
		#region [RowType]
		/// <summary>
		/// This is the layout name of the row. It is set by SetMeisaiRowType for detail records, or
		/// in the object initializer for inserted copies.
		/// </summary>
		public string RowType
		{
			get;
			set;
		}
		#endregion
		#region [AnyRowTypes]
		internal List<string> AnyRowTypes
        {
            // The same list is returned on each call, so additions made through this property
            // persist on the record until the output hooks read it.
            get { return m_AnyRowTypes; }
        }
        #endregion

        #endregion
    }
}

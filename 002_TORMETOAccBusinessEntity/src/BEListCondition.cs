/*
 * Represents a list output pattern: an ID, type, name, item count and update time together with
 * its list of BEListConditionEntry rows. GetInputCondition picks the entry at a given page and
 * column from that list. Validate runs each static field check with throwOnError set to true and
 * collects every TormetoBEException message. It then validates the entry list by calling each
 * entry's own Validate. The combined text is stored for GetInvalidMessage, and DisplayEntity
 * builds a label from the master name and the pattern name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 一覧表出力パターンのエンティティクラス
	/// </summary>
    [Serializable]
	public class BEListCondition : BusinessEntityBase, IMasterName
	{

        #region プロパティ

        /// <summary>
        /// リストパターンエントリプロパティを取得/設定します。
        /// </summary>
        public List<BEListConditionEntry> ListConditionEntryList { get; set; }

        #endregion プロパティ

		#region 定数

		/// <summary>
		/// エントリーリストのキャプション
		/// </summary>
		public const string ListConditionEntryListCaption = "一覧表出力パターン内容";

		/// <summary>
		/// 物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "ListCondition";

		/// <summary>
		/// マスターエンティティの名称
		/// </summary>
		public const string MasterName = "一覧表出力パターン";

		/// <summary>
		/// ID項目のキャプション
		/// </summary>
		public const string IdCaption = "ID";

		/// <summary>
		/// 種類項目のキャプション
		/// </summary>
		public const string TypeCaption = "種類";

		/// <summary>
		/// 名称項目のキャプション
		/// </summary>
		public const string NameCaption = "名称";

		/// <summary>
		/// 名称項目の最大の大きさ
		/// </summary>
		public const Int32 NameLength = 40;

		/// <summary>
		/// 項目数項目のキャプション
		/// </summary>
		public const string CountCaption = "項目数";

		/// <summary>
		/// 更新日付時間項目のキャプション
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";

		#endregion 定数

		#region プロパティ

		/// <summary>
		/// ID
		/// </summary>
		[ToStringParameter()]
		public Int32 Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		/// <summary>
		/// 種類
		/// </summary>
		[ToStringParameter()]
		public ListConditionType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}
		/// <summary>
		/// 名称
		/// </summary>
		[ToStringParameter()]
		public String Name
		{
			get { return m_Name; }
			// Null becomes an empty string and trailing white space is removed, so a name of only
			// spaces is stored as an empty string and then meets CheckEmpty in ValidateName.
			set { m_Name = (value == null ? String.Empty : value.TrimEnd(null)); }
		}
		/// <summary>
        /// 項目数
        /// </summary>
		public int Count
		{
			// Starts at 3 from the field initializer, the same number ValidateCount passes to
			// CheckGreater.
			get { return m_Count; }
			set { m_Count = value; }
		}
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion プロパティ

		#region コンストラクタ

        //初期化
        public BEListCondition()
        {
            // The entry list is created here, so a new instance starts with an empty list rather
            // than null. GetInputCondition and Validate both read it directly.
            this.ListConditionEntryList = new List<BEListConditionEntry>();
        }

        /// <summary>
        /// 指定列の帳票情報リストを取得します。
        /// </summary>
        /// <param name="page">対象のページ</param>
        /// <param name="column">対象の列</param>
        /// <returns>指定した行列の帳票情報が返却されます</returns>
        public BEListConditionEntry GetInputCondition(int page, int column)
        {
            // List.Find returns the first entry whose PageNumber and ColumnNumber both match, or
            // default(BEListConditionEntry) when none does. If two entries share a page and
            // column, only the earlier one in the list is ever returned.
            return this.ListConditionEntryList.Find(delegate(BEListConditionEntry entry)
            {
                return entry.PageNumber == page && entry.ColumnNumber == column;
            });
        }
        #endregion コンストラクタ

        #region スタティックメンバ
        /// <summary>
        ///  エラー情報を取得します。
        /// </summary>
        /// <returns>エラー情報</returns>
        public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		#endregion スタティックメンバ

		#region メソッド
		/// <summary>
        /// 自分のコピーを現在の値で上書きします。
        /// </summary>
        /// <param name="obj">一覧表出力パターンのエンティティのオブジェクト</param>
        public void CopyTo(BEListCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のクローンを作ります。
        /// </summary>
        /// <returns>一覧表出力パターンのエンティティのオブジェクト</returns>
        new public BEListCondition Clone()
        {
            return (BEListCondition)base.Clone();
        }
        #endregion メソッド
		#region IMasterEntity メンバ

		/// <summary>
		/// 表示用Entity名
		/// </summary>
		public string DisplayEntity
		{
            get
            {
                // For a Name of "A" the result is the master name followed by " [A]"; with an
                // empty Name it ends in " []".
                StringBuilder sb = new StringBuilder();
                sb.Append(MasterName);
                sb.Append(" [");
                sb.Append(this.Name);
                sb.Append("]");
                return sb.ToString();
            }
		}
		#endregion

		#region 項目のチェック
		/// <summary>
		/// ID項目のバリデートをします。
		/// </summary>
		/// <param name="id">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateId(Int32 id, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Here the ID gets only CheckGreater against 0, without a CheckNull before it.
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		/// <summary>
		/// 種類項目のバリデートをします。
		/// </summary>
		/// <param name="type">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateType(ListConditionType type, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
                // Only CheckEnum is applied to the type, with ListConditionType passed so the
                // value is tested against that enum.
                EntityValidator.CheckEnum(type, typeof(ListConditionType), TypeCaption, tag);
			});
		}
		/// <summary>
		/// 名称項目のバリデートをします。
		/// </summary>
		/// <param name="name">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateName(String name, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// There are three checks in order: null, length against NameLength (40), and
				// empty. Values taken from the Name property are already trimmed, so trailing
				// spaces do not count toward the length.
				EntityValidator.CheckNull(name, NameCaption, tag);
				EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
				EntityValidator.CheckEmpty(name, NameCaption, tag);
			});
		}
		/// <summary>
		/// 項目数項目のバリデートをします。
		/// </summary>
		/// <param name="count">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateCount(Int32 count, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate() 
            {
                // Count is bounded by CheckGreater with 3 and CheckLessThan with 8, and both
                // checks are reported under CountCaption.
                EntityValidator.CheckGreater(count, 3, CountCaption, tag);
                EntityValidator.CheckLessThan(count, 8, CountCaption, tag);
            });
		}
		/// <summary>
		/// 更新日付時間項目のバリデートをします。
		/// </summary>
		/// <param name="updateTime">検証する値</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外発生タグ</param>
		/// <returns>エラーがなかったかどうか</returns> 
		public static Boolean ValidateUpdateTime(DateTime updateTime, Boolean throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			});
		}

        /// <summary>
        /// Checks the list itself and then each entry in index order. The first entry whose own
        /// Validate returns false stops the loop with a message naming its zero-based index, so
        /// later bad entries are not reported in the same call and the entry's own message is not
        /// included. For example, if entries 1 and 3 are invalid, only index 1 is named.
        /// </summary>
        public static Boolean ValidateListConditionEntryList(List<BEListConditionEntry> listConditionEntryList, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(listConditionEntryList, ListConditionEntryListCaption, tag);
                for (int i = 0; i < listConditionEntryList.Count; i++)
                {
                    BEListConditionEntry entry = listConditionEntryList[i];
                    // Each element is given CheckNull under the list caption before its Validate
                    // is called.
                    EntityValidator.CheckNull(entry, ListConditionEntryListCaption, tag);
                    if (!entry.Validate())
                    {
                        throw new TormetoBEException(String.Format("index {0} 番目の一覧表出力パターン内容が不正です。", i));
                    }
                }
            });
        }

		/// <summary>
		/// 各項目チェック時に使われるバリデート処理をします。
		/// </summary>
		/// <returns>エラーがなかったかどうか</returns> 
		/// <remarks>エラーをログに出力する機能とかをつければ各バリデート処理で共用になる。</remarks>
		public Boolean Validate()
		{
			StringBuilder errorMessage = new StringBuilder();
			// Reset first, so a message from an earlier failed call does not remain after a call
			// that passes.
			m_InvalidMessage = String.Empty;
			try
			{
				// Each check has its own try block, so a failure does not skip the checks after
				// it, and the value itself is passed as the tag.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateType(this.Type, true, this.Type);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateName(this.Name, true, this.Name);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateCount(this.Count, true, this.Count);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch (TormetoBEException ex)
			{
				errorMessage.AppendLine(ex.Message);
			}
            try
            {
                // The entry list is checked last, so any entry-list message follows the field
                // messages; the list object itself is passed as the tag.
                ValidateListConditionEntryList(this.ListConditionEntryList, true, this.ListConditionEntryList);
            }
            catch (TormetoBEException ex)
            {
                errorMessage.AppendLine(ex.Message);
            }

			// Any collected text means failure. Each of the six checks can append at most one
			// line, so m_InvalidMessage holds between one and six lines here.
			if (0 < errorMessage.Length)
			{
				m_InvalidMessage = errorMessage.ToString();
				return false;
			}

			// Reached only when all six checks, including every entry's Validate, passed.
			return true;
		}

		#endregion 項目のチェック


		#region メンバ変数
		/// <summary>
		/// ID
		/// </summary>
		private Int32 m_Id;
		/// <summary>
		/// 種類
		/// </summary>
		private ListConditionType m_Type;
		/// <summary>
		/// 名称
		/// </summary>
		private String m_Name = String.Empty;
		/// <summary>
		/// 項目数
		/// </summary>
		private Int32 m_Count = 3;	//最小値3で初期化する
		/// <summary>
		/// 更新日付時間
		/// </summary>
		private DateTime m_UpdateTime;
		/// <summary>
		///  エラー情報
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion メンバ変数
	}
}

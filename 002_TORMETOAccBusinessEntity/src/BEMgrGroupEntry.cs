/*
 * Holds one row of a management group's contents: the owning group's ID and three content IDs for
 * a business, a business group and a management group. Validate runs a static per-field check on
 * each ID, comparing it with 0 through EntityValidator.CheckGreater. It gathers every failure into
 * the message read by GetInvalidMessage. BEMgrGroup.ValidateMgrGroupEntryList calls Validate on
 * each entry but reports only the index of the first one that fails, so the detailed reasons are
 * read from the entry itself.
 */
using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
	#region 管理グループ内容エンティティ

	/// <summary>
	/// 管理グループ内容エンティティ
	/// </summary>
	[Serializable]
	public partial class BEMgrGroupEntry
		: BusinessEntityBase, IMasterEntity
	{
		#region 物理名・論理名
		/// <summary>物理名（テーブル名）</summary>
		public const string PhysicalTableName = "MgrGroupEntry";
		/// <summary>論理名</summary>
		public const string MasterName = "管理グループ内容";
		#endregion

		#region 管理グループID

		/// <summary>管理グループIDのフィールド変数</summary>
		private int m_MgrGroupId;
		/// <summary>管理グループIDのテーブル名</summary>
		public const string MgrGroupIdCaption = "管理グループID";

		#endregion

		#region 事業ID(内容)

		/// <summary>事業IDのフィールド変数</summary>
		private int m_EntryBuId;
		/// <summary>事業IDのテーブル名</summary>
		public const string EntryBuIdCaption = "事業ID(内容)";
	 
		#endregion
	 
		#region 事業グループID(内容)
	 
		/// <summary>事業グループIDのフィールド変数</summary>
		private int m_EntryBuGroupId;
		/// <summary>事業グループIDのテーブル名</summary>
		public const string EntryBuGroupIdCaption = "事業グループID(内容)";

		#endregion

		#region 管理グループID(内容)

		/// <summary>管理グループIDのフィールド変数</summary>
		private int m_EntryMgrGroupId;
		/// <summary>管理グループIDのテーブル名</summary>
		public const string EntryMgrGroupIdCaption = "管理グループID(内容)";

		#endregion

		#region 管理グループID

		/// <summary>
		/// 管理グループID
		/// </summary>
		[ToStringParameter]
		public int MgrGroupId
		{
			// The ID is stored as given and is checked only when Validate runs.
			get { return this.m_MgrGroupId; }
			set { this.m_MgrGroupId = value; }
		}
		#endregion		
		
		#region 事業ID(内容)

		/// <summary>
		/// 事業ID
		/// </summary>
		[ToStringParameter]
		public int EntryBuId
		{
			get { return this.m_EntryBuId; }
			set { this.m_EntryBuId = value; }
		}
		#endregion		
		
		#region 事業グループID(内容)

		/// <summary>
		/// 事業グループID
		/// </summary>
		[ToStringParameter]
		public int EntryBuGroupId
		{
			get { return this.m_EntryBuGroupId; }
			set { this.m_EntryBuGroupId = value; }
		}
		#endregion		
		
		#region 管理グループID(内容)

		/// <summary>
		/// 管理グループID
		/// </summary>
		[ToStringParameter]
		public int EntryMgrGroupId
		{
			get { return this.m_EntryMgrGroupId; }
			set { this.m_EntryMgrGroupId = value; }
		}
		#endregion		

		#region エラーメッセージ
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// エラーメッセージを取得
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Empty until a Validate call fails; a later passing call clears it again.
			return m_InvalidMessage;
		}
		#endregion

		#region コンストラクタ/ファイナライザ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public BEMgrGroupEntry()
		{
		}
		#endregion

        #region プロパティ
		#endregion

		#region インスタンスメソッド

		#region コピー＆QS・Web間受け渡し用
        
		/// <summary>
        /// 渡されたインスタンスにコピー
        /// </summary>
        /// <param name="obj">コピー先のクラス</param>
        public void CopyTo(BEMgrGroupEntry obj)
		{
			// All copying is left to BusinessEntityBase; only the parameter type is narrowed here.
			base.CopyTo(obj);
		}

        /// <summary>
        /// 自分自身を返す
        /// </summary>
        /// <returns></returns>
        public new BEMgrGroupEntry Clone()
		{
			// The new modifier hides the base Clone to return a typed BEMgrGroupEntry, and
			// BusinessEntityBase makes the copy.
			return (BEMgrGroupEntry)base.Clone();
		}
		#endregion

		#region Validate

		/// <summary>
		/// プロパティの整合性検査を行います
		/// </summary>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public bool Validate()
		{
			//不正メッセージ
			System.Text.StringBuilder message = new System.Text.StringBuilder();
			// Cleared first, so only failures from this call remain afterwards.
			this.m_InvalidMessage = string.Empty;

			// Each ID has its own try, so all four IDs are checked even after one fails. The ID
			// value is also passed as the tag.
			try
			{
				ValidateMgrGroupId(this.MgrGroupId, true, this.MgrGroupId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateEntryBuId(this.EntryBuId, true, this.EntryBuId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				ValidateEntryBuGroupId(this.EntryBuGroupId, true, this.EntryBuGroupId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			try
			{
				// EntryMgrGroupId is checked on its own. Nothing here compares it with MgrGroupId,
				// so an entry pointing at its own group passes this method.
				ValidateEntryMgrGroupId(this.EntryMgrGroupId, true, this.EntryMgrGroupId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			// One failing ID, such as EntryBuId, gives a one-line message and false. Four failures
			// give four lines.
			if (0 < message.Length)
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}
		#endregion


		#endregion

		#region ValidateItem

        #region MgrGroupId

        /// <summary>
        /// 管理グループテーブルの外部キーを検証します
        /// </summary>
        /// <param name="mgrGroupId">管理グループテーブルの外部キー</param>
        /// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
        /// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
        /// <returns>
        /// プロパティの値が有効な場合は true
        /// プロパティの値が無効な場合は false
        /// </returns>
        public static bool ValidateMgrGroupId(int mgrGroupId, bool throwOnError, object tag)
        {
            // Each field's rule lives in its own static method so it can also run on a bare value.
            // The value is compared with 0 and reported under the field's caption.
            return ValidateItemHelper(throwOnError, new Action(delegate()
            {
                EntityValidator.CheckGreater(mgrGroupId, 0, MgrGroupIdCaption, tag);
            }));
        }

        #endregion

        #region EntryBuId
		
		/// <summary>
		/// 事業テーブルの外部キーを検証します
		/// </summary>
		/// <param name="entryBuId">事業テーブルの外部キー</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateEntryBuId(int entryBuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				// The business ID is held to the same comparison with 0 and reported under
				// EntryBuIdCaption.
				EntityValidator.CheckGreater(entryBuId, 0, EntryBuIdCaption, tag);
			}));
		}
		
		#endregion
		
		#region EntryBuGroupId
		
		/// <summary>
		/// 事業グループテーブルの外部キーを検証します
		/// </summary>
		/// <param name="entryBuGroupId">事業グループテーブルの外部キー</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateEntryBuGroupId(int entryBuGroupId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				// The business group ID gets the same comparison and is reported under
				// EntryBuGroupIdCaption.
				EntityValidator.CheckGreater(entryBuGroupId, 0, EntryBuGroupIdCaption, tag);
			}));
		}
		
		#endregion
		
		#region EntryMgrGroupId
		
		/// <summary>
		/// 管理グループテーブルの外部キーを検証します
		/// </summary>
		/// <param name="entryMgrGroupId">管理グループテーブルの外部キー</param>
		/// <param name="throwOnError">エラーがあったときに例外を発行するのか</param>
		/// <param name="tag">エラー対象が見つかった際の識別用オブジェクト</param>
		/// <returns>
		/// プロパティの値が有効な場合は true
		/// プロパティの値が無効な場合は false
		/// </returns>
		public static bool ValidateEntryMgrGroupId(int entryMgrGroupId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, new Action(delegate()
			{
				EntityValidator.CheckGreater(entryMgrGroupId, 0, EntryMgrGroupIdCaption, tag);
			}));
		}
		
		#endregion

		#endregion

		#region 画面表示用メソッド

		#region DisplayEntity

		/// <summary>
		/// DisplayEntity
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				// Returns the fixed MasterName whatever the field values are. This differs from
				// BEMgrGroup.DisplayEntity, which adds the code and name.
				text.Append(MasterName);
				return text.ToString();
			}
		}

		#endregion		
		
		#endregion
	}
	#endregion
}

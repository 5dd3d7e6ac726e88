/*
 * Holds the values kept under PhysicalTableName: a user ID, a Mgr ID, a Bu ID, a BSKmk flag, two
 * lock types and an update time. The static per-field checks wrap EntityValidator.CheckGreater in
 * ValidateItemHelper. Validate calls the three ID checks with throwOnError set, collects each
 * thrown message on its own line and stores the result for GetInvalidMessage. Copying and cloning
 * are left to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>入力初期事業を保持するクラス</summary>
	[Serializable]
	public class BEInitialBu : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityUpdateTime
	{
		#region 定数
		public const string PhysicalTableName = "InitialBu";
		/// <summary>
		/// Built once when the type loads, from TermTool's term. DisplayEntity shows only this
		/// text.
		/// </summary>
		public static readonly string MasterName = string.Format("入力初期{0}", TermTool.事業);

		/// <summary>
		/// The caption constants name each field inside the validators' error messages.
		/// </summary>
		public static readonly string MgrIdCaption = TermTool.会計区分 + "ID";
		public const string AreaUserIdCaption = "ユーザーID";
		public static readonly string BuIdCaption = TermTool.事業 + "ID";
		public const string BSKmkCaption = "貸借対照表科目";

		/// <summary>
		/// 更新日付時間
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		#endregion 定数
		#region フィールド

		/// <summary>AreaUserId</summary>
		private int m_AreaUserId;
		/// <summary>MgrId</summary>
		private int m_MgrId;
		/// <summary>BSKmk</summary>
		private bool m_BSKmk;
		/// <summary>BuId</summary>
		private int m_BuId;

		#region UpdateTime
		/// <summary>UpdateTime</summary>
		private System.DateTime m_UpdateTime;
		#endregion UpdateTime
		#endregion フィールド

		#region プロパティ

		/// <summary>ユーザーID</summary>
		[ToStringParameter()]
		public int AreaUserId
		{
			get { return m_AreaUserId; }
			set { m_AreaUserId = value; }
		}

		/// <summary>会計区分ID</summary>
		[ToStringParameter()]
		public int MgrId
		{
			get { return m_MgrId; }
			set { m_MgrId = value; }
		}

		/// <summary>
		/// Auto-property with no check in Validate; BuLockType below is the same.
		/// </summary>
		public MasterLockType MgrLockType { get; set; }

		/// <summary>貸借対照表科目</summary>
		public bool BSKmk
		{
			get { return m_BSKmk; }
			set { m_BSKmk = value; }
		}

		/// <summary>事業ID</summary>
		[ToStringParameter()]
		public int BuId
		{
			get { return m_BuId; }
			set { m_BuId = value; }
		}

		public MasterLockType BuLockType { get; set; }

		#region UpdateTime
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public System.DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion UpdateTime

		#endregion プロパティ

		#region 検証メソッド

		/// <summary>AreaUserId 検証</summary>
		public static bool ValidateAreaUserId(int areaUserId, bool throwOnError, object tag)
		{
			// With throwOnError true the check throws TormetoBEException, which Validate catches.
			return ValidateItemHelper(throwOnError, delegate()
			{
				// AreaUserId and MgrId are compared with 1, but BuId is compared with 0, so their
				// lower bounds differ.
				EntityValidator.CheckGreater(areaUserId, 1, AreaUserIdCaption, tag);
			});
		}

		/// <summary>MgrId 検証</summary>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
			});
		}

		/// <summary>BuId 検証</summary>
		public static bool ValidateBuId(int buId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
			});
		}

		/// <summary>検証</summary>
		public bool Validate()
		{
			StringBuilder sb = new StringBuilder();
			// Reset first so that a passing run clears a message left by an earlier failure.
			m_InvalidMessage = string.Empty;

			// AreaUserId
			try
			{
				// Each check has its own try, so all three run and every failure adds one line.
				// The value itself is passed as the tag. BSKmk and UpdateTime are not checked.
				ValidateAreaUserId(this.AreaUserId, true, this.AreaUserId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}

			// MgrId
			try
			{
				ValidateMgrId(this.MgrId, true, this.MgrId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}

			// BuId
			try
			{
				ValidateBuId(this.BuId, true, this.BuId);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}

			// エラー項目が１つでも存在した場合は、検証エラーとする
			if (0 < sb.Length)
			{
				m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}

		#endregion 検証メソッド

		#region メソッド

		/// <summary>無効メッセージ取得</summary>
		public string GetInvalidMessage()
		{
			// Returns the text from the last Validate call; it stays empty until a check has
			// failed.
			return m_InvalidMessage;
		}

		#endregion メソッド

		/// <summary>
		/// 保持しているプロパティの値をobjにコピーする。
		/// 仮想プロパティ、ArrayList以外のコレクション型のプロパティは対象にならない。
		/// Clone()と異なり、値型で返すので引数objを直接使用することも可能。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEInitialBu obj)
		{
            base.CopyTo(obj);
		}
		public BEInitialBu Clone()
		{
			return (BEInitialBu)base.Clone();
		}
        #region カスタマイズ

        #region プロパティ表示

        public string DisplayEntity
        {
            get
            {
                // Returns just MasterName, whatever the field values are.
                StringBuilder sb = new StringBuilder();

                sb.Append(MasterName);
                // ※設定欄は敢えて表示しない

                return sb.ToString();
            }
        }

        #endregion プロパティ表示
		#region コンストラクタ

		/// <summary>入力初期事業を保持するクラス</summary>
		public BEInitialBu()
		{
		}
		#endregion コンストラクタ
		#region フィールド
		/// <summary>
		/// Declared apart from the other fields but used by Validate and GetInvalidMessage. It
		/// starts empty.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion フィールド

        #endregion カスタマイズ
    }
}

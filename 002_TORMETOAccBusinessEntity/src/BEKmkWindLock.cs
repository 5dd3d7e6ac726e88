/*
 * Holds one row of the KmkWindLock table: three integer ids and an update time, plus the checks
 * for the ids. The static ValidateId, ValidateMgrId and ValidateKmkId each wrap one
 * EntityValidator.CheckGreater call in ValidateItemHelper. The instance Validate runs all three
 * with throwOnError true, catches each TormetoBEException in turn, and stores the joined messages
 * for GetInvalidMessage. Only Validate writes that message field, so GetInvalidMessage means
 * something only after Validate has run.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
	///
	/// BEKmkWindLock.cs
	/// 科目参照ロック
	///
	/// 科目参照ロックのビジネスエンティティのファイルを新規作成しました。
	[Serializable]
	public class BEKmkWindLock :   
		TORMETO.BaseFramework.BusinessEntityBase,
		System.ICloneable,
		TORMETO.BaseFramework.IMasterEntity,
		TORMETO.BaseFramework.IMasterIntId,
		TORMETO.BaseFramework.IEntityUpdateTime
	{
		//物理テーブル名
		public const string PhysicalTableName = "KmkWindLock";

		// マスタの名称
		public const string MasterName = "科目参照ロック";

		#region ＩＤ
		public const string IdCaption = "ID";
		private int m_Id;
		#endregion

		#region 会計区分ＩＤ
		public const string MgrIdCaption = "会計区分ID";
		private int m_MgrId;
		#endregion

		#region 主科目ID
		public const string KmkIdCaption = "主科目ID";
		private int m_KmkId;
		#endregion

		#region 更新日付時間
		public const string UpdateTimeCaption = "更新日付時間";
		private System.DateTime m_UpdateTime;
		#endregion

		// 不正メッセージ
		private string m_InvalidMessage = string.Empty;


		#region ValidateItem
		// ValidateItem
		//-------------
		#region ValidateId
		public static bool ValidateId(int id, bool throwOnError, Object tag)
		{
			// Each ValidateX is static so callers can check one value before it is set; with
			// throwOnError true a failure surfaces as a TormetoBEException that Validate
			// collects.
			return ValidateItemHelper(throwOnError, delegate()
				{
					//ＩＤチェック, Greater
					EntityValidator.CheckGreater(id, 0, IdCaption, tag);
					
				});
		}
		#endregion
		#region ValidateMgrId
		public static bool ValidateMgrId(int mgrId, bool throwOnError, Object tag)
		{
			// The lower bound handed to CheckGreater here is 1, while the Id and KmkId checks pass
			// 0.
			return ValidateItemHelper(throwOnError, delegate()
				{
					//会計区分IDチェック, Greater
					EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
					
				});
		}
		#endregion
		#region ValidateKmkId
		public static bool ValidateKmkId(int kmkId, bool throwOnError, Object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
				{
					//主科目IDチェック, Greater
					EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
					
				});
		}
		#endregion
		#endregion


		#region IBusinessEntityBase メンバ
		public bool Validate()
		{
			System.Text.StringBuilder buffInvalidMessage = new  System.Text.StringBuilder();

			// Cleared first so that a message from an earlier failing run does not survive a later
			// passing one.
			m_InvalidMessage = string.Empty;

			#region ＩＤ
			// Each check sits in its own try block, so one failure does not stop the later checks
			// and every failing field adds one line. The field's own value is passed as the tag
			// argument.
			try {					
				BEKmkWindLock.ValidateId(this.Id, true, this.Id);
			} catch(TORMETO.BaseFramework.TormetoBEException id_e) {
				buffInvalidMessage.AppendLine(id_e.Message);
			}
			#endregion

			#region 会計区分ＩＤ
			try {					
				BEKmkWindLock.ValidateMgrId(this.MgrId, true, this.MgrId);
			} catch(TORMETO.BaseFramework.TormetoBEException mgrId_e) {
				buffInvalidMessage.AppendLine(mgrId_e.Message);
			}
			#endregion

			#region 主科目ID
			try {					
				BEKmkWindLock.ValidateKmkId(this.KmkId, true, this.KmkId);
			} catch(TORMETO.BaseFramework.TormetoBEException kmkId_e) {
				buffInvalidMessage.AppendLine(kmkId_e.Message);
			}
			#endregion

			// A non-empty buffer means at least one check threw. For example, a bad Id and a bad
			// KmkId leave two lines here, and the method returns false.
			if(0 < buffInvalidMessage.Length) {
				m_InvalidMessage = buffInvalidMessage.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region Ｉｄ "id"
		private const string IdTag = "id";
		[TORMETO.BaseFramework.ToStringParameter]
		public int Id
		{
			set { m_Id = value; }
			get { return m_Id; }
		}
		#endregion
		#region 会計区分ＩＤ "mgrId"
		private const string MgrIdTag = "mgrId";
		[TORMETO.BaseFramework.ToStringParameter]
		public int MgrId
		{
			set { m_MgrId = value; }
			get { return m_MgrId; }
		}
		#endregion
		#region 主科目ID "kmkId"
		private const string KmkIdTag = "kmkId";
		[TORMETO.BaseFramework.ToStringParameter]
		public int KmkId
		{
			set { m_KmkId = value; }
			get { return m_KmkId; }
		}
		#endregion
		#region 更新日付時間 "updateTime"
		private const string UpdateTimeTag = "updateTime";
		/// <summary>
		/// UpdateTime has no validator, and unlike the three ids it carries no ToStringParameter
		/// attribute.
		/// </summary>
		public System.DateTime UpdateTime
		{
			set { m_UpdateTime = value; }
			get { return m_UpdateTime; }
		}
		#endregion


		#region IGetInvalidMessageImplメンバ
		/// <summary>
		/// Returns the text left by the last Validate call, which is empty if Validate has not run
		/// or last passed.
		/// </summary>
		public string GetInvalidMessage ()
		{
			return m_InvalidMessage;
		}

		public void CopyTo (BEKmkWindLock obj)
		{
			base.CopyTo (obj);
		}

		/// <summary>
		/// Hides the base Clone to return the concrete type; the cast throws if base.Clone yields
		/// any other type.
		/// </summary>
		public new BEKmkWindLock Clone ()
		{
			return (BEKmkWindLock)base.Clone();
		}
		#endregion

		#region IMasterEntity メンバ
 		/// <summary>
 		/// Returns only MasterName, so every instance shows the same text whatever its ids are.
 		/// </summary>
 		public string DisplayEntity{
			get{
				StringBuilder buff = new StringBuilder();
				buff.Append(MasterName);
				return buff.ToString();
			}
		}
		#endregion

	}
}

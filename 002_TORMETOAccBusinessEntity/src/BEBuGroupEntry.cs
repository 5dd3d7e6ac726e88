/*
 * Holds one line of a business group's contents: the owning BuGroupId and two referenced ids,
 * EntryBuId and EntryBuGroupId. Each referenced id has a static validator that runs
 * EntityValidator.CheckGreater against 0 inside ValidateItemHelper. Validate runs both with
 * throwOnError set, collecting their messages line by line. BEBuGroup.ValidateBuGroupEntryList
 * calls Validate on every entry of a group.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

#endregion

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>	
	/// 事業グループ内容
	/// </summary>
	[Serializable]
	public class BEBuGroupEntry : BusinessEntityBase, ICloneable, IMasterEntity
	{
		#region コンストラクタ

		public BEBuGroupEntry() : base()
		{			
		}

		#endregion

        public static readonly String MasterName = String.Format("{0}内容", TermTool.事業グループ);

        public const string PhysicalTableName = "BuGroupEntry";

        public static readonly string BuGroupIdCaption = string.Format("{0}ID", TermTool.事業グループ);
        
        public static readonly string EntryBuIdCaption = string.Format("{0}ID（内容）", TermTool.事業);
        
        public static readonly string EntryBuGroupIdCaption = string.Format("{0}ID（内容）",TermTool.事業グループ);

        /// <summary>
        /// 事業IDの妥当性をチェックし、問題があった場合は解析機能が有効ならば<paramref name="tag"/>に追加情報を設定。
        /// </summary>
        /// <param name="entryBuId">事業IDの値。</param>
        /// <param name="throwOnError"><see langword="false"/>の場合エラーがあっても例外を投げない。</param>
        /// <param name="tag">解析機能が有効な場合、問題なければ<paramref name="tag"/>に例外制御の情報を付加する。</param>
        /// <returns>妥当性。</returns>
        public static bool ValidateEntryBuId(int entryBuId, bool throwOnError, object tag)
        {
            // ValidateItemHelper decides from throwOnError whether a failing value throws or
            // returns false.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(entryBuId, 0, EntryBuIdCaption, tag);
			});
        }

		/// <summary>
		/// 事業グループIDの妥当性をチェックし、問題があった場合は解析機能が有効ならば<paramref name="tag"/>に追加情報を設定。
		/// </summary>
		/// <param name="entryBuGroupId">事業グループIDの値。</param>
		/// <param name="throwOnError"><see langword="false"/>の場合エラーがあっても例外を投げない。</param>
		/// <param name="tag">解析機能が有効な場合、問題なければ<paramref name="tag"/>に例外制御の情報を付加する。</param>
		/// <returns>妥当性。</returns>
		public static bool ValidateEntryBuGroupId(int entryBuGroupId, bool throwOnError, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
			{
				EntityValidator.CheckGreater(entryBuGroupId, 0, EntryBuGroupIdCaption, tag);
			});
		}

		private string m_InvalidMessage = string.Empty;

        public bool Validate()
        {
            StringBuilder errorBuilder = new StringBuilder();

            // Cleared first so an earlier failure's text does not outlive a later passing run.
            m_InvalidMessage = string.Empty;

            // 事業IDの検証
            try
            {
                // Each id is tried separately so that both failures can be recorded, and the value
                // itself is passed as tag.
                ValidateEntryBuId(this.EntryBuId, true, this.EntryBuId);
            }
            catch (TormetoBEException ex)
            {
                errorBuilder.AppendLine(ex.Message);
            }

			// 事業グループIDの検証
			try
			{
				ValidateEntryBuGroupId(this.EntryBuGroupId, true, this.EntryBuGroupId);
			}
			catch (TormetoBEException ex)
			{
				errorBuilder.AppendLine(ex.Message);
			}

			// If both ids fail, the message holds two lines and false is returned. BEBuGroup's
			// list check reports only the entry's index, so this text is where the detail lives.
			if (errorBuilder.Length > 0)
            {
                this.m_InvalidMessage = errorBuilder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
		/// 表示用のエンティティー文字列
		/// </summary>
		public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The text uses no field, so every entry displays the same string.
                sb.Append(string.Format("{0}内容", TermTool.事業グループ));
                return sb.ToString();
            }
        }  
		#region

		/// <summary>
		/// 事業グループID
		/// </summary>
		[ToStringParameter]
		public int BuGroupId
		{
			// Validate checks only the two Entry ids below, not this one.
			get;
			set;
		}

		/// <summary>
		/// 事業ID
		/// </summary>
		[ToStringParameter]
		public int EntryBuId
		{
			get;
			set;
		}
        
        /// <summary>
		/// 事業グループID
		/// </summary>
		[ToStringParameter]
		public int EntryBuGroupId
		{
			get;
			set;
		}
		#endregion
		#region 異常データ詳細メッセージ処理

		/// <summary>
		/// 検証で見つかった不正内容のメッセージを取得
		/// </summary>
		/// <returns>不正内容のメッセージ。</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		#endregion
		/// <summary>
		/// Clone用
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEBuGroupEntry obj)
		{
			base.CopyTo(obj);
		}
		/// <summary>
		/// 複製の作成
		/// </summary>
		/// <returns></returns>
		public new BEBuGroupEntry Clone()
		{
			// Cloning is done by BusinessEntityBase; this only casts the result to BEBuGroupEntry.
			return (BEBuGroupEntry)base.Clone();
		}

	}
}

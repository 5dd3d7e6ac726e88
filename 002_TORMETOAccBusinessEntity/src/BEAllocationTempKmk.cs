/*
 * Models a temporary allocation entry for one MgrId and BuId. It pairs source IDs FromKmkId,
 * FromHojoId and FromShoId with destination IDs ToKmkId, ToHojoId and ToShoId, and adds Id,
 * FundTradeMode, UpdateTime and three MasterLockType properties. Each static Validate method wraps
 * one EntityValidator.CheckGreater call in ValidateItemHelper. Validate calls the nine ID checks
 * with throwOnError true and gathers every failure, one per line, into the text that
 * GetInvalidMessage returns. FundTradeMode, UpdateTime and the lock values are not checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦仮科目
    /// </summary>
	[Serializable]
    public class BEAllocationTempKmk : BusinessEntityBase, IMgrMasterLock, IBuMasterLock, IKmkMasterLock, IEntityId, IMasterEntity, IMasterIntId, IEntityUpdateTime
    {
        #region 定数、静的

        /// 物理テーブル名
        public const string PhysicalTableName = "AllocationTempKmk";
        /// マスタ名称
        public const string MasterName = "配賦仮科目";

        /// <summary>仮科目ID項目名</summary>
        public const string IdCaption = "仮科目ID";
        /// <summary>会計区分ID項目名</summary>
        public const string MgrIdCaption = "会計区分ID";
        /// <summary>事業ID項目名</summary>
        public const string BuIdCaption = "事業ID";
        /// <summary>資金区分項目名</summary>
        public const string FundTradeModeCaption = "資金区分";
        /// <summary>配賦元主科目ID項目名</summary>
        public const string FromKmkIdCaption = "配賦元主科目ID";
        /// <summary>配賦元補助科目ID項目名</summary>
        public const string FromHojoIdCaption = "配賦元補助・中科目ID";
        /// <summary>配賦元小科目ID項目名</summary>
        public const string FromShoIdCaption = "配賦元小科目ID";
        /// <summary>配賦先主科目ID項目名</summary>
        public const string ToKmkIdCaption = "配賦先主科目ID";
        /// <summary>配賦先補助科目ID項目名</summary>
        public const string ToHojoIdCaption = "配賦先補助・中科目ID";
        /// <summary>配賦先小科目ID項目名</summary>
        public const string ToShoIdCaption = "配賦先小科目ID";
        /// <summary>更新日付時間項目名</summary>
        public const string UpdateTimeCaption = "更新日付時間";


        /// <summary>仮科目ID検証</summary>
		public static bool ValidateId(Int32 id, Boolean throwOnError, Object tag)
        {
            // With throwOnError true a failure surfaces as TormetoBEException, which Validate
            // catches and records.
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }


        /// <summary>会計区分ID検証</summary>
		public static bool ValidateMgrId(Int32 mgrId, Boolean throwOnError, Object tag)
        {
            // MgrId is compared with 1, the only ID check in this class that does not pass 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                //1以上か
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }


        /// <summary>事業ID検証</summary>
		public static bool ValidateBuId(Int32 buId, Boolean throwOnError, Object tag)
        {
            // BuId is compared with 0 here, whereas BEAllocationBasisEntry.ValidateBuId passes 1.
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }


        /// <summary>配賦元主科目ID検証</summary>
		public static bool ValidateFromKmkId(Int32 fromKmkId, Boolean throwOnError, Object tag)
        {
            // The source and destination checks differ only in caption, so the message text is
            // what tells a From failure from a To failure.
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか
                EntityValidator.CheckGreater(fromKmkId, 0, FromKmkIdCaption, tag);
            });
        }


        /// <summary>配賦元補助科目ID検証</summary>
		public static bool ValidateFromHojoId(Int32 fromHojoId, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(fromHojoId, 0, FromHojoIdCaption, tag);
            });
        }


        /// <summary>配賦元小科目ID検証</summary>
		public static bool ValidateFromShoId(Int32 fromShoId, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(fromShoId, 0, FromShoIdCaption, tag);
            });
        }

        /// <summary>配賦先主科目ID検証</summary>
		public static bool ValidateToKmkId(Int32 toKmkId, Boolean throwOnError, Object tag)
        {
            // Same check as ValidateFromKmkId, but under the destination caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか
                EntityValidator.CheckGreater(toKmkId, 0, ToKmkIdCaption, tag);
            });
        }


        /// <summary>配賦先補助科目ID検証</summary>
		public static bool ValidateToHojoId(Int32 toHojoId, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(toHojoId, 0, ToHojoIdCaption, tag);
            });
        }


        /// <summary>配賦先小科目ID検証</summary>
		public static bool ValidateToShoId(Int32 toShoId, Boolean throwOnError, Object tag)
        {
            // The last of the nine ID checks, and the last one Validate calls.
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(toShoId, 0, ToShoIdCaption, tag);
            });
        }
        #endregion

        #region フィールド
        /// <summary>仮科目ID</summary>
        private Int32 m_Id;

        /// <summary>会計区分ID</summary>
        private Int32 m_MgrId;

        /// <summary>事業ID</summary>
        private Int32 m_BuId;

        /// <summary>資金区分</summary>
        private bool m_FundTradeMode = true;        //資金区分=True:固定

        /// <summary>配賦元主科目ID</summary>
        private Int32 m_FromKmkId;

        /// <summary>配賦元補助科目ID</summary>
        private Int32 m_FromHojoId;

        /// <summary>配賦元小科目ID</summary>
        private Int32 m_FromShoId;

        /// <summary>配賦先主科目ID</summary>
        private Int32 m_ToKmkId;

        /// <summary>配賦先補助科目ID</summary>
        private Int32 m_ToHojoId;

        /// <summary>配賦先小科目ID</summary>
        private Int32 m_ToShoId;


        /// <summary>更新日付時間</summary>
        private DateTime m_UpdateTime;

        /// <summary>会計区分のロックステータス値</summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>事業のロックステータス値</summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>主科目のロックステータス値</summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>無効メッセージ</summary>
		private string m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 配賦仮科目のデフォルトコンストラクタ
        /// </summary>
        public BEAllocationTempKmk()
            : base()
        {
        }
        #endregion



        #region 公開プロパティ
        /// <summary>
        /// 仮科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 Id
        {
            // Checked by ValidateId like the other IDs on every Validate call.
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 会計区分ID
        /// </summary>
		[ToStringParameter]
		public Int32 MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }

        /// <summary>
        /// 事業ID
        /// </summary>
		[ToStringParameter]
		public Int32 BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }

        /// <summary>
        /// 資金区分
        /// </summary>
        public bool FundTradeMode
        {
            // Starts true from the field initializer. Validate never checks it, so any value is
            // kept as assigned.
            get { return m_FundTradeMode; }
            set { m_FundTradeMode = value; }
        }

        /// <summary>
        /// 配賦元主科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 FromKmkId
        {
            get { return m_FromKmkId; }
            set { m_FromKmkId = value; }
        }

        /// <summary>
        /// 配賦元補助科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 FromHojoId
        {
            get { return m_FromHojoId; }
            set { m_FromHojoId = value; }
        }

        /// <summary>
        /// 配賦元小科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 FromShoId
        {
            get { return m_FromShoId; }
            set { m_FromShoId = value; }
        }

        /// <summary>
        /// 配賦先主科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 ToKmkId
        {
            get { return m_ToKmkId; }
            set { m_ToKmkId = value; }
        }

        /// <summary>
        /// 配賦先補助科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 ToHojoId
        {
            get { return m_ToHojoId; }
            set { m_ToHojoId = value; }
        }

        /// <summary>
        /// 配賦先小科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 ToShoId
        {
            get { return m_ToShoId; }
            set { m_ToShoId = value; }
        }


        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            // Not part of Validate, and the value is stored as given.
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        #endregion

        #region パブリックメソッド
        #region IBusinessEntityBase メンバ
        /// <summary>
        /// 検証
        /// </summary>
		public Boolean Validate()
        {
            // Nine checks in a fixed order: Id, MgrId, BuId, the three source IDs, then the three
            // destination IDs.
            System.Text.StringBuilder messageBuilder = new StringBuilder();

            m_InvalidMessage = string.Empty;

            // Separate try blocks let every failing ID add its message instead of stopping at the
            // first. The value itself goes in as the tag.
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine puts each failure on its own line in the stored text.
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateFromKmkId(this.FromKmkId, true, this.FromKmkId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateFromHojoId(this.FromHojoId, true, this.FromHojoId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateFromShoId(this.FromShoId, true, this.FromShoId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateToKmkId(this.ToKmkId, true, this.ToKmkId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateToHojoId(this.ToHojoId, true, this.ToHojoId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateToShoId(this.ToShoId, true, this.ToShoId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }

            // An empty builder means none of the nine checks threw.
            if (messageBuilder.Length <= 0)
            {
                return true;
            }

            // Only a failed run stores text here, and the text is cleared at the start of the next
            // Validate.
            m_InvalidMessage = messageBuilder.ToString();
            return false;
        }

        /// <summary>
        /// 無効メッセージの取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Empty before the first Validate call and after any run that passed.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 配賦仮科目のコピー
        /// </summary>
        /// <param name="obj">配賦仮科目「コピー先」</param>
        public void CopyTo(BEAllocationTempKmk obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo. This overload only narrows
            // the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 配賦仮科目の複製
        /// </summary>
        /// <returns>配賦仮科目</returns>
        public new BEAllocationTempKmk Clone()
        {
            // Hides the base Clone with a typed result. The cast throws InvalidCastException if
            // the base returns another type.
            return (BEAllocationTempKmk)base.Clone();
        }

        /// <summary>
        /// マスタ名称を返す
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always yields MasterName alone, whatever the field values.
                System.Text.StringBuilder entryNameBuilder = new StringBuilder();
                entryNameBuilder.Append(MasterName);

                return entryNameBuilder.ToString();
            }
        }
        #endregion
        #endregion
    }
}

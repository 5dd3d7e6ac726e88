/*
 * Models one destination row of an allocation basis: the owning basis ID, the destination IDs
 * MgrId, BuId, KmkId, HojoId and ShoId, and two ratios. AllocationBasisEntryComparer uses those
 * five IDs to detect duplicate rows. Each static Validate method wraps EntityValidator checks in
 * ValidateItemHelper. Validate calls every check with throwOnError true and catches each failure
 * separately, so all failures are collected one per line. ValidateManualRatio is the one instance
 * check because its range depends on KmkId, so KmkId must be set before validating.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦基準内容
    /// </summary>
	[Serializable]
    public class BEAllocationBasisEntry : BusinessEntityBase, IMasterEntity
    {
        #region 定数、静的

        /// 物理テーブル名
        public const string PhysicalTableName = "AllocationBasisEntry";
        /// マスタ名称
        public const string MasterName = "配賦基準内容";

        /// <summary>配賦基準ID項目名</summary>
        public const string AllocationBasisIdCaption = "配賦基準ID";
        /// <summary>配賦先会計区分ID項目名</summary>
        public const string MgrIdCaption = "配賦先会計区分ID";
        /// <summary>配賦先事業ID項目名</summary>
        public const string BuIdCaption = "配賦先事業ID";
        /// <summary>配賦先主科目ID項目名</summary>
        public const string KmkIdCaption = "配賦先主科目ID";
        /// <summary>配賦先補助科目ID項目名</summary>
        public const string HojoIdCaption = "配賦先補助・中科目ID";
        /// <summary>配賦先小科目ID項目名</summary>
        public const string ShoIdCaption = "配賦先小科目ID";
        /// <summary>比率（配賦率入力用）項目名</summary>
        public const string ManualRatioCaption = "比率（配賦率入力用）";
        /// <summary>比率（実績配賦用）項目名</summary>
        public const string CalculationRatioCaption = "比率（実績配賦用）";

        /// <summary>比率（配賦率入力用）最小値</summary>
        private const decimal MinimumManualRatio = -99999999999.99m;
        /// <summary>比率（配賦率入力用）最大値</summary>
        private const decimal MaxManualRatio = 999999999999.99m;
        /// <summary>比率（実績配賦用）最小値</summary>
        private const decimal MinimumCalculationRatio = -999.99m;

        /// <summary>比率（実績配賦用）最大値</summary>
        private const decimal MaxCalculationRatio = 9999.99m;


        /// <summary>配賦基準ID検証</summary>
		public static bool ValidateAllocationBasisId(Int32 allocationBasisId, Boolean throwOnError, Object tag)
        {
            // Every static check in this region shares one pattern: with throwOnError true a
            // failure surfaces as TormetoBEException, which Validate catches and records.
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか
                EntityValidator.CheckGreater(allocationBasisId, 0, AllocationBasisIdCaption, tag);
            });
        }


        /// <summary>配賦先会計区分ID検証</summary>
		public static bool ValidateMgrId(Int32 mgrId, Boolean throwOnError, Object tag)
        {
            // The bound passed here is 1, while the KmkId, HojoId and ShoId checks below pass 0.
            return ValidateItemHelper(throwOnError, () =>
            {
                //1以上か
                EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
            });
        }


        /// <summary>配賦先事業ID検証</summary>
		public static bool ValidateBuId(Int32 buId, Boolean throwOnError, Object tag)
        {
            // BuId also uses 1 here, whereas BEAllocationTempKmk.ValidateBuId passes 0 for its
            // BuId.
            return ValidateItemHelper(throwOnError, () =>
            {
                //1以上か                
                EntityValidator.CheckGreater(buId, 1, BuIdCaption, tag);
            });
        }


        /// <summary>配賦先主科目ID検証</summary>
		public static bool ValidateKmkId(Int32 kmkId, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか
                EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
            });
        }


        /// <summary>配賦先補助科目ID検証</summary>
		public static bool ValidateHojoId(Int32 hojoId, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
            });
        }


        /// <summary>配賦先小科目ID検証</summary>
		public static bool ValidateShoId(Int32 shoId, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                //0より大きいか                
                EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
            });
        }


        /// <summary>比率（配賦率入力用）検証</summary>
		public Boolean ValidateManualRatio(decimal manualRatio, Boolean throwOnError, Object tag)
        {
            // KmkId 0 selects the wide range from the MinimumManualRatio and MaxManualRatio
            // constants. Example: 12345 lies under 999999999999.99, so it passes with KmkId 0.
            // With KmkId 7 it exceeds 9999.99 and fails.
            if (this.KmkId == 0)
            {
                // CheckZeroEnd is given 2, matching the two decimal places of every bound used in
                // this method.
                return ValidateItemHelper(throwOnError, () =>
                {
                    //値のチェック
                    EntityValidator.CheckZeroEnd(manualRatio, 2, ManualRatioCaption, tag);  //ゼロサプレスチェック
                    EntityValidator.CheckGreater(manualRatio, MinimumManualRatio, ManualRatioCaption, tag);     //以上
                    EntityValidator.CheckLessThan(manualRatio, MaxManualRatio);	//未満			
                });
            }

            // Reached for any nonzero KmkId, negatives included, since only 0 takes the branch
            // above.
            return ValidateItemHelper(throwOnError, () =>
            {
                //値のチェック
                EntityValidator.CheckZeroEnd(manualRatio, 2, ManualRatioCaption, tag);  //ゼロサプレスチェック
                // These literal bounds equal the MinimumCalculationRatio and MaxCalculationRatio
                // values.
                EntityValidator.CheckGreater(manualRatio, -999.99m, ManualRatioCaption, tag);     //以上
                EntityValidator.CheckLessThan(manualRatio, 9999.99m);	//未満			
            });

        }


        /// <summary>比率（実績配賦用）検証</summary>
		public static bool ValidateCalculationRatio(decimal calculationRatio, Boolean throwOnError, Object tag)
        {
            // Static, unlike ValidateManualRatio, because this range does not depend on any other
            // field.
            return ValidateItemHelper(throwOnError, () =>
            {
                //値のチェック
                EntityValidator.CheckZeroEnd(calculationRatio, 2, CalculationRatioCaption, tag);  //ゼロサプレスチェック
                EntityValidator.CheckGreater(calculationRatio, MinimumCalculationRatio, CalculationRatioCaption, tag);     //以上
                EntityValidator.CheckLessThan(calculationRatio, MaxCalculationRatio);	//未満
            });
        }

        #endregion

        #region フィールド
        /// <summary>配賦基準ID</summary>
        private Int32 m_AllocationBasisId;

        /// <summary>配賦先会計区分ID</summary>
        private Int32 m_MgrId;

        /// <summary>配賦先事業ID</summary>
        private Int32 m_BuId;

        /// <summary>配賦先主科目ID</summary>
        private Int32 m_KmkId;

        /// <summary>配賦先補助科目ID</summary>
        private Int32 m_HojoId;

        /// <summary>配賦先小科目ID</summary>
        private Int32 m_ShoId;

        /// <summary>比率（配賦率入力用）</summary>
        private decimal m_ManualRatio;

        /// <summary>比率（実績配賦用）</summary>
        private decimal m_CalculationRatio;

        /// <summary>無効メッセージ</summary>
		private string m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 配賦基準内容のデフォルトコンストラクタ
        /// </summary>
        public BEAllocationBasisEntry()
            : base()
        {
        }
        #endregion



        #region 公開プロパティ
        /// <summary>
        /// 配賦基準ID
        /// </summary>
		[ToStringParameter]
		public Int32 AllocationBasisId
        {
            get { return m_AllocationBasisId; }
            set { m_AllocationBasisId = value; }
        }

        /// <summary>
        /// 配賦先会計区分ID
        /// </summary>
		[ToStringParameter]
		public Int32 MgrId
        {
            get { return m_MgrId; }
            set { m_MgrId = value; }
        }

        /// <summary>
        /// 配賦先事業ID
        /// </summary>
		[ToStringParameter]
		public Int32 BuId
        {
            get { return m_BuId; }
            set { m_BuId = value; }
        }

        /// <summary>
        /// 配賦先主科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }

        /// <summary>
        /// 配賦先補助科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }

        /// <summary>
        /// 配賦先小科目ID
        /// </summary>
		[ToStringParameter]
		public Int32 ShoId
        {
            get { return m_ShoId; }
            set { m_ShoId = value; }
        }

        /// <summary>
        /// 比率（配賦率入力用）
        /// </summary>
        public decimal ManualRatio
        {
            // Neither ratio carries the ToStringParameter attribute that the ID properties have.
            get { return m_ManualRatio; }
            set { m_ManualRatio = value; }
        }

        /// <summary>
        /// 比率（実績配賦用）
        /// </summary>
        public decimal CalculationRatio
        {
            get { return m_CalculationRatio; }
            set { m_CalculationRatio = value; }
        }
        #endregion

        #region パブリックメソッド
        #region IBusinessEntityBase メンバ
        /// <summary>
        /// 検証
        /// </summary>
		public Boolean Validate()
        {
            // Checks run in a fixed order: basis ID, the five destination IDs, then both ratios.
            System.Text.StringBuilder messageBuilder = new StringBuilder();

            m_InvalidMessage = string.Empty;

            // Each check has its own try block, so one failure does not stop the rest. The field
            // value itself is passed as the tag.
            try
            {
                ValidateAllocationBasisId(this.AllocationBasisId, true, this.AllocationBasisId);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine ends each message with a newline, giving one line per failed field in
                // the stored text.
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
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateShoId(this.ShoId, true, this.ShoId);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                // Uses whatever KmkId holds at this point to pick the ratio range.
                ValidateManualRatio(this.ManualRatio, true, this.ManualRatio);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }
            try
            {
                ValidateCalculationRatio(this.CalculationRatio, true, this.CalculationRatio);
            }
            catch (TormetoBEException ex)
            {
                messageBuilder.AppendLine(ex.Message);
            }


            // An empty builder means none of the eight checks threw.
            if (messageBuilder.Length <= 0)
            {
                return true;
            }

            // Only a failed run stores text, and GetInvalidMessage returns it.
            m_InvalidMessage = messageBuilder.ToString();
            return false;
        }

        /// <summary>
        /// 無効メッセージの取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Holds the text from the last failed Validate call, and is empty before any call or
            // after a pass.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 配賦基準のコピー
        /// </summary>
        /// <param name="obj">配賦基準「コピー先」</param>
        public void CopyTo(BEAllocationBasisEntry obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 配賦基準の複製
        /// </summary>
        /// <returns>配賦基準</returns>
        public new BEAllocationBasisEntry Clone()
        {
            // Hides the base Clone with a typed result. The cast throws InvalidCastException if
            // the base returns another type.
            return (BEAllocationBasisEntry)base.Clone();
        }

        /// <summary>
        /// マスタ名称を返す
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always yields MasterName alone. No field values are added to the display text.
                System.Text.StringBuilder entryNameBuilder = new StringBuilder();
                entryNameBuilder.Append(MasterName);

                return entryNameBuilder.ToString();
            }
        }
        #endregion
        #endregion
    }
}

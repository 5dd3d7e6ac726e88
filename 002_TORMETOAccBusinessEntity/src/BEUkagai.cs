/*
 * Represents an ukagai as one header plus three lists of detail rows, remark rows and shikin rows,
 * and checks them in a fixed order. Validate runs the header check first, then walks each list in
 * turn and stops at the first row that fails. A failing row leaves one line in the stored message
 * for each of its fields that failed. The row checks and GetInvalidMessage share the single
 * message field. Id and UpdateTime are not stored separately but read and write through Header.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 伺書Entityクラス
    /// </summary>
    [Serializable]
    public class BEUkagai : BusinessEntityBase, ICloneable, IBusinessEntityBase, IEntityId, IEntityUpdateTime
    {
        #region コンストラクタ
        /// <summary>
        /// 伺書クラスのインスタンスを初期化する
        /// </summary>
        public BEUkagai()
        {
            // Starting with a header and empty lists lets Validate call Header.Validate and
            // FirstOrDefault without null checks. An entity that has been built but not filled
            // therefore passes the list stages with no rows examined.
            this.Header = new BEUkagaiHeader();
            this.DataList = new List<BEUkagaiData>();
            this.RemList = new List<BEUkagaiRem>();
            this.ShikinList = new List<BEUkagaiShikin>();
            // The flag starts as true for every new instance. ChangeJournalNumber gets no
            // assignment, so it starts false.
            this.TaxOrgMoneyCalcedByAs = true; 
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ヘッダ情報
        /// </summary>
        public BEUkagaiHeader Header
        {
            get;
            // The setter accepts null. With a null Header, Id, UpdateTime and Validate all throw
            // NullReferenceException when they reach it.
            set;
        }
        /// <summary>
        /// 伺書情報明細リスト
        /// </summary>
        public List<BEUkagaiData> DataList
        {
            get;
            // Each list can be replaced through its setter. If one is set to null, Validate throws
            // ArgumentNullException from FirstOrDefault when it reaches that list.
            set;
        }
        /// <summary>
        /// 伺書摘要以外のタグ情報リスト
        /// </summary>
        public List<BEUkagaiRem> RemList
        {
            get;
            set;
        }
        /// <summary>
        /// 伺書資金取引情報リスト
        /// </summary>
        public List<BEUkagaiShikin> ShikinList
        {
            get;
            set;
        }
        /// <summary>
        /// 仕訳番号を変更すべきかどうかを示す値
        /// </summary>
        public bool ChangeJournalNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 本体金額を金額から再計算するかどうかを判別するフラグ
        /// </summary>
        public bool TaxOrgMoneyCalcedByAs { get; set;}
        #endregion

        #region 変数
        /// <summary>エラーメッセージ格納</summary>
        private string m_InvalidMessage = String.Empty;
        #endregion

        #region 基底クラスの処理のオーバーライド
        #region 公開処理
        /// <summary>
        /// Invalid時のエラーメッセージを返します
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // The message belongs to the most recent failing stage. For a failing row it holds
            // that row's lines only, not messages from earlier rows.
            return this.m_InvalidMessage;
        }
        #endregion

        #region 非公開処理
        #region Validate

        /// <summary>
        /// 情報の正当性を検証する。
        /// </summary>
        /// <returns>検証結果 (true:正当 false:不当）</returns>
        public bool Validate()
        {

            // ヘッダ情報のバリデート処理呼び出し
            if (!this.Header.Validate())
            {
                // A header failure copies the header's own message and returns at once, so no row
                // in any list is checked.
                this.m_InvalidMessage = this.Header.GetInvalidMessage();
                return false;
            }

            // 伺書情報明細のバリデート処理呼び出し
            if (this.DataList.FirstOrDefault(data => !ValidateData(data)) != null)
            {
                // FirstOrDefault calls ValidateData row by row and stops at the first false. For
                // example, with three rows where the second fails, rows one and two are checked,
                // the third is skipped, and the message holds the second row's lines.
                return false;
            }
            // 伺書摘要以外のタグ情報のバリデート処理呼び出し
            if (this.RemList.FirstOrDefault(rem => !ValidateRem(rem)) != null)
            {
                // Only reached when every detail row passed, so a remark failure means the detail
                // rows were already accepted.
                return false;
            }

            // 伺書資金取引情報バリデート処理呼び出し
            if (this.ShikinList.FirstOrDefault(shikin => !ValidateShikin(shikin)) != null)
            {
                // The shikin rows are checked last and follow the same first-failure stop.
                return false;
            }

            // Validate itself never clears the message. After success, the message is empty if any
            // row was checked, because each row check clears it. With all three lists empty, it
            // keeps whatever an earlier call left.
            return true;
        }
        
        /// <summary>
        /// Each field check runs in its own try block, so every field of the row is checked even
        /// after an earlier one fails. The message lines appear in the same order as the calls.
        /// </summary>
        private bool ValidateData(BEUkagaiData data)
        {
            System.Text.StringBuilder sbInvalidMessage = new System.Text.StringBuilder();
            // Clearing at the start of each row means a passing row wipes out messages from
            // earlier rows. Only a failing row, which ends the walk, leaves text behind.
            this.m_InvalidMessage = string.Empty;
		    try
		    {
    		    // Only TormetoBEException is caught and turned into a message. Any other
    		    // exception escapes and ends the whole Validate call.
    		    BEUkagaiData.ValidateId(data.Id, true, data.Id);
    		}
            catch (TormetoBEException ex)
            {
                // AppendLine adds a line break after each message, so two failing fields, such as
                // MgrId and Money, give a two-line message.
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateMgrId(data.MgrId, true, data.MgrId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateNumber(data.Number, true, data.Number);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateDrCrMode(data.DrCrMode, true, data.DrCrMode);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateCreateDate(data.CreateDate, true, data.CreateDate);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateApprovalDate(data.ApprovalDate, true, data.ApprovalDate);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateEnforceDate(data.EnforceDate, true, data.EnforceDate);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateTransDate(data.TransDate, true, data.TransDate);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateLineNumber(data.LineNumber, true, data.LineNumber);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateTaxCalcMode(data.TaxCalcMode, true, data.TaxCalcMode);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateBuId(data.BuId, true, data.BuId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateKmkId(data.KmkId, true, data.KmkId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateHojoId(data.HojoId, true, data.HojoId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateShoId(data.ShoId, true, data.ShoId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateTaxClassId(data.TaxClassId, true, data.TaxClassId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateTaxKmkId(data.TaxKmkId, true, data.TaxKmkId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateMoney(data.Money, true, data.Money);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateTaxMoney(data.TaxMoney, true, data.TaxMoney);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateTaxOrgMoney(data.TaxOrgMoney, true, data.TaxOrgMoney);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateReserveStr1(data.ReserveStr1, true, data.ReserveStr1);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateReserveStr2(data.ReserveStr2, true, data.ReserveStr2);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateReserveStr3(data.ReserveStr3, true, data.ReserveStr3);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateReserveStr4(data.ReserveStr4, true, data.ReserveStr4);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiData.ValidateReserveStr5(data.ReserveStr5, true, data.ReserveStr5);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
                 
            // Any caught failure makes the row fail. The accumulated lines become the stored
            // message, which GetInvalidMessage then returns.
            if(0 < sbInvalidMessage.Length)
            {
                this.m_InvalidMessage = sbInvalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same collect-then-decide pattern as ValidateData, applied to the seven remark
        /// fields through the static BEUkagaiRem checks.
        /// </summary>
        private bool ValidateRem(BEUkagaiRem rem)
        {
            System.Text.StringBuilder sbInvalidMessage = new System.Text.StringBuilder();
            this.m_InvalidMessage = string.Empty;
		    try
		    {
    		    BEUkagaiRem.ValidateId(rem.Id, true, rem.Id);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiRem.ValidateLineNumber(rem.LineNumber, true, rem.LineNumber);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiRem.ValidateNumber1(rem.Number1, true, rem.Number1);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiRem.ValidateNumber2(rem.Number2, true, rem.Number2);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiRem.ValidateLabelId(rem.LabelId, true, rem.LabelId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiRem.ValidateLabelString(rem.LabelString, true, rem.LabelString);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiRem.ValidateSummary(rem.Summary, true, rem.Summary);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
                 
            // Each failing remark field adds one line, so a row with three bad fields yields three
            // lines.
            if(0 < sbInvalidMessage.Length)
            {
                this.m_InvalidMessage = sbInvalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the nine fields of a shikin row through the static BEUkagaiShikin checks,
        /// collecting every failure before deciding.
        /// </summary>
        private bool ValidateShikin(BEUkagaiShikin shikin)
        {
            System.Text.StringBuilder sbInvalidMessage = new System.Text.StringBuilder();
            this.m_InvalidMessage = string.Empty;
		    try
		    {
    		    BEUkagaiShikin.ValidateId(shikin.Id, true, shikin.Id);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateDrCrMode(shikin.DrCrMode, true, shikin.DrCrMode);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateLineNumber(shikin.LineNumber, true, shikin.LineNumber);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateShikinKmkId(shikin.ShikinKmkId, true, shikin.ShikinKmkId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateShikinCyuId(shikin.ShikinCyuId, true, shikin.ShikinCyuId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateShikinShoId(shikin.ShikinShoId, true, shikin.ShikinShoId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateTaxShikinKmkId(shikin.TaxShikinKmkId, true, shikin.TaxShikinKmkId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateTaxShikinCyuId(shikin.TaxShikinCyuId, true, shikin.TaxShikinCyuId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
		    try
		    {
    		    BEUkagaiShikin.ValidateTaxShikinShoId(shikin.TaxShikinShoId, true, shikin.TaxShikinShoId);
    		}
            catch (TormetoBEException ex)
            {
                sbInvalidMessage.AppendLine(ex.Message);
            }
                 
            // The returned result comes only from the builder's length, so a check that returns
            // normally counts as a pass.
            if(0 < sbInvalidMessage.Length)
            {
                this.m_InvalidMessage = sbInvalidMessage.ToString();
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #endregion

        #region IBusinessEntityコンポーネント
        #region 公開処理
        #region プロパティ
        /// <summary>
        /// 内部Id
        /// </summary>
        public Int32 Id {
            // Reads and writes go straight to Header, so replacing Header also changes the Id this
            // entity reports. No separate copy of the value is kept.
            get  {
                return this.Header.Id;
            }
            set {
                this.Header.Id = value;
            }
        }
        /// <summary>
        /// 更新時刻
        /// </summary>
        public DateTime UpdateTime {
            // Like Id, this value lives only in Header and follows it when Header is replaced.
            get  {
                return this.Header.UpdateTime;
            }
            set {
                this.Header.UpdateTime = value;
            }
        }
      
      #endregion
    #endregion
    #endregion

    #region マスタ属性
    /// <summary>
    /// 物理テーブル名
    /// </summary>
    public const string PhysicalTableName = "Ukagai";
    /// <summary>
    /// マスタ名
    /// </summary>
    public const string MasterName = "伺書";
    #endregion

    }
}

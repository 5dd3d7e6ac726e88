/*
 * Holds one journal entry as a header plus lists of detail lines, remark comments and fund rows, a
 * key set for special shokuchi data and a Keiri record, and checks that they are valid. Validate
 * checks the header first, then each detail, remark and fund row in list order, and checks the
 * Keiri record only when the header's input program class is Keiri. Each row checker calls the row
 * type's static validators field by field, gathers the message of every TormetoBEException thrown,
 * and stores the joined text in m_InvalidMessage. GetInvalidMessage returns that text, so call it
 * after Validate returns false. Id and UpdateTime have no storage of their own and read and write
 * the header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳
    /// </summary>
    [Serializable()]
    public class BEJournal : BusinessEntityBase, ICloneable, IJournal<BEJournalHeader, BEJournalData>
    {
        #region 定数定義
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "Journal";

        /// <summary>マスタ名</summary>
        public const string MasterName = "仕訳";
        #endregion

        /// <summary>エラーメッセージ格納用</summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEJournal()
        {
            // Every member starts non-null so that Validate can call Find on each list and the
            // Header and Keiri checks can run without null tests. If a caller later sets one of
            // these properties to null, Validate will throw a NullReferenceException instead of
            // returning false.
            Header = new BEJournalHeader();
            DataList = new List<BEJournalData>();
            RemList = new List<BEJournalRem>();
            ShikinList = new List<BEJournalShikin>();
            // The set is built with JournalDataUniqueKeyEqualityComparer, so whether two keys
            // count as the same entry is decided by that comparer and not by object reference.
            SpecialShokuchiSet = new HashSet<IJournalDataUniqueKey>(new JournalDataUniqueKeyEqualityComparer());
            Keiri = new BEJournalKeiri();
        }

        /// <summary>
        /// 仕訳ヘッダ
        /// </summary>
        public BEJournalHeader Header { get; set; }

        /// <summary>
        /// 仕訳データリスト
        /// </summary>
        public List<BEJournalData> DataList { get; set; }

        /// <summary>
        /// 摘要コメントリスト
        /// </summary>
        public List<BEJournalRem> RemList { get; set; }

        /// <summary>
        /// 仕訳資金リスト
        /// </summary>
        public List<BEJournalShikin> ShikinList { get; set; }

        /// <summary>
        /// 特殊諸口データのキー集合
        /// </summary>
        [XmlIgnore]
        public HashSet<IJournalDataUniqueKey> SpecialShokuchiSet { get; set; }

        /// <summary>
        /// 経理情報
        /// </summary>
        public BEJournalKeiri Keiri { get; set; }

        /// <summary>
        /// 資金取引モードかどうか
        /// </summary>
        public bool FundTradeMode { get; set; }

        /// <summary>
        /// 非同期更新用伝票番号変更フラグ
        /// </summary>
        public bool ChangeJournalNumber { get; set; }

        #region 仕訳情報のチェック
        /// <summary>
        /// 仕訳情報の妥当性チェックを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // The header is checked before any row. On failure its own message is copied into
            // m_InvalidMessage and the method returns at once, so row errors are not gathered in
            // the same call.
            if (!this.Header.Validate())
            {
                m_InvalidMessage = Header.GetInvalidMessage();
                return false;
            }

            // List.Find runs the predicate on each element in order and stops at the first match.
            // A non-null result therefore means some detail line failed. m_InvalidMessage then
            // holds only that line's errors, and later lines are not checked. An empty list
            // passes.
            if (null != DataList.Find(journalData => !ValidateJournalData(journalData)))
            {
                return false;
            }

            // Runs only after every detail line has passed. It stops at the first remark row that
            // fails, and m_InvalidMessage holds that row's messages.
            if (null != RemList.Find(journalRem => !ValidateJournalRem(journalRem)))
            {
                return false;
            }

            // Fund rows are checked last of the three lists and follow the same first-failure
            // rule, so at most one row's errors are reported per call.
            if (null != ShikinList.Find(journalshikin => !ValidateJournalShikin(journalshikin)))
            {
                return false;
            }

            // The Keiri record is checked only when the header's InputProgramClass equals
            // InputProgramClass.Keiri. For any other class its contents are not looked at, even if
            // they would fail.
            if (InputProgramClass.Keiri == Header.InputProgramClass)
            {
                // Reached only after the header and all rows have passed, so a failure here leaves
                // only the Keiri messages in m_InvalidMessage.
                if (!ValidateJournalKeiri(Keiri))
                {
                    return false;
                }
            }

            // Returning true means the header, every row in the three lists and, when it applies,
            // the Keiri record all passed.
            return true;
        }

        /// <summary>
        /// 仕訳データのチェック
        /// </summary>
        /// <param name="journalData"></param>
        /// <returns></returns>
        private bool ValidateJournalData(BEJournalData journalData)
        {
            // The message is cleared at the start of each row check, so a row that passes leaves
            // m_InvalidMessage empty. The builder gathers the messages from this row only.
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = String.Empty;

            // Id
            try { BEJournalData.ValidateId(journalData.Id, true, journalData.Id); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 貸借モード
            try { BEJournalData.ValidateDrCrMode(journalData.DrCrMode, true, journalData.DrCrMode); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 状態
            try { BEJournalData.ValidateState(journalData.State, true, journalData.State); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 税計算モード
            try { BEJournalData.ValidateTaxCalcMode(journalData.TaxCalcMode, true, journalData.TaxCalcMode); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 部門
            try { BEJournalData.ValidateBuId(journalData.BuId, true, journalData.BuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 科目
            try { BEJournalData.ValidateKmkId(journalData.KmkId, true, journalData.KmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 補助
            try { BEJournalData.ValidateHojoId(journalData.HojoId, true, journalData.HojoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 集計
            try { BEJournalData.ValidateShoId(journalData.ShoId, true, journalData.ShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 課税区分
            try { BEJournalData.ValidateTaxClassId(journalData.TaxClassId, true, journalData.TaxClassId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 税科目
            try { BEJournalData.ValidateTaxKmkId(journalData.TaxKmkId, true, journalData.TaxKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 金額
            try { BEJournalData.ValidateMoney(journalData.Money, true, journalData.Money); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税
            try { BEJournalData.ValidateTaxMoney(journalData.TaxMoney, true, journalData.TaxMoney); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税（元）
            try { BEJournalData.ValidateTaxOrgMoney(journalData.TaxOrgMoney, true, journalData.TaxOrgMoney); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手部門
            try { BEJournalData.ValidateMatchBuId(journalData.MatchBuId, true, journalData.MatchBuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手科目
            try { BEJournalData.ValidateMatchKmkId(journalData.MatchKmkId, true, journalData.MatchKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手補助
            try { BEJournalData.ValidateMatchHojoId(journalData.MatchHojoId, true, journalData.MatchHojoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手集計
            try { BEJournalData.ValidateMatchShoId(journalData.MatchShoId, true, journalData.MatchShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手課税区分
            try { BEJournalData.ValidateMatchTaxClassId(journalData.MatchTaxClassId, true, journalData.MatchTaxClassId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手消費税
            try { BEJournalData.ValidateMatchTaxMoney(journalData.MatchTaxMoney, true, journalData.MatchTaxMoney); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手消費税(元)
            try { BEJournalData.ValidateMatchTaxOrgMoney(journalData.MatchTaxOrgMoney, true, journalData.MatchTaxOrgMoney); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // スタンプ
            try { BEJournalData.ValidateStamp(journalData.Stamp, true, journalData.Stamp); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 支払処理状態
            try { BEJournalData.ValidateBankTransferState(journalData.BankTransferState, true, journalData.BankTransferState); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }
            
            // Each field sits in its own try/catch, so one bad field does not stop the checks that
            // follow it. The builder ends up with one line per failing field, in the order written
            // above. For example, if only Money and Stamp fail, the message has two lines with the
            // Money error first. AppendLine adds a line break even when the exception message is
            // empty, so any TormetoBEException makes the length positive and the row fail.
            // Exceptions of any other type are not caught and leave Validate.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            // No validator threw, so m_InvalidMessage stays empty from the reset above.
            return true;
        }

        /// <summary>
        /// 仕訳摘要コメントのチェック
        /// </summary>
        /// <param name="journalRem"></param>
        /// <returns></returns>
        private bool ValidateJournalRem(BEJournalRem journalRem)
        {
            // The message is reset for each remark row, just as it is for detail lines, so earlier
            // results from other rows do not carry over.
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = String.Empty;

            // Id
            try { BEJournalRem.ValidateId(journalRem.Id, true, journalRem.Id); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 番号欄1
            try { BEJournalRem.ValidateNumber1(journalRem.Number1, true, journalRem.Number1); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 番号欄2
            try { BEJournalRem.ValidateNumber2(journalRem.Number2, true, journalRem.Number2); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 小ラベルID
            try { BEJournalRem.ValidateLabelId(journalRem.LabelId, true, journalRem.LabelId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 小ラベル文字列
            try { BEJournalRem.ValidateLabelString(journalRem.LabelString, true, journalRem.LabelString); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 入金区分
            try { BEJournalRem.ValidateInTranType(journalRem.InTranType, true, journalRem.InTranType); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 摘要
            try { BEJournalRem.ValidateSummary(journalRem.Summary, true, journalRem.Summary); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // Any caught message, one line per failing field from Id through Summary, marks the
            // remark row as invalid.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 仕訳資金情報のチェック
        /// </summary>
        /// <param name="journalShikin"></param>
        /// <returns></returns>
        private bool ValidateJournalShikin(BEJournalShikin journalShikin)
        {
            // The message is reset for this fund row. Every validator below runs even after an
            // earlier one fails, so all bad IDs in the row are reported together.
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = String.Empty;

            // ヘッダId
            try { BEJournalShikin.ValidateHeaderId(journalShikin.HeaderId, true, journalShikin.HeaderId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 貸借モード
            try { BEJournalShikin.ValidateDrCrMode(journalShikin.DrCrMode, true, journalShikin.DrCrMode); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 行No
            try { BEJournalShikin.ValidateLineNumber(journalShikin.LineNumber, true, journalShikin.LineNumber); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金科目ID
            try { BEJournalShikin.ValidateShikinKmkId(journalShikin.ShikinKmkId, true, journalShikin.ShikinKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金中科目ID
            try { BEJournalShikin.ValidateShikinCyuId(journalShikin.ShikinCyuId, true, journalShikin.ShikinCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 資金小科目ID
            try { BEJournalShikin.ValidateShikinShoId(journalShikin.ShikinShoId, true, journalShikin.ShikinShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手資金科目ID
            try { BEJournalShikin.ValidateMatchShikinKmkId(journalShikin.MatchShikinKmkId, true, journalShikin.MatchShikinKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手資金中科目ID
            try { BEJournalShikin.ValidateMatchShikinCyuId(journalShikin.MatchShikinCyuId, true, journalShikin.MatchShikinCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 相手資金小科目ID
            try { BEJournalShikin.ValidateMatchShikinShoId(journalShikin.MatchShikinShoId, true, journalShikin.MatchShikinShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税資金科目ID
            try { BEJournalShikin.ValidateTaxShikinKmkId(journalShikin.TaxShikinKmkId, true, journalShikin.TaxShikinKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税資金中科目ID
            try { BEJournalShikin.ValidateTaxShikinCyuId(journalShikin.TaxShikinCyuId, true, journalShikin.TaxShikinCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 消費税資金小科目ID
            try { BEJournalShikin.ValidateTaxShikinShoId(journalShikin.TaxShikinShoId, true, journalShikin.TaxShikinShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF直接法資金科目ID
            try { BEJournalShikin.ValidateCfDirectKmkId(journalShikin.CfDirectKmkId, true, journalShikin.CfDirectKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF直接法資金中科目ID
            try { BEJournalShikin.ValidateCfDirectCyuId(journalShikin.CfDirectCyuId, true, journalShikin.CfDirectCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF直接法資金小科目ID
            try { BEJournalShikin.ValidateCfDirectShoId(journalShikin.CfDirectShoId, true, journalShikin.CfDirectShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF直接法相手資金科目ID
            try { BEJournalShikin.ValidateMatchCfDirectKmkId(journalShikin.MatchCfDirectKmkId, true, journalShikin.MatchCfDirectKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF直接法相手資金中科目ID
            try { BEJournalShikin.ValidateMatchCfDirectCyuId(journalShikin.MatchCfDirectCyuId, true, journalShikin.MatchCfDirectCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF直接法相手資金小科目ID
            try { BEJournalShikin.ValidateMatchCfDirectShoId(journalShikin.MatchCfDirectShoId, true, journalShikin.MatchCfDirectShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF間接法資金科目ID
            try { BEJournalShikin.ValidateCfIndirectKmkId(journalShikin.CfIndirectKmkId, true, journalShikin.CfIndirectKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF間接法資金中科目ID
            try { BEJournalShikin.ValidateCfIndirectCyuId(journalShikin.CfIndirectCyuId, true, journalShikin.CfIndirectCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF間接法資金小科目ID
            try { BEJournalShikin.ValidateCfIndirectShoId(journalShikin.CfIndirectShoId, true, journalShikin.CfIndirectShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF間接法相手資金科目ID
            try { BEJournalShikin.ValidateMatchCfIndirectKmkId(journalShikin.MatchCfIndirectKmkId, true, journalShikin.MatchCfIndirectKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF間接法相手資金中科目ID
            try { BEJournalShikin.ValidateMatchCfIndirectCyuId(journalShikin.MatchCfIndirectCyuId, true, journalShikin.MatchCfIndirectCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF間接法相手資金小科目ID
            try { BEJournalShikin.ValidateMatchCfIndirectShoId(journalShikin.MatchCfIndirectShoId, true, journalShikin.MatchCfIndirectShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF調整資金科目ID
            try { BEJournalShikin.ValidateCfAdjustmentKmkId(journalShikin.CfAdjustmentKmkId, true, journalShikin.CfAdjustmentKmkId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF調整資金中科目ID
            try { BEJournalShikin.ValidateCfAdjustmentCyuId(journalShikin.CfAdjustmentCyuId, true, journalShikin.CfAdjustmentCyuId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // CF調整資金小科目ID
            try { BEJournalShikin.ValidateCfAdjustmentShoId(journalShikin.CfAdjustmentShoId, true, journalShikin.CfAdjustmentShoId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 正味ID
            try { BEJournalShikin.ValidateShomiId(journalShikin.ShomiId, true, journalShikin.ShomiId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 基金ID
            try { BEJournalShikin.ValidateKikinId(journalShikin.KikinId, true, journalShikin.KikinId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 副基金ID
            try { BEJournalShikin.ValidateSubKikinId(journalShikin.SubKikinId, true, journalShikin.SubKikinId); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // A positive length means at least one of the fund, CF, shomi or kikin ID validators
            // threw. The joined lines become the message that Validate leaves for the caller.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 経理情報のチェック
        /// </summary>
        /// <param name="journalKeiri"></param>
        /// <returns></returns>
        private bool ValidateJournalKeiri(BEJournalKeiri journalKeiri)
        {
            // The message is reset for the Keiri record. This method is only reached from Validate
            // when the input program class is Keiri.
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = String.Empty;

            // 仕訳Id
            try { BEJournalKeiri.ValidateId(journalKeiri.Id, true, journalKeiri.Id); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 明細入力形式
            try { BEJournalKeiri.ValidateDetailInputStyle(journalKeiri.DetailInputStyle, true, journalKeiri.DetailInputStyle); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 備考
            try { BEJournalKeiri.ValidateRemarks(journalKeiri.Remarks, true, journalKeiri.Remarks); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // 伝票形態
            try { BEJournalKeiri.ValidateVoucherMode(journalKeiri.VoucherMode, true, journalKeiri.VoucherMode); }
            catch (TormetoBEException ex) { sb.AppendLine(ex.Message); }

            // Any of the four Keiri field checks that threw adds its line here, which fails the
            // record and ends Validate with false.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns whatever the last header or row check wrote. Right after Validate returns
            // false, this is the error text of the part that failed first.
            return m_InvalidMessage;
        }
        #endregion

        /// <summary>
        /// ID（プロパティ名:ID）<br/>
        /// 内部的には値はヘッダを参照
        /// </summary>
        public int Id
        {
            // Writes through to Header.Id. If Header is replaced with another object, the
            // journal's Id becomes that object's Id.
            set
            {
                Header.Id = value;
            }
            // Reads Header.Id, so it throws if Header has been set to null.
            get
            {
                return Header.Id;
            }
        }

        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime UpdateTime
        {
            // Like Id, this reads the header's value, so the header is the only place it is
            // stored.
            get
            {
                return Header.UpdateTime;
            }
            // Writes through to Header.UpdateTime, so setting it here and setting it on the header
            // have the same effect.
            set
            {
                Header.UpdateTime = value;
            }
        }
    }
}

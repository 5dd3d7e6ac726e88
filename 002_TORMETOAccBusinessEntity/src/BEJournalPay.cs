/*
 * Holds one row of the JournalPay table: a line number, debit and credit account IDs at three
 * levels, a tax-class ID for each side, a lock state for the UI and an update time. Each ID has a
 * static validator that runs one EntityValidator check inside ValidateItemHelper. The instance
 * Validate calls all eight with throwOnError set to true, and it gathers every TormetoBEException
 * message into m_InvalidMessage, which GetInvalidMessage returns afterwards. Call Validate before
 * reading GetInvalidMessage, because the text only reflects the latest run. A List extension
 * numbers rows from 1 in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// ビジネスエンティティ：給与仕訳
    /// </summary>
    [global::System.Serializable]
    public class BEJournalPay : BusinessEntityBase, IKmkMasterLock, ICloneable, IMasterEntity, IEntityUpdateTime {
        #region 定数宣言

        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = @"JournalPay";

        /// <summary>
        /// マスター名
        /// </summary>
        public const string MasterName = "給与仕訳";

        /// <summary>
        /// 行番号:列名
        /// </summary>
        public const string LineNumberCaption = "行番号";

        /// <summary>
        /// 借方主科目ID:列名
        /// </summary>
        public const string DrKmkIdCaption = "借方主科目ID";

        /// <summary>
        /// 借方補助・中科目ID:列名
        /// </summary>
        public const string DrHojoIdCaption = "借方補助・中科目ID";

        /// <summary>
        /// 借方小科目ID:列名
        /// </summary>
        public const string DrShoIdCaption = "借方小科目ID";

        /// <summary>
        /// 借方税区分ID:列名
        /// </summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";

        /// <summary>
        /// 貸方主科目ID:列名
        /// </summary>
        public const string CrKmkIdCaption = "貸方主科目ID";

        /// <summary>
        /// 貸方補助・中科目ID:列名
        /// </summary>
        public const string CrHojoIdCaption = "貸方補助・中科目ID";

        /// <summary>
        /// 貸方小科目ID:列名
        /// </summary>
        public const string CrShoIdCaption = "貸方小科目ID";

        /// <summary>
        /// 貸方税区分ID:列名
        /// </summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";

        /// <summary>
        /// 更新日付時間:列名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion

        #region 検証
        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="drKmkId">借方主科目ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateDrKmkId(Int32 drKmkId, bool throwOnError, object tag) {
            // The check runs inside a lambda handed to ValidateItemHelper together with
            // throwOnError. Whether a failure throws or only yields false is decided there, not in
            // this method.
            return ValidateItemHelper(throwOnError, () => {
                // The only rule for the debit main account ID is EntityValidator.CheckGreater
                // against 0. The caption lets a failure message name the column, and tag is passed
                // through unchanged.
                EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="drHojoId">借方補助・中科目ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateDrHojoId(Int32 drHojoId, bool throwOnError, object tag) {
            // Same pattern as ValidateDrKmkId, with one CheckGreater against 0, applied here to
            // the debit sub/middle account ID under its own caption.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="drShoId">借方小科目ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateDrShoId(Int32 drShoId, bool throwOnError, object tag) {
            // The debit small account ID gets the same single CheckGreater against 0 and no other
            // rule.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="drTaxClassId">借方税区分ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateDrTaxClassId(Int32 drTaxClassId, bool throwOnError, object tag) {
            // The debit tax-class ID is held to the same bound of 0 as the account IDs.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="crKmkId">貸方主科目ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateCrKmkId(Int32 crKmkId, bool throwOnError, object tag) {
            // The credit-side validators mirror the debit ones, and this one checks the credit
            // main account ID against 0.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="crHojoId">貸方補助・中科目ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateCrHojoId(Int32 crHojoId, bool throwOnError, object tag) {
            // Credit sub/middle account ID, with the same CheckGreater rule and its own caption
            // for the message.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="crShoId">貸方小科目ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateCrShoId(Int32 crShoId, bool throwOnError, object tag) {
            // Credit small account ID, checked against 0 like its debit counterpart.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
            });
        }

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <param name="crTaxClassId">貸方税区分ID</param>
        /// <param name="throwOnError">エラーが検出されたときに例外をスローする場合はtrue、それ以外の場合はfalse</param>
        /// <param name="tag">追加情報</param>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public static bool ValidateCrTaxClassId(Int32 crTaxClassId, bool throwOnError, object tag) {
            // Credit tax-class ID, which is the last of the eight ID validators that Validate
            // calls.
            return ValidateItemHelper(throwOnError, () => {
                EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
            });
        }


        /// <summary>
        /// Holds the text of the latest Validate run. It is reset to empty at the start of each run
        /// and set only when at least one check failed, so GetInvalidMessage returns empty after a
        /// passing run.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public bool Validate() {
            // Collects one line per failing field, in the order the checks run: the debit IDs
            // first, then the credit IDs.
            StringBuilder invalidMessageBuilder = new StringBuilder();
            // Clearing before the checks stops a message from an earlier failed run from surviving
            // a later passing one.
            m_InvalidMessage = string.Empty;

            // Each check has its own try so that one failure does not stop the rest. Every failing
            // field adds one line to the message. Only TormetoBEException is caught; any other
            // exception leaves Validate. The value itself is passed as the tag.
            try { BEJournalPay.ValidateDrKmkId(this.DrKmkId, true, this.DrKmkId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEJournalPay.ValidateDrHojoId(this.DrHojoId, true, this.DrHojoId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEJournalPay.ValidateDrShoId(this.DrShoId, true, this.DrShoId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEJournalPay.ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            // Credit-side checks start here. A debit-side failure above does not skip them,
            // because each try stands alone.
            try { BEJournalPay.ValidateCrKmkId(this.CrKmkId, true, this.CrKmkId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEJournalPay.ValidateCrHojoId(this.CrHojoId, true, this.CrHojoId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEJournalPay.ValidateCrShoId(this.CrShoId, true, this.CrShoId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }
            try { BEJournalPay.ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId); } catch (TormetoBEException ex) { invalidMessageBuilder.AppendLine(ex.Message); }

            // Any appended line makes Length non-zero. For example, if DrShoId and CrShoId both
            // fail, AppendLine ends each message with a newline, the stored text has two lines,
            // and false is returned.
            if (invalidMessageBuilder.Length > 0) { m_InvalidMessage = invalidMessageBuilder.ToString(); return false; }
            // Reaching here means no check raised TormetoBEException, and m_InvalidMessage is
            // still empty from the reset. LineNumber, KmkLockType and UpdateTime are not among the
            // values checked.
            return true;
        }

        #endregion

        /// <summary>
        /// 科目マスタロック状態（UI層用）
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// Row position within a list. Validate does not check it, and unlike the ID properties it
        /// carries no ToStringParameter attribute. SetLineNumber below fills it from 1 upward.
        /// </summary>
        private int m_LineNumber;
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }

        /// <summary>
        /// Like the other seven IDs, this is a plain int whose setter enforces no range, so an
        /// out-of-range value is only reported when Validate runs.
        /// </summary>
        private int m_DrKmkId;
        /// <summary>
        /// 借方主科目ID
        /// </summary>
        [ToStringParameter]
        public int DrKmkId
        {
            get { return m_DrKmkId; }
            set { m_DrKmkId = value; }
        }

        private int m_DrHojoId;
        /// <summary>
        /// 借方補助・中科目ID
        /// </summary>
        [ToStringParameter]
        public int DrHojoId
        {
            get { return m_DrHojoId; }
            set { m_DrHojoId = value; }
        }

        private int m_DrShoId;
        /// <summary>
        /// 借方小科目ID
        /// </summary>
        [ToStringParameter]
        public int DrShoId
        {
            get { return m_DrShoId; }
            set { m_DrShoId = value; }
        }

        private int m_DrTaxClassId;
        /// <summary>
        /// 借方税区分ID
        /// </summary>
        [ToStringParameter]
        public int DrTaxClassId
        {
            get { return m_DrTaxClassId; }
            set { m_DrTaxClassId = value; }
        }

        private int m_CrKmkId;
        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        [ToStringParameter]
        public int CrKmkId
        {
            get { return m_CrKmkId; }
            set { m_CrKmkId = value; }
        }

        private int m_CrHojoId;
        /// <summary>
        /// 貸方補助・中科目ID
        /// </summary>
        [ToStringParameter]
        public int CrHojoId
        {
            get { return m_CrHojoId; }
            set { m_CrHojoId = value; }
        }

        private int m_CrShoId;
        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        [ToStringParameter]
        public int CrShoId
        {
            get { return m_CrShoId; }
            set { m_CrShoId = value; }
        }

        private int m_CrTaxClassId;
        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        [ToStringParameter]
        public int CrTaxClassId
        {
            get { return m_CrTaxClassId; }
            set { m_CrTaxClassId = value; }
        }

        /// <summary>
        /// The update time is stored as given; it is neither validated nor marked
        /// ToStringParameter.
        /// </summary>
        private DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// Returns the text from the most recent Validate call, or empty if Validate has not run or
        /// has passed.
        /// </summary>
        public string GetInvalidMessage() {
            return m_InvalidMessage;
        }

        public void CopyTo(BEJournalPay obj) {
            // Copying is left entirely to BusinessEntityBase.CopyTo; this overload only narrows
            // the parameter type to BEJournalPay.
            base.CopyTo(obj);
        }

        public new BEJournalPay Clone() {
            // The new modifier hides the base Clone, so only calls made through a BEJournalPay
            // reference reach this typed version. The cast throws InvalidCastException if the base
            // result is not a BEJournalPay.
            return (BEJournalPay)base.Clone();
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 対象データを表現する文字列
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder returnStr = new StringBuilder();

                // Only MasterName is appended and no field of the row is, so every instance shows
                // the same string.
                returnStr.Append(MasterName);
                return returnStr.ToString();
            }
        }

        #endregion

    }

    /// <summary>
    /// ビジネスエンティティ：給与仕訳に的する拡張メソッド群
    /// </summary>
    public static class BEJournalPayExtension {
        /// <summary>
        /// 行番号のセットは結構面倒なので、やっておくよ君
        /// </summary>
        /// <param name="beJournalPayList"></param>
        public static void SetLineNumber(this List<BEJournalPay> beJournalPayList) {
            // Numbering starts at 1, not 0.
            var number = 1;
            // ForEach visits the list in index order, so with three rows the first gets 1, the
            // second 2 and the third 3. An empty list is left unchanged, and any existing
            // LineNumber values are overwritten. A null list or a null element throws
            // NullReferenceException.
            beJournalPayList.ForEach(beJournalPay => {
                beJournalPay.LineNumber = number;
                // The lambda captures the counter, so incrementing after each assignment carries
                // the next number on to the following row.
                number = number + 1;
            });
        }
    }
}

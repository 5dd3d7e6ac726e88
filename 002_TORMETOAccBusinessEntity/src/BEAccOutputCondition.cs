namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Text;

    /// <summary>会計システムの出力条件クラスです。
    /// </summary>
    [Serializable]
    public class BEAccOutputCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>エラーメッセージ文言を返します。
        /// </summary>
        /// <returns>The invalid message.</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>会計システムの出力条件クラスの精査です。</summary>
        /// <returns>The validate.</returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>会計システムの出力条件クラスをコピーします。
        /// </summary>
        /// <param name="obj">The object.</param>
        public void CopyTo(BEAccOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい会計システムの出力条件クラスを生成して現在の会計システムの出力条件クラスの内容をコピーします。
        /// </summary>
        /// <returns>a new BEAccOutputCondition.</returns>
        public new BEAccOutputCondition Clone()
        {
            return (BEAccOutputCondition)base.Clone();
        }

        /// <summary>Gets or sets the type of the output method.
        /// </summary>
        /// <value>The type of the output method.</value>
        public OutputMethodType OutputMethodType
        {
            get;
            set;
        }

        /// <summary>Gets or sets the kmk hojo output condition.
        /// </summary>
        /// <value>The kmk hojo output condition.</value>
        public KmkHojoOutputCondition KmkHojoOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the kmk output condition.
        /// </summary>
        /// <value>The kmk output condition.</value>
        public KmkOutputCondition KmkOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the hojo output condition.
        /// </summary>
        /// <value>The hojo output condition.</value>
        public HojoOutputCondition HojoOutputCondition
        {
            get;
            set;
        }
        /// <summary>Gets or sets the sho output condition.
        /// </summary>
        /// <value>The sho output condition.</value>
        public HojoOutputCondition ShoOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the mgr bu output condition.
        /// </summary>
        /// <value>The mgr bu output condition.</value>
        public MgrBuOutputCondition MgrBuOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the mgr output condition.
        /// </summary>
        /// <value>The mgr output condition.</value>
        public MgrOutputCondition MgrOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the bu output condition.
        /// </summary>
        /// <value>The bu output condition.</value>
        public BuOutputCondition BuOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the tax class output condition.
        /// </summary>
        /// <value>The tax class output condition.</value>
        public TaxClassOutputCondition TaxClassOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the transfer output condition.
        /// </summary>
        /// <value>The transfer output condition.</value>
        public TransferOutputCondition TransferOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the input user output condition.
        /// </summary>
        /// <value>The input user output condition.</value>
        public InputUserOutputCondition InputUserOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the ukagai pattern output condition.
        /// </summary>
        /// <value>The ukagai pattern output condition.</value>
        public UkagaiPatternOutputCondition UkagaiPatternOutputCondition
        {
            get;
            set;
        }

        /// <summary>Gets or sets the type of the output sheet.
        /// </summary>
        /// <value>The type of the output sheet.</value>
        public OutputSheetTypeFlags OutputSheetType
        {
            get;
            set;
        }

        /// <summary>Gets or sets the type of the cf calc.
        /// </summary>
        /// <value>The type of the cf calc.</value>
        public CFCalcType CFCalcType
        {
            get;
            set;
        }
        /// <summary>仕訳設定区分
        /// </summary>
        public OutputJournalSettingTypeFlags JournalSetting { get; set; }

        /// <summary>ユーザーが設定した出力条件です。
        /// </summary>
        public OtherOutputCondition OtherOutputCondition { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance is output work date.
        /// </summary>
        /// <value><c>true</c> if this instance is output work date; otherwise, <c>false</c>.</value>
        public bool IsOutputWorkDate { get; set; }

        /// <summary>Gets or sets the work date.
        /// </summary>
        /// <value>The work date.</value>
        public IntDate WorkDate { get; set; }
        /// <summary>表題下の桁数選択
        /// </summary>
        public int Tax { get; set; }
        /// <summary>借方・貸方書式
        /// </summary>
        public int BankAccount { get; set; }
        /// <summary>社判の印字設定
        /// </summary>
        public StampMode Stamp { get; set; }
        /// <summary>外枠のみ印字
        /// </summary>
        public FrameOnlyOutputCondition FrameOnlyOutputCondition { get; set; }
        /// <summary>Gets or sets the budget select.
        /// </summary>
        /// <value>The budget select.</value>
        public BudgetSelectFlags BudgetSelect { get; set; }
        /// <summary>
        /// 仕訳帳区分条件です。
        /// </summary>
        public List<PaperSelectOutputCondition> PaperSelectOutputConditionList { get; set; }
        /// <summary>過年度分集計
        /// </summary>
        public YearBefore ClosingAccCnt { get; set; }
        /// <summary>仕訳帳区分印字設定
        /// </summary>
        public JournalClassConditionType JournalClass { get; set; }
        /// <summary>セルロックを行うか
        /// </summary>
        public bool ProtectsSheet { get; set; }
        /// <summary>セルロック時のパスワード
        /// </summary>
        public string PasswordForProtectingSheet { get; set; }

        public OutPutMatrixType OutPutMatrixType { get; set; }

        /// <summary>エラーメッセージ.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>Initializes a new instance of the <see cref="BEAccOutputCondition"/> class.
        /// </summary>
        public BEAccOutputCondition()
        {
            // Every sub-condition and the paper-select list start non-null, so callers can set
            // fields on them without checking. Clone and CopyTo go through the base, so they carry
            // whatever the base copies of these references.
            KmkHojoOutputCondition = new KmkHojoOutputCondition();
            KmkOutputCondition = new KmkOutputCondition();
            HojoOutputCondition = new HojoOutputCondition();
            ShoOutputCondition = new HojoOutputCondition();
            MgrBuOutputCondition = new MgrBuOutputCondition();
            MgrOutputCondition = new MgrOutputCondition();
            BuOutputCondition = new BuOutputCondition();
            TaxClassOutputCondition = new TaxClassOutputCondition();
            TransferOutputCondition = new TransferOutputCondition();
            InputUserOutputCondition = new InputUserOutputCondition();
            UkagaiPatternOutputCondition = new UkagaiPatternOutputCondition();
            OtherOutputCondition = new OtherOutputCondition();
            FrameOnlyOutputCondition = new FrameOnlyOutputCondition();
            PaperSelectOutputConditionList = new List<PaperSelectOutputCondition>();
        }

        /// <summary>
        /// User controlを完成させるためのメソッドです
        /// </summary>
        /// <returns></returns>
        public static bool ValidateTransferOutputCondition(TransferOutputCondition target, bool throwOnError, string itemName, object tag)
        {
            // The check runs inside ValidateItemHelper, and throwOnError is passed straight to it.
            // When throwOnError is true, a null target surfaces as a TormetoBEException.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                EntityValidator.CheckNull(target, itemName, tag);
            });
        }

        /// <summary>銀行振込み依頼書
        /// </summary>
        /// <param name="throwOnError"></param>
        /// <returns></returns>
        public bool Validate_BankTransferRequestForm(bool throwOnError)
        {
            StringBuilder errorMessage = new StringBuilder();

            // The check is always called with throwOnError true, so a null transfer condition
            // reaches the catch below as a TormetoBEException. Its message is collected there
            // instead of escaping at once.
            try
            {
                ValidateTransferOutputCondition(TransferOutputCondition, true, "振込先", TransferOutputCondition);
            }
            catch (TormetoBEException e)
            {
                errorMessage.AppendLine(e.Message);
            }

            // The collected message is thrown only when the caller asked for exceptions. Otherwise
            // execution continues and the failure is reported through the return value.
            if (throwOnError && 
                errorMessage.Length > 0)
            {
                throw new TormetoBEException(errorMessage.ToString());
            }

            // The message is stored only on failure, so GetInvalidMessage keeps its earlier value
            // after a passing check.
            if (0 < errorMessage.Length)
            {
                // Validate() returns true without touching this field, so only this method sets
                // the message GetInvalidMessage returns.
                m_InvalidMessage = errorMessage.ToString();
                return false;
            }

            return true;
        }
    }
}

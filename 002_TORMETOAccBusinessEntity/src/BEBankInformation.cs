/*
 * Pairs a BEBank with a BEBankBranch and validates the pair through the two entities themselves.
 * ValidateBank and ValidateBankBranch first run a null check through ValidateItemHelper and then
 * call the nested entity's own Validate. When throwOnError is set, a failed Validate is turned
 * into a TormetoBEException carrying that entity's GetInvalidMessage text. Validate calls both
 * checks and joins their messages, and Id and UpdateTime read and write straight through to Bank,
 * so Bank must be assigned before they are used.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>金融機関エンティティです。</summary>
    [Serializable]
    public class BEBankInformation : BusinessEntityBase, IMasterIntId
    {
        /// <summary>金融機関テーブル名日本語名称</summary>
        public const string MasterName = "金融機関";
		
        /// <summary>金融機関エンティティをバンクプロパティに保持。</summary>
        /// <value>金融機関エンティティを保持。</value>
        public BEBank Bank { get; set; }
		
		/// <summary>銀行支店エンティティをバンク支店プロパティに保持。</summary>
        /// <value>銀行支店エンティティを保持。</value>
        public BEBankBranch BankBranch { get; set; }

        /// <summary>
        /// Field names used in the null-check messages of ValidateBank and ValidateBankBranch.
        /// </summary>
        public const string BankCaption = "金融機関";
        public const string BankBranchCaption = "銀行支店";

        /// <summary>
        /// Joined messages from the last Validate call; empty before any call and after a passing
        /// one.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>金融機関エンティティのコンストラクタです</summary>
        public BEBankInformation() : base() { }

        /// <summary>金融機関をオブジェクトの複製をする</summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBankInformation obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>金融機関をオブジェクトの複製をする</summary>
        /// <returns>複製先のオブジェクト</returns>
        new public BEBankInformation Clone()
        {
            return (BEBankInformation)base.Clone();
        }

        /// <summary>
        /// 入力された金融機関の正当性の確認結果を文字列で返却します
        /// </summary>
        /// <returns>正当性の確認結果の文字列</returns>
        /// <remarks>
        /// 入力された金融機関の正当性の確認結果の文字列です。
        /// 入力された金融機関のすべてが正しい値である場合は空文字列です。
        /// 入力された金融機関のいずれかが正しくない場合はその原因を表す文字列です。
        /// </remarks>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 金融機関エンティティのデータ整合性検証メソッドです
        /// </summary>
        /// <remarks>
        /// 金融機関及び銀行支店が正しい値かチェックします。
        /// </remarks>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        public bool Validate()
        {
            System.Text.StringBuilder invalidMessage = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            // The bank and the branch are checked in separate try blocks, so a failing bank still
            // lets the branch be checked.
            try
            {
                ValidateBank(this.Bank, true, Bank);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateBankBranch(this.BankBranch, true, BankBranch);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            if (0 < invalidMessage.Length)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 入力された金融機関の正当性の確認をする。エラー発生時にはメッセージを返却します。<br />
        /// </summary>
        /// <param name="bank">金融機関情報のプロパティ値</param>
		/// <param name="throwOnError">エラー発生の有無を変更します。</param>
		/// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>入力された金融機関の正当性の確認結果を返却します。</returns>
        /// <exception cref="TormetoBEException">エラー発生時は画面表示する必要のあるメッセージを返却する。</exception>
        public static bool ValidateBank(BEBank bank, bool throwOnError, object tag)
        {
            // Because of the short-circuit ||, bank.Validate() runs only when the null check
            // reported success. When bank.Validate() returns false, the exception carries the
            // bank's own GetInvalidMessage text, read right after the Validate call that filled
            // it.
            if (!ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(bank, BankCaption, tag);
            })
             || !bank.Validate())
            {
                // With throwOnError false the method just returns false, and the detail is left in
                // the bank's invalid message.
                if (throwOnError) { throw new TormetoBEException(bank.GetInvalidMessage()); }
                return false;
            }

            return true;
        }

        /// <summary>
        /// 入力された銀行支店の正当性の確認をする。エラー発生時にはメッセージを返却します。<br />
        /// </summary>
        /// <param name="bankBranch">銀行支店情報のプロパティ値</param>
        /// <param name="throwOnError">エラー発生の有無を変更します。</param>
        /// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
        /// <returns>入力された銀行支店の正当性の確認結果を返却します。</returns>
        /// <exception cref="TormetoBEException">エラー発生時は画面表示する必要のあるメッセージを返却する。</exception>
		public static bool ValidateBankBranch(BEBankBranch bankBranch, bool throwOnError, object tag)
        {
            // Same sequence as ValidateBank: null check, then the branch's own Validate, then the
            // branch's message in the exception.
            if (!ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(bankBranch, BankBranchCaption, tag);
            })
             || !bankBranch.Validate())
            {
                if (throwOnError) { throw new TormetoBEException(bankBranch.GetInvalidMessage()); }
                return false;
            }

            return true;
        }

		/// <summary>
		/// 金融機関エンティティのIDのプロパティです。
		/// </summary>
		/// <value>IDの値</value>
		public int Id
		{
			// Throws NullReferenceException while Bank is null; the id belongs to the bank, not
			// the branch.
			get { return this.Bank.Id; }
			set { this.Bank.Id = value; }
		}

		/// <summary>
		/// 金融機関エンティティ最終更新日時のプロパティです。
		/// </summary>
		/// <value>最終更新日時の値</value>
		public DateTime UpdateTime
		{
			// Like Id, this stores the time on Bank, so the bank's last update time stands for the
			// whole pair.
			get { return this.Bank.UpdateTime; }
			set { this.Bank.UpdateTime = value; }
		}
	}
}

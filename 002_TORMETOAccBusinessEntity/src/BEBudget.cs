/*
 * Groups one budget header with its list of budget data rows and validates them as one value.
 * ValidateBudgetHeader and ValidateBudgetDataList check for null and then call each child's
 * Validate, raising a TormetoBEException that carries the child's invalid message. Validate runs
 * both checks and keeps the joined text for GetInvalidMessage. Both children start as new, empty
 * instances, so they stay non-null until a caller assigns null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>予算入力のエンティティクラス</summary>
	[Serializable]
	public class BEBudget : BusinessEntityBase, ICloneable, IMasterEntity
	{
		/// <summary>
		/// Joined messages from the last Validate call; empty before it runs and after it passes.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		/// <summary>予算入力 テーブル名</summary>
		public const string PhysicalTableName = "Budget";
		/// <summary>予算入力 テーブル名日本語名称</summary>
		public const string MasterName = "予算入力";

		/// <summary>
		/// 予算入力の表示文字列を取得します。
		/// </summary>
		/// <remarks>
		/// 表示文字列の書式は以下の通り。
		/// [マスタ名称]
		/// </remarks>
		/// <value>表示文字列</value>
		public string DisplayEntity
		{
			get
			{
				StringBuilder displayMessage = new StringBuilder();
				displayMessage.Append(MasterName);
				return displayMessage.ToString();
			}
		}


		/// <summary>
		/// 妥当性チェックに失敗した項目のエラー情報を取得します。
		/// </summary>
		/// <returns>エラー情報。</returns>
		/// <remarks>
		/// エラー情報は改行(CRLF)で区切られています。 
		/// </remarks>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// 予算入力をオブジェクトの複製をする
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEBudget obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// 予算入力をオブジェクトの複製をする
		/// </summary>
		/// <returns>複製先のオブジェクト</returns>
		new public BEBudget Clone()
		{
			return (BEBudget)base.Clone();
		}

        /// <summary>予算入力ヘッダー項目日本語名称</summary>
        public const string BudgetHeaderCaption = "予算ヘッダー";
        /// <summary>予算入力ヘッダー</summary>
        [ToStringParameter]
        public BEBudgetHeader BudgetHeader
        {
            get { return m_BudgetHeader; }
            set { this.m_BudgetHeader = value; }
        }
        private BEBudgetHeader m_BudgetHeader = new BEBudgetHeader();

        /// <summary>
        /// The header's Validate runs after CheckNull inside the same delegate, so a failing header
        /// reaches ValidateItemHelper as an exception that carries the header caption and the
        /// header's own messages.
        /// </summary>
        public static bool ValidateBudgetHeader(BEBudgetHeader budgetHeader, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(budgetHeader, BudgetHeaderCaption, tag);
                if (!budgetHeader.Validate())
                {
                    throw new TormetoBEException(BudgetHeaderCaption, budgetHeader.GetInvalidMessage(), tag);
                }
           });
        }

        /// <summary>予算入力データ項目日本語名称</summary>
        public const string BudgetDataListCaption = "予算データ";
        /// <summary>予算入力データ</summary>
        public List<BEBudgetData> BudgetDataList
        {
            get { return m_BudgetDataList; }
            set { this.m_BudgetDataList = value; }
        }
        /// <summary>
        /// An empty list gives ForEach nothing to visit, so no row check runs.
        /// </summary>
        private List<BEBudgetData> m_BudgetDataList = new List<BEBudgetData>();

        public static bool ValidateBudgetDataList(List<BEBudgetData> budgetDataList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(budgetDataList, BudgetDataListCaption, tag);
                // ForEach stops at the first row whose Validate fails, because the throw leaves
                // the loop. With three rows and the second one invalid, only that row's message is
                // reported and the third row is not checked.
                budgetDataList.ForEach(delegate(BEBudgetData budgetData)
                {
                    if (!budgetData.Validate())
                    {
                        throw new TormetoBEException(BudgetDataListCaption, budgetData.GetInvalidMessage(), tag);
                    }
                });
            });
        }

        /// <summary>
        /// 予算入力エンティティの値オブジェクトとしての妥当性チェックを行います
        /// </summary>
        /// <remarks>
        /// データ値の組み合わせによる矛盾は、描画プロセスの知見がないと判定できないため、
        /// 描画プロセスにて判定することとする。
        /// </remarks>
        /// <returns>チェック結果</returns>
        override public bool Validate()
        {
            System.Text.StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // The header and the rows are checked in separate try blocks, so both messages can be
            // reported in one call.
            try
            {
                // The header object is passed as its own tag, as the list is below, so the
                // exception points at the failing part.
                ValidateBudgetHeader(this.BudgetHeader, true, this.BudgetHeader);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateBudgetDataList(this.BudgetDataList, true, this.BudgetDataList);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
	}
}

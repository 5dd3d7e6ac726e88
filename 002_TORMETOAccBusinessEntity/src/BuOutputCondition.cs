/*
 * Holds the department selection that a dialog hands to later output steps, and checks it before
 * use. Validate runs two checks: one on the presence of the BuCondition list and one on SelectType
 * being a defined enum value. Each check sits in its own try block, so a failure in the first does
 * not skip the second. Every caught message becomes one line of m_InvalidMessage, which
 * GetInvalidMessage then returns. CopyTo and Clone leave all copying to BusinessEntityBase.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 部門指示エンティティ
    /// </summary>
    [Serializable]
    public class BuOutputCondition : BusinessEntityBase, IMasterEntity
    {
        /// <summary>
        /// Holds the joined failure text from the last Validate call. It is null until Validate
        /// first runs, is reset to empty at the start of each run, and is filled only when a check
        /// fails.
        /// </summary>
        private string m_InvalidMessage;

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BuOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new BuOutputCondition Clone()
        {
            // The new modifier hides the base Clone rather than overriding it. A call made through
            // a BusinessEntityBase reference therefore still reaches the base method.
            return (BuOutputCondition)base.Clone();
        }

        /// <summary>
        /// 選択された部門IDリスト
        /// </summary>
        public List<BuCondition> BuIdList { get; set; }

        /// <summary>
        /// 【ダイアログからの出力メソッド限定】後の出力処理（印刷処理とか）で使うステータス。
        /// OKで抜けた時は選択の状態を持つ。（指示なし/全科目・指示あり/選択・帳票別一覧表）
        /// 他ダイアログからの出力メソッドからの出力メソッドでは使用しない。
        /// </summary>
        public SelectType SelectType { get; set; }

        /// <summary>
        /// 次フォームへのパラメータなので全てのフォームへinitializeしてはならない
        /// Constructful な処理はしないこと
        /// </summary>
        public BuOutputCondition()
        {
            // A fresh instance carries an empty, non-null list, so callers can add entries to
            // BuIdList without creating the list first.
            this.BuIdList = new List<BuCondition> { };
        }

        #region インターフェイス要素

        /// <summary>
        /// 表示項目を取得
        /// </summary>
        public string DisplayEntity
        {
            // The label is rebuilt from the shared TermTool term on every get rather than stored,
            // so it always reflects what that term holds at the time.
            get { return string.Format("{0}指示", TermTool.事業); }
        }

        /// <summary>
        /// バリデーションの戻り値が false の時、このメソッドからダイアログなどの見せ方で取得できます。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        #endregion

        #region 入力・検索条件チェック

        /// <summary>
        /// ユーザインターフェイスからすべての入力値の検証を行い、すべてのエラー情報を結合して返す
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            System.Text.StringBuilder invalidBuilder = new System.Text.StringBuilder();
            // Clearing first keeps a message from an earlier failed run from surviving a run that
            // now passes.
            this.m_InvalidMessage = string.Empty;

            #region BuIdList
            try
            {
                BuOutputCondition.ValidateBuIdList(BuIdList, true, BuIdList);
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }
            #endregion

            #region SelectType（一覧：choiceList_SelectType）

            try
            {
                BuOutputCondition.ValidateClass(this.SelectType, true, this.SelectType);
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }

            #endregion

            // AppendLine adds a line break after each message, so two failures give two lines, and
            // any nonzero length means at least one check failed.
            if (0 < invalidBuilder.Length)
            {
                this.m_InvalidMessage = invalidBuilder.ToString();
                return false;
            }

            return true;
        }

        #region 各プロパティ検証

        /// <summary>
        /// IDリストの検証を行う
        /// </summary>
        /// <param name="buIdList"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        public static bool ValidateBuIdList(List<BuCondition> buIdList, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckNull(buIdList, "部門IDリスト", tag)
            );
        }

        /// <summary>
        /// enumの検証を行う
        /// </summary>
        /// <param name="selectType"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        public static bool ValidateClass(SelectType selectType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(selectType, typeof(SelectType), "選択タイプ", tag)
            );
        }

        #endregion

        #endregion
    }
}

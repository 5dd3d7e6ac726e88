/*
 * Holds a transfer-destination selection that a dialog hands to later output steps, namely a list
 * of destination ids and the SelectType chosen. Validate runs the list check and the enum check in
 * separate try blocks so both are always tried. It joins the caught messages into m_InvalidMessage
 * for GetInvalidMessage. Unlike the other selection entities in this project, the list check here
 * also looks at each id, not only at the list.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 振込先指示エンティティ
    /// </summary>
    [Serializable]
    public class TransferOutputCondition : BusinessEntityBase, IMasterEntity
    {
        /// <summary>
        /// Null until Validate first runs. It is reset to empty at the start of each run and holds
        /// the joined messages only after a failing run.
        /// </summary>
        private string m_InvalidMessage;

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(TransferOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new TransferOutputCondition Clone()
        {
            // This typed wrapper hides the base Clone rather than overriding it, so a call made
            // through a base reference still gets the base method.
            return (TransferOutputCondition)base.Clone();
        }

        /// <summary>
        /// 選択された振込先IDリスト
        /// </summary>
        public List<int> TransferIdList { get; set; }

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
        public TransferOutputCondition()
        {
            // A fresh instance carries an empty, non-null list, so callers can add ids without
            // creating the list first.
            this.TransferIdList = new List<int> { };
        }

        #region インターフェイス要素

        /// <summary>
        /// 表示項目を取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                return "振込先指示";
            }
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
            // Clearing here keeps an earlier failure text from outliving a run that passes.
            this.m_InvalidMessage = string.Empty;

            #region TransferIdList
            try
            {
                TransferOutputCondition.ValidateTransferIdList(TransferIdList, true, TransferIdList);
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }
            #endregion

            #region SelectType（一覧：choiceList_SelectType）

            try
            {
                TransferOutputCondition.ValidateClass(this.SelectType, true, this.SelectType);
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }

            #endregion

            if (0 < invalidBuilder.Length)
            {
                // Each caught message was appended with a line break, so the stored text holds one
                // line per failed check.
                this.m_InvalidMessage = invalidBuilder.ToString();
                return false;
            }

            return true;
        }

        #region 各プロパティ検証

        /// <summary>
        /// IDリストの検証を行う
        /// </summary>
        /// <param name="transferIdList"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        public static bool ValidateTransferIdList(List<int> transferIdList, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // The null check comes before the ForEach below, which dereferences the list.
                    EntityValidator.CheckNull(transferIdList, "振込先IDリスト", tag);
                    // Each id is checked against a bound of 1, in list order. An empty list gives
                    // ForEach nothing to visit, so only the null check applies to it.
                    transferIdList.ForEach(id => EntityValidator.CheckGreater(id, 1, "振込先ID", tag));
                }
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

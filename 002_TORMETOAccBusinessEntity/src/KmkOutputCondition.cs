/*
 * Holds an account selection that a dialog hands to later output steps. It contains a list of
 * account ids, the SelectType chosen on leaving the dialog, and a FilterKey used for narrowing.
 * Validate runs four checks in order, each in its own try block so one failure does not skip the
 * rest, and stores the joined messages for GetInvalidMessage. The static checks are public and are
 * also called from HojoOutputCondition and KmkHojoOutputCondition. Changing them therefore changes
 * what those classes accept as well.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 勘定科目指示エンティティ
    /// </summary>
    [Serializable]
    public class KmkOutputCondition : BusinessEntityBase, IMasterEntity
    {
        /// <summary>
        /// Null until the first Validate call. It is reset to empty at the start of each run and
        /// filled only when a check fails.
        /// </summary>
        private string m_InvalidMessage;

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(KmkOutputCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new KmkOutputCondition Clone()
        {
            // This typed wrapper hides the base Clone rather than overriding it, so a call made
            // through a base reference still reaches the base method.
            return (KmkOutputCondition)base.Clone();
        }

        /// <summary>
        /// 選択された科目IDリスト
        /// </summary>
        public List<int> KmkIdList { get; set; }

        /// <summary>
        /// 【ダイアログからの出力メソッド限定】後の出力処理（印刷処理とか）で使うステータス。
        /// OKで抜けた時は選択の状態を持つ。（指示なし/全科目・指示あり/選択・帳票別一覧表）
        /// 他ダイアログからの出力メソッドからの出力メソッドでは使用しない。
        /// </summary>
        public SelectType SelectType { get; set; }

        /// <summary>
        /// 【ダイアログからの出力メソッド限定】
        /// 後の出力処理（印刷処理とか）で使うステータス。
        /// OKで抜けた時は選択の状態を持つ。
        /// （指示なし/全科目・指示あり/選択）
        /// 他ダイアログからの出力メソッドからの出力メソッドでは使用しない。
        /// </summary>
        public FilterKey SelectFilterItemValue { get; set; }

        /// <summary>
        /// 次フォームへのパラメータなので全てのフォームへinitializeしてはならない
        /// Constructful な処理はしないこと
        /// </summary>
        public KmkOutputCondition()
        {
            this.KmkIdList = new List<int> { };
            // A fresh instance gets filter type All with BS. The consistency rule rejects
            // SelectType.None only when the filter type is not All, so this default meets that
            // rule.
            this.SelectFilterItemValue = new FilterKey(FilterItemType.All, NpcPaperType.BS);
        }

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

            #region KmkIdList
            try
            {
                // In each block the checked value is passed as its own tag. Only the consistency
                // block builds a separate tuple as its tag.
                KmkOutputCondition.ValidateKmkIdList(KmkIdList, true, KmkIdList);
            }
            catch (TormetoBEException e)
            {
                // Catches only TormetoBEException; any other exception propagates to the caller.
                invalidBuilder.AppendLine(e.Message);
            }
            #endregion

            #region SelectType（一覧：choiceList_SelectType）

            try
            {
                KmkOutputCondition.ValidateClass(this.SelectType, true, this.SelectType);
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }

            #endregion

            #region SelectFilterItemValue

            try
            {
                KmkOutputCondition.ValidateFilterKey(this.SelectFilterItemValue, true, this.SelectFilterItemValue);
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }

            #endregion

            #region 整合性

            try
            {
                // The tag tuple is built before the call by reading
                // SelectFilterItemValue.FilterItemType. If SelectFilterItemValue is null, that
                // lookup throws a NullReferenceException, which this catch does not handle.
                KmkOutputCondition.ValidateSelectTypeAndFilterItemType(
                    this.SelectType, this.SelectFilterItemValue, true,
                    PTuple.Create(this.SelectType, this.SelectFilterItemValue.FilterItemType));
            }
            catch (TormetoBEException e)
            {
                invalidBuilder.AppendLine(e.Message);
            }

            #endregion

            // AppendLine ends each message with a line break, so any nonzero length means at least
            // one check failed, with one line per failure.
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
        /// <param name="kmkIdList"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        public static bool ValidateKmkIdList(List<int> kmkIdList, bool throwOnError, object tag)
        {
            // Only the list reference is checked; the ids inside the list are not examined by this
            // method.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckNull(kmkIdList, "kmkIDリスト", tag)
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

        /// <summary>
        /// ValidateFilterKeyの検証を行う
        /// </summary>
        /// <param name="selectFilterItemValue"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        public static bool ValidateFilterKey(FilterKey selectFilterItemValue, bool throwOnError, object tag)
        {
            // Only the key's FilterItemType is checked as an enum; the paper type held in the key
            // is not examined.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(selectFilterItemValue.FilterItemType, typeof(FilterItemType), "絞込条件の項目タイプ", tag)
            );
        }

        /// <summary>
        /// SelectTypeとSelectFilterItemValueの整合性について検証を行う
        /// </summary>
        /// <param name="selectType"></param>
        /// <param name="selectFilterItemValue"></param>
        public static bool ValidateSelectTypeAndFilterItemType(SelectType selectType, FilterKey selectFilterItemValue, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // The single-field checks run first with throwOnError true, so the comparison
                    // below runs only after both of them return.
                    ValidateClass(selectType, true, tag);
                    ValidateFilterKey(selectFilterItemValue, true, tag);

                    // 「絞込条件」が「All(全科目)」以外の時に「選択タイプ」が「None(指定なし)」は不正値
                    if (selectFilterItemValue.FilterItemType != FilterItemType.All && selectType == SelectType.None)
                    {
                        // For example, a FilterItemType other than All with SelectType.None ends
                        // here. FilterItemType.All with any SelectType passes.
                        throw new TormetoBEEnumException("選択タイプ", "絞込条件が FilterItemType.All (全科目)以外の時に SelectType.None (指定なし)を設定することはできません。", tag);
                    }
                }
            );
        }

        #endregion

        #endregion

        #region IMasterEntity

        /// <summary>
        /// 表示項目を取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // 「勘定科目指示」
                return "勘定科目指示";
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
    }
}

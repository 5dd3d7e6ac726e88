/*
 * Holds a selection of tax-class IDs together with a SelectType, and checks them for the
 * IMasterEntity contract. Validate runs a null check on the ID list and an enum check on the
 * select type, each with throwOnError set to true and in its own try block, so both always run and
 * their messages are joined for GetInvalidMessage. The ID list is created in the constructor and
 * has a private setter, so callers fill the existing list rather than replace it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 税区分指示オブジェクト
    /// </summary>
    [Serializable()]
    public class TaxClassOutputCondition : BusinessEntityBase, IMasterEntity {
        /// <summary>
        /// 設定されていない不正な値を設定された場合のメッセージ
        /// </summary>
        private string m_InvalidMessage;

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(TaxClassOutputCondition obj) {
            // Casting to the base type selects the base-class overload, so this does not call
            // itself.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public TaxClassOutputCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (TaxClassOutputCondition)base.Clone();
        }
        #endregion

        /// <summary>
        /// 税区分リスト
        /// </summary>
        public List<int> TaxClassIdList { get; private set; }

        /// <summary>
        /// 選択タイプ
        /// </summary>
        public SelectType SelectType { get; set; }

        /// <summary>
        /// 税区分指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public TaxClassOutputCondition() {
            // SelectType is not set and keeps its enum default; Validate's CheckEnum call decides
            // whether that passes.
            TaxClassIdList = new List<int>();
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 登録、更新、表示に使用する名称を取得
        /// </summary>
        public string DisplayEntity {
            get {
                return "税区分指示";
            }
        }

        /// <summary>
        /// 設定値での不整合項目に対するメッセージを取得
        /// </summary>
        /// <returns>不整合メッセージ</returns>
        public string GetInvalidMessage() {
            // Null before any Validate call, empty after a passing one, and the joined failure
            // text after a failing one.
            return m_InvalidMessage;
        }


        /// <summary>
        /// 設定値のチェック
        /// </summary>
        /// <returns>チェック結果 true:チェック成功</returns>
        public bool Validate() {
            var validateMessages = new StringBuilder();
            // Reset to empty rather than null, so after a passing run GetInvalidMessage returns an
            // empty string.
            m_InvalidMessage = string.Empty;
            try {
                ValidateTaxClassIdList(TaxClassIdList, true, TaxClassIdList);
            }
            catch (TormetoBEException ex) {
                validateMessages.AppendLine(ex.Message);
            }
            try {
                ValidateClass(SelectType, true, SelectType);
            }
            catch (TormetoBEException ex) {
                validateMessages.AppendLine(ex.Message);
            }
            // Either failure leaves text in the builder; the result is false and the text is kept
            // for GetInvalidMessage.
            if (0 < validateMessages.Length) {
                m_InvalidMessage = validateMessages.ToString();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 税区分IDリストのチェック
        /// </summary>
        /// <param name="taxClassIdList">税区分IDリスト</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateTaxClassIdList(List<int> taxClassIdList, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Only null is rejected; the list may be empty and its IDs are not inspected.
                EntityValidator.CheckNull(taxClassIdList, "税区分のIDリスト", tag);
            });
        }

        /// <summary>
        /// 選択タイプのチェック
        /// </summary>
        /// <param name="selectType">選択タイプ</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateClass(SelectType selectType, bool throwOnError, object tag) {
            // The select type is boxed and checked against the SelectType enum, using a fixed item
            // name for the message.
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckEnum(selectType, typeof(SelectType), "選択タイプ", tag);
            });
        }

    }
}

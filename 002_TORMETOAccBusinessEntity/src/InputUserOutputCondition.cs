/*
 * Holds a selection of input-user IDs together with a SelectType and checks them through the
 * Validate and GetInvalidMessage pair of IMasterEntity. Validate calls two static checks with
 * throwOnError set to true and catches each TormetoBEException on its own, so both checks always
 * run, then stores the joined messages for GetInvalidMessage. The ID list is created in the
 * constructor and has a private setter, so callers edit its contents instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 入力担当者指示オブジェクト
    /// </summary>
    [Serializable()]
    public class InputUserOutputCondition : BusinessEntityBase, IMasterEntity {
        /// <summary>
        /// 設定されていない不正な値を設定された場合のメッセージ
        /// </summary>
        private string m_InvalidMessage;

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(InputUserOutputCondition obj) {
            // Casting to the base type selects the base-class overload, so this does not call
            // itself.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public InputUserOutputCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (InputUserOutputCondition)base.Clone();
        }
        #endregion

        /// <summary>
        /// 入力担当者IDリスト
        /// </summary>
        public List<int> InputUserIdList { get; private set; }

        /// <summary>
        /// 選択タイプ
        /// </summary>
        public SelectType SelectType { get; set; }

        /// <summary>
        /// 入力担当者指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public InputUserOutputCondition() {
            // SelectType is not set here and keeps its enum default; Validate's CheckEnum call
            // decides whether that default passes.
            InputUserIdList = new List<int>();
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 登録、更新、表示に使用する名称を取得
        /// </summary>
        public string DisplayEntity {
            get {
                return "入力担当者指示";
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
                // This helper, despite its tax-class name, is the one this class defines for the
                // input-user list; it tests only for null, so an empty list passes.
                ValidateTaxClassIdList(InputUserIdList, true, InputUserIdList);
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
        /// 入力担当者IDリストのチェック
        /// </summary>
        /// <param name="areaUserIdList">入力担当者IDリスト</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateTaxClassIdList(List<int> areaUserIdList, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Only null is rejected; neither the size of the list nor the IDs in it are
                // inspected.
                EntityValidator.CheckNull(areaUserIdList, "入力担当者のIDリスト", tag);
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
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckEnum(selectType, typeof(SelectType), "選択タイプ", tag);
            });
        }

    }
}

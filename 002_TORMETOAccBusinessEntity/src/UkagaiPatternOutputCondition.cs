/*
 * Holds a selection of pattern IDs together with a SelectType, and checks them for the
 * IMasterEntity contract. Validate runs a null check on the ID list and an enum check on the
 * select type, each with throwOnError set to true and in its own try block, so a failure in one
 * does not stop the other. The messages from both are joined for GetInvalidMessage. The ID list is
 * created in the constructor and has a private setter, so callers fill the existing list instead
 * of assigning a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 伺書パターン指示オブジェクト
    /// </summary>
    [Serializable()]
    public class UkagaiPatternOutputCondition : BusinessEntityBase, IMasterEntity {
        /// <summary>
        /// 設定されていない不正な値を設定された場合のメッセージ
        /// </summary>
        private string m_InvalidMessage;

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(UkagaiPatternOutputCondition obj) {
            // The cast makes the call resolve to the base-class overload instead of this method.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public UkagaiPatternOutputCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (UkagaiPatternOutputCondition)base.Clone();
        }
        #endregion

        /// <summary>
        /// 伺書パターンIDリスト
        /// </summary>
        public List<int> UkagaiPatternIdList { get; private set; }

        /// <summary>
        /// 選択タイプ
        /// </summary>
        public SelectType SelectType { get; set; }

        /// <summary>
        /// 伺書パターン指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public UkagaiPatternOutputCondition() {
            // SelectType keeps its enum default here; whether that default is accepted is left to
            // Validate.
            UkagaiPatternIdList = new List<int>();
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 登録、更新、表示に使用する名称を取得
        /// </summary>
        public string DisplayEntity {
            get {
                return "伺書パターン指示";
            }
        }

        /// <summary>
        /// 設定値での不整合項目に対するメッセージを取得
        /// </summary>
        /// <returns>不整合メッセージ</returns>
        public string GetInvalidMessage() {
            // Null before any Validate call, empty after a passing run, and the joined failure
            // lines after a failing one.
            return m_InvalidMessage;
        }


        /// <summary>
        /// 設定値のチェック
        /// </summary>
        /// <returns>チェック結果 true:チェック成功</returns>
        public bool Validate() {
            var validateMessages = new StringBuilder();
            // Cleared to empty rather than null, so a passing run leaves an empty string for
            // GetInvalidMessage.
            m_InvalidMessage = string.Empty;
            try {
                ValidateUkagaiPatternIdList(UkagaiPatternIdList, true, UkagaiPatternIdList);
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
            // Any collected text means a check failed; it is stored for GetInvalidMessage and the
            // result is false.
            if (0 < validateMessages.Length) {
                m_InvalidMessage = validateMessages.ToString();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 伺書パターンIDリストのチェック
        /// </summary>
        /// <param name="ukagaiPatternIdList">伺書パターンIDリスト</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateUkagaiPatternIdList(List<int> ukagaiPatternIdList, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Only null is rejected; an empty list passes and the IDs in it are not checked.
                EntityValidator.CheckNull(ukagaiPatternIdList, "伺書パターンのIDリスト", tag);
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
            // The select type is checked against the SelectType enum under a fixed item name, with
            // the value itself as the tag.
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckEnum(selectType, typeof(SelectType), "選択タイプ", tag);
            });
        }

    }
}

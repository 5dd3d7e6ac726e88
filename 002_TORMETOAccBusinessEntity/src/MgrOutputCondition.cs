/*
 * Holds a selection of accounting-class conditions together with a SelectType, and checks them for
 * the IMasterEntity contract. The constructor creates an empty list and sets SelectType to None,
 * so a fresh instance has defined values in both. Validate runs a null check on the list and an
 * enum check on the select type, each with throwOnError set to true in its own try block, and
 * joins any messages for GetInvalidMessage. Unlike the other list-based conditions, the list here
 * has a public setter, so the null check in Validate can actually be reached.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 会計区分指示オブジェクト
    /// </summary>
    [Serializable()]
    public class MgrOutputCondition : BusinessEntityBase, IMasterEntity {
        /// <summary>
        /// 設定されていない不正な値を設定された場合のメッセージ
        /// </summary>
        private string m_InvalidMessage;

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(MgrOutputCondition obj) {
            // The cast makes the call resolve to the base-class overload instead of this method.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public MgrOutputCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (MgrOutputCondition)base.Clone();
        }

        #endregion

        /// <summary>
        /// 会計会計区分リスト
        /// </summary>
        public List<MgrCondition> MgrIdList {
            get;
            // The public setter lets callers replace the list, including with null, which Validate
            // then reports through ValidateMgrIdList.
            set;
        }

        /// <summary>
        /// 選択タイプ
        /// </summary>
        public SelectType SelectType {
            get;
            set;
        }

        /// <summary>
        /// 会計区分指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public MgrOutputCondition() {
            MgrIdList = new List<MgrCondition>();
            // SelectType starts at None here rather than at an implicit default, so Validate
            // checks a named value.
            SelectType = SelectType.None;
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 登録、更新、表示に使用する名称を取得
        /// </summary>
        public string DisplayEntity {
            get {
                // The name is built from a TermTool term on each read, so only the suffix is fixed
                // here.
                return string.Format("{0}指示", TermTool.会計区分);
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
            // Reset to empty rather than null, so a passing run leaves an empty string for
            // GetInvalidMessage.
            m_InvalidMessage = string.Empty;
            try {
                ValidateMgrIdList(MgrIdList, true, MgrIdList);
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
        /// 会計区分リストのチェック
        /// </summary>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <param name="MgrIdList">会計区分リスト</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateMgrIdList(List<MgrCondition> MgrIdList, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Only null is rejected; an empty list passes and its entries are not checked.
                EntityValidator.CheckNull(MgrIdList, "会計区分のIDリスト", tag);
            });
        }

        /// <summary>
        /// 選択タイプのチェック
        /// </summary>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <param name="selectType">選択タイプ</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateClass(SelectType selectType, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckEnum(selectType, typeof(SelectType), "選択タイプ", tag);
            });
        }

    }
}

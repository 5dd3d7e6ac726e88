/*
 * Holds a selection of combined accounting-class and business entries together with a SelectType,
 * and checks them for the IMasterEntity contract. Validate runs a null check on the entry list and
 * an enum check on the select type, each with throwOnError set to true and each in its own try
 * block, so both run and their messages are joined for GetInvalidMessage. The list is created in
 * the constructor and has a private setter, so callers fill the existing list. DisplayEntity
 * builds its name from TermTool terms rather than a fixed string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 会計区分/管理グループ/事業指示オブジェクト
    /// </summary>
    [Serializable()]
    public class MgrBuOutputCondition : BusinessEntityBase, IMasterEntity {
        /// <summary>
        /// 設定されていない不正な値を設定された場合のメッセージ
        /// </summary>
        private string m_InvalidMessage;

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(MgrBuOutputCondition obj) {
            // The cast makes the call resolve to the base-class overload instead of this method.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public MgrBuOutputCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (MgrBuOutputCondition)base.Clone();
        }
        #endregion

        /// <summary>
        /// 会計区分＋事業IDのリスト
        /// </summary>
        public List<MgrBuCondition> MgrIdList { get; private set; }

        /// <summary>
        /// 選択タイプ
        /// </summary>
        public SelectType SelectType { get; set; }

        /// <summary>
        /// 会計区分指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public MgrBuOutputCondition() {
            // SelectType keeps its enum default here; whether that default is accepted is left to
            // Validate.
            MgrIdList = new List<MgrBuCondition>();
        }

        #region IMasterEntity メンバー

        /// <summary>
        /// 登録、更新、表示に使用する名称を取得
        /// </summary>
        public string DisplayEntity {
            get {
                // The name is rebuilt from three TermTool terms on every read, so its wording
                // follows those terms and only the literal separators and suffix are fixed here.
                return string.Format("{0}/管理グループ/{1}/{2}指示", TermTool.会計区分, TermTool.事業, TermTool.事業グループ);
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
            var invalidMessage = new StringBuilder();
            // Reset to empty rather than null, so a passing run leaves an empty string for
            // GetInvalidMessage.
            m_InvalidMessage = string.Empty;

            try {
                ValidateMgrIdList(MgrIdList, true, MgrIdList);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }

            try {
                ValidateClass(SelectType, true, SelectType);
            }
            catch (TormetoBEException ex) {
                invalidMessage.AppendLine(ex.Message);
            }

            // Any collected text means a check failed; it is stored for GetInvalidMessage and the
            // result is false.
            if (0 < invalidMessage.Length) {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 会計区分＋事業IDリストのチェック
        /// </summary>
        /// <param name="mgrIdList">会計区分＋事業IDリスト</param>
        /// <param name="throwOnError">エラー発生時は例外を送出するかを指定</param>
        /// <param name="tag">エラー発生時の項目情報(項目の値)</param>
        /// <returns>エラー発生時は、常にfalse。(throwOnErrorがfalseに設定されている場合)</returns>
        public static bool ValidateMgrIdList(List<MgrBuCondition> mgrIdList, bool throwOnError, object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Only null is rejected; an empty list and the contents of each entry are not
                // checked.
                EntityValidator.CheckNull(mgrIdList, "会計区分+事業IDリスト", tag);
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

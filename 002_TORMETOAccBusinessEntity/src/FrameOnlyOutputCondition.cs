/*
 * Carries the settings for printing only the report frame, namely a page type and an approval seal
 * ID, with typed CopyTo and Clone wrappers over the base entity copy logic. Unlike the other
 * condition objects it has no validation of its own.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 帳票枠のみ指示オブジェクト
    /// </summary>
    [Serializable()]
    public class FrameOnlyOutputCondition : BusinessEntityBase {

        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(FrameOnlyOutputCondition obj) {
            // The cast picks the base-class overload; without it this call would bind to itself
            // and recurse.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public FrameOnlyOutputCondition Clone() {
            return (FrameOnlyOutputCondition)base.Clone();
        }

        #endregion

        /// <summary>
        /// 帳票枠のみページタイプ
        /// </summary>
        public FrameOnlyPageType FrameOnlyPageType { get; set; }

        /// <summary>
        /// 決裁印ID
        /// </summary>
        public int ApprovalSealId { get; set; }

        /// <summary>
        /// 帳票枠のみ指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public FrameOnlyOutputCondition() {
        }
    }
}

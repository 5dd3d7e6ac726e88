/*
 * Describes one selectable paper for output: its title, paper number, print direction and whether
 * it is selected. A flag fixed at construction decides which of title and paper number is the
 * stored input. In title mode the title is stored directly and writes to the paper number are
 * ignored; otherwise the paper number is stored and the title is derived from it through
 * NotesStatementTool. A second construction flag decides whether DirectionType accepts writes at
 * all, and setters that are locked out drop the value without an error.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 用紙選択指示オブジェクト
    /// </summary>
    [Serializable()]
    public class PaperSelectOutputCondition : BusinessEntityBase {
        /// <summary>
        /// 表題タイプ
        /// </summary>
        private readonly bool m_PaperTitleMode;
        /// <summary>
        /// 出力方向のセッティングが可能か否か
        /// </summary>
        private readonly bool m_CanSetteingDirecton;
        /// <summary>
        /// 表題
        /// </summary>
        private PaperTitleType m_PaperTitleType;
        /// <summary>
        /// 用紙番号
        /// </summary>
        private NotesStatementPaperNumber m_NotesStatementPaperNumber;
        /// <summary>
        /// 方向
        /// </summary>
        private PaperDirection m_DirectionType;


        #region IMasterEntity メンバー

        /// <summary>
        /// メンバー間の値コピー
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(PaperSelectOutputCondition obj) {
            // The cast makes the call resolve to the base-class overload instead of this method.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public PaperSelectOutputCondition Clone() {
            // base.Clone is typed as the base class, so its result is cast back to this type.
            return (PaperSelectOutputCondition)base.Clone();
        }

        #endregion


        /// <summary>
        /// 表題
        /// </summary>
        public PaperTitleType PaperTitleType {
            get {
                // In title mode the stored title is returned; otherwise it is computed from the
                // current paper number on each read, so it follows any change to that number.
                return m_PaperTitleMode ? m_PaperTitleType : NotesStatementTool.GetPaperTitleType(this.NotesStatementPaperNumber);
            }
            set {
                // Writes outside title mode are discarded, because the title is then derived from
                // the paper number.
                if (m_PaperTitleMode) {
                    m_PaperTitleType = value;
                }
            }
        }
        
        /// <summary>
        /// 用紙番号
        /// </summary>
        public NotesStatementPaperNumber NotesStatementPaperNumber {
            get {
                return m_NotesStatementPaperNumber;
            }
            set {
                // Accepted only outside title mode; in title mode the number stays at its default
                // and the title getter does not use it.
                if (false == m_PaperTitleMode) {
                    m_NotesStatementPaperNumber = value;
                }
            }
        }

        /// <summary>
        /// True：選択済み
        /// False：選択されていない 
        /// </summary>
        public bool Selected {
            get;
            set;
        }

        /// <summary>
        /// 方向
        /// </summary>
        public PaperDirection DirectionType {
            get {
                return m_DirectionType;
            }
            set {
                // Without direction permission the direction stays at its default and assignments
                // have no effect; the parameterless constructor gives no such permission.
                if (m_CanSetteingDirecton) {
                    m_DirectionType = value;
                }
            }
        }   

        /// <summary>
        /// 表題指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        public PaperSelectOutputCondition() : this(true, false) {
        }



        /// <summary>
        /// 表題指示オブジェクトの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="paperTitleMode">表題タイプ</param>
        /// <param name="canSettingDirection">方向のセッティングが可能か否か</param>
        public PaperSelectOutputCondition(bool paperTitleMode, bool canSettingDirection) {
            // Every new instance starts selected; the two mode flags are readonly and cannot
            // change after this point.
            this.Selected = true;
            m_PaperTitleMode = paperTitleMode;
            m_CanSetteingDirecton = canSettingDirection;
        }

    }
}

/*
 * Lets the user write the text of one foot note (備考). Two heading labels show which accounting
 * division or business, and which account, the note belongs to. The caller constructs the dialog
 * with the note kind, program kind, company and process. It then fills the headings through
 * InitializeMgrBu and InitializeKmk and moves the text in and out through TextString.
 * IsReferenceOnly can switch the dialog to view-only. Nothing in this class stores the text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 備考（脚注）の文章を入力するダイアログです。対象の会計区分／事業と科目を見出しに出し、文章を編集します（参照だけのときは編集できません）。
    /// </summary>
    public class AccTextSettingDialog : TormetoDialog
    {
        private readonly System.Windows.Forms.Label m_LabelMgrBu = new System.Windows.Forms.Label();
        private readonly System.Windows.Forms.Label m_LabelKmk = new System.Windows.Forms.Label();
        private readonly System.Windows.Forms.TextBox m_TextBox = new System.Windows.Forms.TextBox();
        private bool m_IsReferenceOnly;

        /// <param name="footNotesType">備考の種類</param>
        /// <param name="programType">備考を使う処理の種類</param>
        /// <param name="comp">法人</param>
        /// <param name="clientProcess">処理の情報</param>
        public AccTextSettingDialog(FootNotesType footNotesType, FootNotesProgramType programType, BEComp comp, IClientProcess clientProcess)
        {
            this.FootNotesType = footNotesType;
            this.FootNotesProgramType = programType;
            this.Comp = comp;
            this.ClientProcess = clientProcess;
            // The title is the display text of the note kind followed by の設定.
            this.Text = TermTool.GetEnumFieldText(typeof(FootNotesType), footNotesType) + "の設定";
            // Layout: the two labels sit in rows at y 12 and y 36. The multi-line box spans y 60
            // to 250 of the 300-pixel client height, which leaves a strip free at the bottom.
            this.ClientSize = new Size(480, 300);
            m_LabelMgrBu.SetBounds(12, 12, 456, 20);
            m_LabelKmk.SetBounds(12, 36, 456, 20);
            m_TextBox.SetBounds(12, 60, 456, 190);
            m_TextBox.Multiline = true;
            m_TextBox.ScrollBars = ScrollBars.Vertical;
            // AcceptsReturn makes Enter start a new line in the text instead of activating the
            // form's default button.
            m_TextBox.AcceptsReturn = true;
            this.Controls.AddRange(new Control[] { m_LabelMgrBu, m_LabelKmk, m_TextBox });
        }

        public FootNotesType FootNotesType { get; private set; }

        public FootNotesProgramType FootNotesProgramType { get; private set; }

        public BEComp Comp { get; private set; }

        /// <summary>文章</summary>
        public string TextString
        {
            get { return m_TextBox.Text; }
            // Setting null clears the box, because null is stored as an empty string.
            set { m_TextBox.Text = value ?? string.Empty; }
        }

        /// <summary>参照だけか（true なら文章を編集できず、OK もできません）</summary>
        public bool IsReferenceOnly
        {
            get { return m_IsReferenceOnly; }
            set
            {
                m_IsReferenceOnly = value;
                m_TextBox.ReadOnly = value;
                // The text box and OK both follow the flag, so while it is true nothing can be
                // typed and OK stays disabled.
                this.OkEnabled = !value;
            }
        }

        /// <summary>見出しに出す会計区分／事業です。</summary>
        public void InitializeMgrBu(IEnumerable<BEMgr> mgrList, IEnumerable<BEMgrGroup> mgrGroupList, IEnumerable<BEBuGroup> buGroupList, IEnumerable<BEBu> buList, MgrBuCondition mgrBu)
        {
            // Builds a new MgrBuTexts lookup from the four lists on every call. A null mgrBu
            // leaves the label empty.
            m_LabelMgrBu.Text = new MgrBuTexts(mgrList, mgrGroupList, buGroupList, buList).GetText(mgrBu);
        }

        /// <summary>見出しに出す科目（補助・小科目）です。</summary>
        public void InitializeKmk(IEnumerable<BEKmk> kmkList, IEnumerable<BEHojo> hojoList, int kmkId, int hojoId, int shoId)
        {
            var texts = new List<string>();
            // A null kmkList is treated as empty. An account Id that is not found adds nothing to
            // the heading.
            BEKmk kmk = (kmkList ?? Enumerable.Empty<BEKmk>()).FirstOrDefault(x => x.Id == kmkId);
            if (kmk != null)
            {
                texts.Add(kmk.Code + " " + kmk.Name);
            }
            // The sub-account Id and the small-class Id are both looked up in hojoList. An Id of 0
            // means none and is skipped.
            foreach (int id in new[] { hojoId, shoId })
            {
                BEHojo hojo = id == 0 ? null : (hojoList ?? Enumerable.Empty<BEHojo>()).FirstOrDefault(x => x.Id == id);
                if (hojo != null)
                {
                    texts.Add(hojo.Code + " " + hojo.Name);
                }
            }
            // The parts found are joined with ／. For example, an account plus a small class with
            // no sub-account gives "accountCode accountName／shoCode shoName". If nothing is found
            // the label is empty.
            m_LabelKmk.Text = string.Join("／", texts.ToArray());
        }
    }
}

/*
 * Adds the Mgr and Sho code sets to the condition-setting control. Both are created lazily on
 * first access, taking the client process from m_ClientProcess at that moment. The first handler
 * added to CodeChanged subscribes one forwarding method to the selection events of the five code
 * sets, so any of them can raise it. ExpandMgrFlags widens a flag set that includes Mgr to also
 * bring in Bu and Hojo according to the two patterns. AddMgrCodeSet and AddShoCodeSet each put
 * their code set on its own row of the flow panel when the current CodeSetFlag calls for it.
 */
using System;
using System.ComponentModel;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 会計区分（CodeSetFlags.Mgr）のコードセットです。Mgr のときは会計区分・事業（部門）と、科目側の補助科目・小科目を並べます。
    /// </summary>
    public partial class AccCodeSetting
    {
        private AccCodeSet m_CodeSetMgr;
        private AccCodeSet m_CodeSetSho;
        /// <summary>
        /// Backing delegate for the custom CodeChanged event accessors.
        /// </summary>
        private EventHandler<EventArgs> m_CodeChanged;

        /// <summary>会計区分・事業／勘定科目・補助科目・小科目のいずれかの選択が変わったときに発生します。</summary>
        [Category("ACC")]
        public event EventHandler<EventArgs> CodeChanged
        {
            add
            {
                // Only the first handler hooks the code sets; later handlers just join the
                // delegate. Reading CodeSetMgr and CodeSetSho here creates those code sets if they
                // do not exist yet.
                if (this.m_CodeChanged == null)
                {
                    this.CodeSetMgr.SelectedDataChanged += this.CodeSet_CodeChanged;
                    this.CodeSetBu.SelectedDataChanged += this.CodeSet_CodeChanged;
                    this.CodeSetKmk.SelectedDataChanged += this.CodeSet_CodeChanged;
                    this.CodeSetHojo.SelectedDataChanged += this.CodeSet_CodeChanged;
                    this.CodeSetSho.SelectedDataChanged += this.CodeSet_CodeChanged;
                }
                this.m_CodeChanged += value;
            }
            remove { this.m_CodeChanged -= value; }
        }

        /// <summary>見出し線（ControlText）を表示するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool ControlTextVisible
        {
            get { return this.Line.Visible; }
            set { this.Line.Visible = value; }
        }

        /// <summary>補助科目を選択中の勘定科目で絞り込むか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool EnableKmkFilter
        {
            // Stored inverted on the Hojo code set: filtering by account is on when
            // NotUseFilterKmk is false.
            get { return !this.CodeSetHojo.NotUseFilterKmk; }
            set { this.CodeSetHojo.NotUseFilterKmk = !value; }
        }

        /// <summary>見出しのアクセスキー（&amp;）を下線で表示するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool LabelAcceleratorVisible { get; set; } = true;

        /// <summary>会計区分コードセットの半角ベースで出力する見出し文字数</summary>
        [DefaultValue(12), Category("ACC")]
        public int MgrMaxLabelTextLength
        {
            get { return this.CodeSetMgr.MaxLabelLength; }
            set { this.CodeSetMgr.MaxLabelLength = value; }
        }

        /// <summary>選択中の会計区分。未選択のときは Target が null のものを返します。</summary>
        [Browsable(false)]
        public BEMgrEx SelectedMgr
        {
            // Never returns null: when nothing is selected, or the selection is not a BEMgrEx, a
            // new empty BEMgrEx is returned.
            get { return this.CodeSetMgr.SelectedData as BEMgrEx ?? new BEMgrEx(); }
        }

        /// <summary>選択中の小科目</summary>
        [Browsable(false)]
        public BEHojoSimple SelectedShoSimple
        {
            // Null when nothing is selected or the selection is not a BEHojoSimple.
            get { return this.CodeSetSho.SelectedData as BEHojoSimple; }
        }

        private AccCodeSet CodeSetMgr
        {
            get
            {
                if (this.m_CodeSetMgr == null)
                {
                    // ClientProcess is copied only when the code set is created; this getter does
                    // not pass on later changes to m_ClientProcess.
                    this.m_CodeSetMgr = new AccCodeSet() { CodeSetType = CodeSetTypeEnum.Mgr, Name = "CodeSetMgr", ClientProcess = this.m_ClientProcess };
                }
                return this.m_CodeSetMgr;
            }
        }

        private AccCodeSet CodeSetSho
        {
            get
            {
                if (this.m_CodeSetSho == null)
                {
                    // IsHojoSimpleMode is set so the selection is a BEHojoSimple, which is what
                    // SelectedShoSimple casts to.
                    this.m_CodeSetSho = new AccCodeSet() { CodeSetType = CodeSetTypeEnum.Sho, Name = "CodeSetSho", IsHojoSimpleMode = true, ClientProcess = this.m_ClientProcess };
                    // 小科目は選択中の補助科目（中科目）の下のものに絞る
                    this.CodeSetHojo.SelectedDataChanged += (sender, e) =>
                    {
                        this.m_CodeSetSho.FilterHojo = this.CodeSetHojo.SelectedData as BEHojoSimple;
                        this.m_CodeSetSho.ReloadItems();
                    };
                }
                return this.m_CodeSetSho;
            }
        }

        /// <summary>Mgr のときはパターンに応じて部門（事業）と補助科目のコードセットも加えます。</summary>
        private CodeSetFlags ExpandMgrFlags(CodeSetFlags flags)
        {
            // Flags without Mgr come back unchanged. Example: Mgr|Kmk with both patterns All
            // becomes Mgr|Kmk|Bu|Hojo; with KmkCodeSetPattern.Kamoku it becomes Mgr|Kmk|Bu; with
            // MgrCodeSetPattern.Off as well it stays Mgr|Kmk.
            if ((flags & CodeSetFlags.Mgr) != CodeSetFlags.Mgr)
            {
                return flags;
            }
            if (this.MgrCodeSetPattern != MgrCodeSetPattern.Off)
            {
                flags |= CodeSetFlags.Bu;
            }
            if ((flags & CodeSetFlags.Kmk) == CodeSetFlags.Kmk && this.KmkCodeSetPattern != KmkCodeSetPattern.Kamoku)
            {
                flags |= CodeSetFlags.Hojo;
            }
            return flags;
        }

        private void AddMgrCodeSet()
        {
            if ((this.CodeSetFlag & CodeSetFlags.Mgr) == CodeSetFlags.Mgr)
            {
                this.FlowLayoutPanel.Controls.Add(this.CodeSetMgr);
                // The flow break makes the next code set start on a new row.
                this.FlowLayoutPanel.SetFlowBreak(this.CodeSetMgr, true);
                this.CodeSetMgr.Visible = true;
            }
        }

        private void AddShoCodeSet()
        {
            // Sho needs both the Mgr and the Hojo flags, and it is never added in print view.
            if ((this.CodeSetFlag & (CodeSetFlags.Mgr | CodeSetFlags.Hojo)) == (CodeSetFlags.Mgr | CodeSetFlags.Hojo) && !this.IsPrintView)
            {
                this.FlowLayoutPanel.Controls.Add(this.CodeSetSho);
                this.FlowLayoutPanel.SetFlowBreak(this.CodeSetSho, true);
                this.CodeSetSho.Visible = true;
            }
        }

        private void CodeSet_CodeChanged(object sender, EventArgs e)
        {
            // Re-raises with this control as the sender, so subscribers cannot tell which code set
            // changed.
            this.m_CodeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

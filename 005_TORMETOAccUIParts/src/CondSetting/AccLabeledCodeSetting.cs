/*
 * A user control that stacks a label and five AccCodeSets (Mgr, Bu, Kmk, Hojo, Sho), kept in m_All
 * in parent-to-child order and shown according to CodeSetPattern. The constructor wires each code
 * set's events to this control's events. Every selection change goes through
 * OnCodeSetSelectedDataChanged, which calls UpdateChildState to rebuild the children's lists,
 * enablement and "no specification" rules from the parent's selection, and can auto-select a lone
 * child. LayoutChildren does both the real layout and the preferred-size measurement. BindData
 * passes BindingEntity through the shown code sets from parent to child, with m_Binding
 * suppressing auto-selection while it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 見出しと、CodeSetPattern の組み合わせのコードセット（会計区分・事業、または科目・補助（中）科目・小科目）を縦に並べた WinForm部品です。
    /// <para>親の選択（会計区分、科目、中科目）で子の選択肢を絞り、科目の結合区分で補助科目か中科目かを切り替えます。</para>
    /// </summary>
    [DefaultEvent("CodeChanged")]
    public class AccLabeledCodeSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// Vertical gap in pixels between stacked code sets, and between a top label and the first
        /// code set.
        /// </summary>
        private const int RowSpacing = 2;

        private readonly TormetoLabel m_Label = new TormetoLabel();
        private readonly AccCodeSet m_Mgr = new AccCodeSet();
        private readonly AccCodeSet m_Bu = new AccCodeSet();
        private readonly AccCodeSet m_Kmk = new AccCodeSet();
        private readonly AccCodeSet m_Hojo = new AccCodeSet();
        private readonly AccCodeSet m_Sho = new AccCodeSet();
        /// <summary>
        /// The order Mgr, Bu, Kmk, Hojo, Sho drives tab order, top-to-bottom layout, CheckItem's
        /// order and BindData's parent-first order.
        /// </summary>
        private readonly AccCodeSet[] m_All;

        private CodeSetPattern m_CodeSetPattern = CodeSetPattern.MgrBu;
        private int m_LabelTextLength;
        private bool m_TopLabel;
        private bool m_AllowBuNoSpecify = true;
        private bool m_AutoMgrBuNoSpecify;
        private bool m_EnableKmkFilter;
        /// <summary>
        /// 0 means no wind-lock filtering of accounts.
        /// </summary>
        private int m_WindLockMgrId;
        private Predicate<BEMgr> m_PredicateMgr;
        private Predicate<BEBu> m_PredicateBu;
        private Predicate<BEKmk> m_PredicateKmk;
        /// <summary>
        /// The code set that last failed: set by CheckItem or by a cancelled validation, and read
        /// by SetFocusToErrorItem.
        /// </summary>
        private AccCodeSet m_ErrorCodeSet;
        /// <summary>
        /// True only inside BindData's try block; blocks auto-selection of children while values
        /// are loaded.
        /// </summary>
        private bool m_Binding;

        public AccLabeledCodeSetting()
        {
            m_Mgr.CodeSetType = CodeSetTypeEnum.Mgr;
            m_Bu.CodeSetType = CodeSetTypeEnum.Bu;
            m_Kmk.CodeSetType = CodeSetTypeEnum.Kmk;
            m_Hojo.CodeSetType = CodeSetTypeEnum.Hojo;
            m_Sho.CodeSetType = CodeSetTypeEnum.Sho;
            m_All = new AccCodeSet[] { m_Mgr, m_Bu, m_Kmk, m_Hojo, m_Sho };

            // 事業は選択中の会計区分のものに絞る
            m_Bu.PredicateBu = bu => (m_PredicateBu == null || m_PredicateBu(bu))
                && (this.SelectedMgr == null || bu.MgrId == this.SelectedMgr.Id);
            // 科目は風止めしたものを外す（WindLockUnspecifiedItem でないときは選択中のものを残す）
            m_Kmk.PredicateKmk = kmk => (m_PredicateKmk == null || m_PredicateKmk(kmk))
                && (m_WindLockMgrId == 0 || !kmk.WindLockList.Exists(windLock => windLock.MgrId == m_WindLockMgrId)
                    || (!this.WindLockUnspecifiedItem && this.SelectedKmk != null && this.SelectedKmk.Id == kmk.Id));

            // Auto-sizing is off because LayoutChildren sets the label's bounds directly.
            m_Label.AutoSize = false;
            m_Label.AutoTextSize = false;
            m_Label.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(m_Label);
            foreach (AccCodeSet codeSet in m_All)
            {
                // Each lambda captures its own local, so events report the code set that raised
                // them.
                AccCodeSet target = codeSet;
                // 科目だけは指定が必要（AllowKmkNoSpecify で指定なしを許可する）
                target.AllowNoSpecify = target != m_Kmk;
                target.CanMoveFocus = true;
                target.IsValidateAlways = false;
                target.SelectedDataChanged += (s, e) => this.OnCodeSetSelectedDataChanged(target);
                target.CodeTextValidated += (s, e) => this.CodeTextValidated?.Invoke(this, new CodeTextValidatedEventArgs(target.CodeSetType));
                // A cancelled validation records this code set as the error item before
                // MoveFocusCanceled is raised, so SetFocusToErrorItem can bring focus back to it.
                target.CodeTextValidating2 += (s, e) =>
                {
                    if (e.Cancel)
                    {
                        m_ErrorCodeSet = target;
                        this.MoveFocusCanceled?.Invoke(this, new MoveFocusCanceledEventArgs(target.CodeSetType));
                    }
                };
                target.ClickReferButton += (s, e) =>
                {
                    // Only in SelfShowRefDialog mode is the click forwarded, with a popup position
                    // taken from the code set's refer button.
                    if (target.SelfShowRefDialog)
                    {
                        this.ClickReferButton?.Invoke(this, new ClickRefButtonEventArgs(target.CodeSetType, ClTool.GetPopupLocation(target.ReferButton)));
                    }
                };
                // Tab order follows the position in m_All.
                target.TabIndex = Array.IndexOf(m_All, target);
                this.Controls.Add(target);
            }
            // Applies the default MgrBu pattern. m_All is already set, so UpdateChildState's guard
            // lets it run.
            this.ApplyCodeSetPattern();
        }

        #region イベント

        /// <summary>いずれかのコードセットの選択が変わったときに発生します。</summary>
        public event EventHandler CodeChanged;

        public event EventHandler SelectedMgrChanged;

        public event EventHandler SelectedBuChanged;

        public event EventHandler SelectedKmkChanged;

        /// <summary>補助科目または中科目の選択が変わったときに発生します。</summary>
        public event EventHandler SelectedHojoChanged;

        public event EventHandler SelectedShoChanged;

        /// <summary>SelfShowRefDialog のとき、参照ボタンが押されると発生します（参照ウィンドウは受け取る側が出します）。</summary>
        public event EventHandler<ClickRefButtonEventArgs> ClickReferButton;

        /// <summary>コード入力が確定したときに発生します。</summary>
        public event EventHandler<CodeTextValidatedEventArgs> CodeTextValidated;

        /// <summary>IsValidateAlways のチェックに違反してフォーカス移動を取り消したときに発生します。</summary>
        public event EventHandler<MoveFocusCanceledEventArgs> MoveFocusCanceled;

        #endregion

        #region 見出しと配置

        /// <summary>見出し</summary>
        [Category("ACC")]
        public string LabelText
        {
            get { return m_Label.Text; }
            // The label's width can depend on its text, so a new layout is requested.
            set { m_Label.Text = value; this.PerformLayout(); }
        }

        /// <summary>見出しの幅（全角文字数）。0 のときは見出しの文字に合わせます。</summary>
        [DefaultValue(0), Category("ACC")]
        public int LabelTextLength
        {
            get { return m_LabelTextLength; }
            set { m_LabelTextLength = value; this.PerformLayout(); }
        }

        /// <summary>見出しをコードセットの上に置くか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool TopLabel
        {
            get { return m_TopLabel; }
            set { m_TopLabel = value; this.PerformLayout(); }
        }

        /// <summary>見出しのアクセスキー（&amp;）を下線で表示するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool LabelAcceleratorVisible
        {
            get { return m_Label.UseMnemonic; }
            set { m_Label.UseMnemonic = value; }
        }

        /// <summary>バインド時に見出しを表示しているマスタ名にするか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoLabelText { get; set; }

        /// <summary>並べるコードセットの組み合わせ</summary>
        [DefaultValue(CodeSetPattern.MgrBu), Category("ACC")]
        public CodeSetPattern CodeSetPattern
        {
            get { return m_CodeSetPattern; }
            set { m_CodeSetPattern = value; this.ApplyCodeSetPattern(); }
        }

        /// <summary>コード欄の幅（文字数）</summary>
        [DefaultValue(10), Category("ACC")]
        public int CodeTextLength
        {
            // The Kmk code set is read as representative; the setter writes the same width to all
            // five.
            get { return m_Kmk.MaxCodeLength; }
            set { this.ForEachCodeSet(codeSet => codeSet.MaxCodeLength = value); this.PerformLayout(); }
        }

        /// <summary>名称欄の幅（文字数）</summary>
        [DefaultValue(20), Category("ACC")]
        public int NameTextLength
        {
            get { return m_Kmk.MaxNameLength; }
            set { this.ForEachCodeSet(codeSet => codeSet.MaxNameLength = value); this.PerformLayout(); }
        }

        /// <summary>コード欄の幅（文字数）</summary>
        [Browsable(false)]
        public int MaxCodeLength
        {
            get { return this.CodeTextLength; }
            set { this.CodeTextLength = value; }
        }

        /// <summary>名称欄の幅（文字数）</summary>
        [Browsable(false)]
        public int MaxNameLength
        {
            get { return this.NameTextLength; }
            set { this.NameTextLength = value; }
        }

        private bool IsShown(AccCodeSet codeSet)
        {
            // Mgr shows only Mgr, MgrBu shows Mgr and Bu, and every other pattern shows Kmk, Hojo
            // and Sho. Hojo and Sho may be shown but disabled.
            switch (m_CodeSetPattern)
            {
                case CodeSetPattern.Mgr:
                    return codeSet == m_Mgr;
                case CodeSetPattern.MgrBu:
                    return codeSet == m_Mgr || codeSet == m_Bu;
                default:
                    return codeSet == m_Kmk || codeSet == m_Hojo || codeSet == m_Sho;
            }
        }

        private void ApplyCodeSetPattern()
        {
            foreach (AccCodeSet codeSet in m_All)
            {
                // Hidden code sets stay in Controls; only Visible changes, so their state is kept
                // when the pattern changes back.
                codeSet.Visible = this.IsShown(codeSet);
            }
            this.UpdateChildState();
            this.PerformLayout();
        }

        private int LabelWidth
        {
            get
            {
                // A positive length gives a fixed width from TextSizing.WidthOf. Otherwise the
                // text is measured and 4 pixels added; an empty label takes no width and is hidden
                // by LayoutChildren.
                if (m_LabelTextLength > 0)
                {
                    return TextSizing.WidthOf(this.Font, m_LabelTextLength, 4);
                }
                return string.IsNullOrEmpty(m_Label.Text) ? 0 : TextRenderer.MeasureText(m_Label.Text, this.Font).Width + 4;
            }
        }

        /// <summary>見出しとコードセットを並べ、全体の大きさを返します。</summary>
        private Size LayoutChildren(bool apply)
        {
            // With apply false this only measures. Every row's height comes from the code sets
            // themselves; the label is as tall as the account code box.
            int labelWidth = this.LabelWidth;
            int labelHeight = m_Kmk.CodeTextBox.Height;
            // A side label pushes the code sets right; a top label (with some width) pushes them
            // down by one label row plus RowSpacing.
            int x = m_TopLabel ? 0 : labelWidth;
            int y = m_TopLabel && labelWidth > 0 ? labelHeight + RowSpacing : 0;
            int width = labelWidth;
            if (apply)
            {
                m_Label.Visible = labelWidth > 0;
                m_Label.SetBounds(0, 0, labelWidth, labelHeight);
            }
            foreach (AccCodeSet codeSet in m_All)
            {
                if (!this.IsShown(codeSet))
                {
                    continue;
                }
                Size size = codeSet.Size;
                if (apply)
                {
                    codeSet.Location = new Point(x, y);
                }
                width = Math.Max(width, x + size.Width);
                y += size.Height + RowSpacing;
            }
            // Example: a side label 80 wide and two shown code sets 24 high give rows at y 0 and
            // 26, and a total height of 50, since the last RowSpacing is taken off. With nothing
            // shown, the height falls back to the label height.
            return new Size(width, Math.Max(labelHeight, y - RowSpacing));
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            this.LayoutChildren(true);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // The proposed size is ignored; the size comes only from the current children.
            return this.LayoutChildren(false);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // When the label's access key is pressed, focus goes to the code box of the first
            // shown, enabled code set in m_All order, which a plain label cannot receive.
            if (this.CanSelect && m_Label.UseMnemonic && IsMnemonic(charCode, m_Label.Text))
            {
                AccCodeSet first = Array.Find(m_All, codeSet => this.IsShown(codeSet) && codeSet.Enabled);
                if (first != null)
                {
                    first.CodeTextBox.Focus();
                    return true;
                }
            }
            return base.ProcessMnemonic(charCode);
        }

        #endregion

        #region 入力の設定

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IClientProcess ClientProcess
        {
            get { return m_Kmk.ClientProcess; }
            // The getters of these shared settings read the Kmk code set; the setters write all
            // five.
            set { this.ForEachCodeSet(codeSet => codeSet.ClientProcess = value); }
        }

        /// <summary>メッセージの見出し</summary>
        [DefaultValue(""), Category("ACC")]
        public string MessageCaption
        {
            get { return m_Kmk.MessageCaption; }
            set { this.ForEachCodeSet(codeSet => codeSet.MessageCaption = value); }
        }

        /// <summary>プログラム名</summary>
        [DefaultValue(""), Category("ACC")]
        public string ProgramName
        {
            get { return m_Kmk.ProgramName; }
            set { this.ForEachCodeSet(codeSet => codeSet.ProgramName = value); }
        }

        /// <summary>コードを入力してフォーカスが移るたびにチェックを行うか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool IsValidateAlways
        {
            get { return m_Kmk.IsValidateAlways; }
            set { this.ForEachCodeSet(codeSet => codeSet.IsValidateAlways = value); }
        }

        /// <summary>IsValidateAlways のチェックで違反したときもフォーカス移動できるか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool CanMoveFocus
        {
            get { return m_Kmk.CanMoveFocus; }
            set { this.ForEachCodeSet(codeSet => codeSet.CanMoveFocus = value); }
        }

        /// <summary>参照ボタンでは ClickReferButton を発生させるだけにし、参照ウィンドウは受け取る側が出すか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool SelfShowRefDialog
        {
            get { return m_Kmk.SelfShowRefDialog; }
            set { this.ForEachCodeSet(codeSet => codeSet.SelfShowRefDialog = value); }
        }

        /// <summary>補助科目・中科目・小科目を BEHojoSimple で扱うか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool IsHojoSimpleMode
        {
            get { return m_Hojo.IsHojoSimpleMode; }
            // Hojo and Sho are switched together; Sho's list filter in UpdateChildState needs a
            // BEHojoSimple from Hojo.
            set { m_Hojo.IsHojoSimpleMode = value; m_Sho.IsHojoSimpleMode = value; }
        }

        /// <summary>補助科目・中科目を選択中の科目のものに絞るか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool EnableKmkFilter
        {
            get { return m_EnableKmkFilter; }
            // Stored inverted as NotUseFilterKmk, then reloaded so the Hojo list follows straight
            // away.
            set { m_EnableKmkFilter = value; m_Hojo.NotUseFilterKmk = !value; m_Hojo.ReloadItems(); }
        }

        /// <summary>事業を、選択中の会計区分に事業がないときは指定なしでもよいことにするか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoMgrBuNoSpecify
        {
            get { return m_AutoMgrBuNoSpecify; }
            // Rerunning UpdateChildState recomputes Bu's AllowNoSpecify, because it depends on the
            // selected Mgr's Bu count.
            set { m_AutoMgrBuNoSpecify = value; this.UpdateChildState(); }
        }

        /// <summary>会計区分を指定しないことを許可するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool AllowMgrNoSpecify
        {
            get { return m_Mgr.AllowNoSpecify; }
            set { m_Mgr.AllowNoSpecify = value; }
        }

        /// <summary>事業（部門）を指定しないことを許可するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool AllowBuNoSpecify
        {
            get { return m_AllowBuNoSpecify; }
            set { m_AllowBuNoSpecify = value; this.UpdateChildState(); }
        }

        /// <summary>事業グループを指定しないことを許可するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool AllowBuGroupNoSpecify { get; set; } = true;

        /// <summary>科目を指定しないことを許可するか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AllowKmkNoSpecify
        {
            get { return m_Kmk.AllowNoSpecify; }
            set { m_Kmk.AllowNoSpecify = value; }
        }

        /// <summary>補助科目・中科目を指定しないことを許可するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool AllowChuNoSpecify
        {
            get { return m_Hojo.AllowNoSpecify; }
            set { m_Hojo.AllowNoSpecify = value; }
        }

        /// <summary>小科目を指定しないことを許可するか</summary>
        [DefaultValue(true), Category("ACC")]
        public bool AllowShoNoSpecify
        {
            get { return m_Sho.AllowNoSpecify; }
            set { m_Sho.AllowNoSpecify = value; }
        }

        /// <summary>会計区分を選ぶと、事業がひとつだけのときそれを選ぶか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoSelectBu { get; set; }

        /// <summary>バインド時に科目がひとつだけのときそれを選ぶか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoSelectKmk { get; set; }

        /// <summary>科目を選ぶと、補助科目・中科目がひとつだけのときそれを選ぶか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoSelectHojo { get; set; }

        /// <summary>中科目を選ぶと、小科目がひとつだけのときそれを選ぶか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoSelectSho { get; set; }

        /// <summary>AutoSelectHojo と AutoSelectSho をまとめて行うか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool AutoSelectChild { get; set; }

        /// <summary>入力と参照を禁止するか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool Locked
        {
            // Reads true only when both Kmk and Mgr are locked; setting it locks or unlocks all
            // five.
            get { return m_Kmk.Locked && m_Mgr.Locked; }
            set { this.ForEachCodeSet(codeSet => codeSet.Locked = value); }
        }

        [DefaultValue(false), Category("ACC")]
        public bool KmkReadOnly
        {
            get { return m_Kmk.Locked; }
            set { m_Kmk.Locked = value; }
        }

        [DefaultValue(false), Category("ACC")]
        public bool HojoReadOnly
        {
            get { return m_Hojo.Locked; }
            set { m_Hojo.Locked = value; }
        }

        [DefaultValue(false), Category("ACC")]
        public bool ShoReadOnly
        {
            get { return m_Sho.Locked; }
            set { m_Sho.Locked = value; }
        }

        /// <summary>科目を指定しないときに名称欄に出す文字列</summary>
        [DefaultValue(""), Category("ACC")]
        public string KmkUnspecifiedItemName
        {
            get { return m_Kmk.UnspecifiedItemName; }
            set { m_Kmk.UnspecifiedItemName = value; }
        }

        [DefaultValue(""), Category("ACC")]
        public string HojoUnspecifiedItemName
        {
            get { return m_Hojo.UnspecifiedItemName; }
            set { m_Hojo.UnspecifiedItemName = value; }
        }

        [DefaultValue(""), Category("ACC")]
        public string ShoUnspecifiedItemName
        {
            get { return m_Sho.UnspecifiedItemName; }
            set { m_Sho.UnspecifiedItemName = value; }
        }

        /// <summary>メッセージに使う科目の項目名</summary>
        [DefaultValue(""), Category("ACC")]
        public string KmkCodeSetItemName
        {
            get { return m_Kmk.CodeSetItemName; }
            set { m_Kmk.CodeSetItemName = value; }
        }

        [DefaultValue(""), Category("ACC")]
        public string HojoCodeSetItemName
        {
            get { return m_Hojo.CodeSetItemName; }
            set { m_Hojo.CodeSetItemName = value; }
        }

        [DefaultValue(""), Category("ACC")]
        public string ShoCodeSetItemName
        {
            get { return m_Sho.CodeSetItemName; }
            set { m_Sho.CodeSetItemName = value; }
        }

        /// <summary>選択肢とする会計区分の条件</summary>
        [Browsable(false)]
        public Predicate<BEMgr> PredicateMgr
        {
            get { return m_PredicateMgr; }
            // The Mgr predicate is handed to the code set as it is. The Bu and Kmk predicates are
            // kept here and combined with the constructor's lambdas, so those setters only need a
            // reload.
            set { m_PredicateMgr = value; m_Mgr.PredicateMgr = value; m_Mgr.ReloadItems(); }
        }

        /// <summary>選択肢とする事業（部門）の条件（選択中の会計区分のものにも絞ります）</summary>
        [Browsable(false)]
        public Predicate<BEBu> PredicateBu
        {
            get { return m_PredicateBu; }
            set { m_PredicateBu = value; m_Bu.ReloadItems(); }
        }

        /// <summary>選択肢とする科目の条件</summary>
        [Browsable(false)]
        public Predicate<BEKmk> PredicateKmk
        {
            get { return m_PredicateKmk; }
            set { m_PredicateKmk = value; m_Kmk.ReloadItems(); }
        }

        /// <summary>この会計区分で風止めした科目を選択肢から外します（0 のときは外しません）。</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int WindLockMgrId
        {
            get { return m_WindLockMgrId; }
            // Reloading applies the new wind-lock filter to the account list at once.
            set { m_WindLockMgrId = value; m_Kmk.ReloadItems(); }
        }

        /// <summary>風止めした科目を選択中のとき、それも未指定にするか（false のときは選択中の科目を残します）</summary>
        [DefaultValue(false), Category("ACC")]
        public bool WindLockUnspecifiedItem { get; set; }

        /// <summary>BindingEntity の MgrBu（MgrBuCondition）で会計区分・事業をやりとりするか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool UseMgrBuCondition { get; set; }

        private void ForEachCodeSet(Action<AccCodeSet> action)
        {
            Array.ForEach(m_All, action);
        }

        #endregion

        #region 選択

        [Browsable(false)]
        public BEMgr SelectedMgr
        {
            // Unwraps BEMgrEx.Target. Null when nothing is selected or the target is not a BEMgr.
            get { BEMgrEx mgrEx = m_Mgr.SelectedData as BEMgrEx; return mgrEx == null ? null : mgrEx.Target as BEMgr; }
        }

        [Browsable(false)]
        public BEBu SelectedBu
        {
            // Unwraps BEBuEx.BuEntity; null when nothing is selected.
            get { BEBuEx buEx = m_Bu.SelectedData as BEBuEx; return buEx == null ? null : buEx.BuEntity; }
        }

        [Browsable(false)]
        public BEKmk SelectedKmk
        {
            get { return m_Kmk.SelectedData as BEKmk; }
        }

        /// <summary>選択中の補助科目または中科目</summary>
        [Browsable(false)]
        public BEHojo SelectedHojo
        {
            get { return m_Hojo.SelectedData as BEHojo; }
        }

        [Browsable(false)]
        public BEHojoSimple SelectedHojoSimple
        {
            get { return m_Hojo.SelectedData as BEHojoSimple; }
        }

        [Browsable(false)]
        public BEHojo SelectedSho
        {
            get { return m_Sho.SelectedData as BEHojo; }
        }

        [Browsable(false)]
        public BEHojoSimple SelectedShoSimple
        {
            get { return m_Sho.SelectedData as BEHojoSimple; }
        }

        /// <summary>会計区分の入力中のコード</summary>
        [Browsable(false)]
        public string MgrCodeText
        {
            get { return m_Mgr.CodeText; }
        }

        /// <summary>事業の入力中のコード</summary>
        [Browsable(false)]
        public string BuCodeText
        {
            get { return m_Bu.CodeText; }
        }

        /// <summary>種類（補助科目・中科目は同じ欄）のコードセットを返します。</summary>
        private AccCodeSet GetCodeSet(CodeSetTypeEnum codeSetType)
        {
            switch (codeSetType)
            {
                case CodeSetTypeEnum.Mgr: return m_Mgr;
                case CodeSetTypeEnum.Bu: return m_Bu;
                case CodeSetTypeEnum.Kmk: return m_Kmk;
                case CodeSetTypeEnum.Hojo:
                case CodeSetTypeEnum.Cyu: return m_Hojo;
                case CodeSetTypeEnum.Sho: return m_Sho;
            }
            throw new TormetoArgumentException(string.Format("コードセットの種類 {0} はありません。", codeSetType));
        }

        /// <summary>ID でマスタを選択します（0 は未選択）。親を選ぶと子の選択肢を作り直します。</summary>
        public void SetSelectedData(CodeSetTypeEnum codeSetType, int id)
        {
            this.SetSelectedData(codeSetType, id, false);
        }

        /// <summary>ID（グループのときは isGroup）でマスタを選択します（0 は未選択）。</summary>
        public void SetSelectedData(CodeSetTypeEnum codeSetType, int id, bool isGroup)
        {
            // Throws TormetoArgumentException for types other than the five handled by GetCodeSet.
            this.GetCodeSet(codeSetType).SetSelectedData(id, isGroup);
        }

        /// <summary>そのコードセットを表示していて入力できるか</summary>
        public bool GetCodeSetEnabled(CodeSetTypeEnum codeSetType)
        {
            AccCodeSet codeSet = this.GetCodeSet(codeSetType);
            // A hidden code set counts as not enabled, even when its own Enabled is true.
            return this.IsShown(codeSet) && codeSet.Enabled;
        }

        /// <summary>そのコードセットのコード欄にフォーカスを移します。</summary>
        public void SetFocus(CodeSetTypeEnum codeSetType)
        {
            this.GetCodeSet(codeSetType).CodeTextBox.Focus();
        }

        /// <summary>そのコードセットのコード欄にフォーカスを移し、コードを全選択します。</summary>
        public void SelectAllCodeText(CodeSetTypeEnum codeSetType)
        {
            AccCodeSet codeSet = this.GetCodeSet(codeSetType);
            codeSet.CodeTextBox.Focus();
            codeSet.SelectAllCodeText();
        }

        /// <summary>選択していないコードセットの名称欄に残った名称を消します。</summary>
        public void ClearNameText()
        {
            this.ForEachCodeSet(codeSet =>
            {
                if (codeSet.SelectedData == null)
                {
                    // A code set with no selection shows its UnspecifiedItemName in place of any
                    // leftover name.
                    codeSet.NameText = codeSet.UnspecifiedItemName;
                }
            });
        }

        /// <summary>表示しているコードセットのコードと指定をチェックします。違反したものは SetFocusToErrorItem でフォーカスできます。</summary>
        public bool CheckItem(bool showMessageBox)
        {
            // The error item is reset first, so a passing check clears it. Checking stops at the
            // first failing shown code set in m_All order, so at most one is reported.
            m_ErrorCodeSet = null;
            foreach (AccCodeSet codeSet in m_All)
            {
                if (this.IsShown(codeSet) && !codeSet.CheckItem(showMessageBox))
                {
                    m_ErrorCodeSet = codeSet;
                    return false;
                }
            }
            return true;
        }

        /// <summary>CheckItem で違反したコードセットにフォーカスを移します。違反がなければ false。</summary>
        public bool SetFocusToErrorItem()
        {
            if (m_ErrorCodeSet == null)
            {
                return false;
            }
            AccCodeSet codeSet = m_ErrorCodeSet;
            // Focus is set now and again once queued messages have run, in case a focus move that
            // was under way takes focus away in between.
            Action focus = () => { codeSet.CodeTextBox.Focus(); codeSet.SelectAllCodeText(); };
            focus();
            // 入るのを止めたコントロール（明細の表など）へのフォーカスの移動中でも、移動が済んでからコード欄に戻す
            this.BeginInvoke(focus);
            return true;
        }

        #endregion

        #region 親子の連動

        private void OnCodeSetSelectedDataChanged(AccCodeSet codeSet)
        {
            // Parents (Mgr, Kmk, Hojo) refresh their children first. A lone child is auto-selected
            // only outside binding and only when that child has no selection; Hojo and Sho also
            // must be enabled. CodeChanged follows the specific event for every code set.
            if (codeSet == m_Mgr)
            {
                this.UpdateChildState();
                if ((this.AutoSelectBu && !m_Binding) && m_Bu.SelectedData == null)
                {
                    m_Bu.SelectSingleItem();
                }
                this.SelectedMgrChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (codeSet == m_Bu)
            {
                this.SelectedBuChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (codeSet == m_Kmk)
            {
                this.UpdateChildState();
                if ((this.AutoSelectHojo || this.AutoSelectChild) && !m_Binding && m_Hojo.SelectedData == null && m_Hojo.Enabled)
                {
                    m_Hojo.SelectSingleItem();
                }
                this.SelectedKmkChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (codeSet == m_Hojo)
            {
                this.UpdateChildState();
                if ((this.AutoSelectSho || this.AutoSelectChild) && !m_Binding && m_Sho.SelectedData == null && m_Sho.Enabled)
                {
                    m_Sho.SelectSingleItem();
                }
                this.SelectedHojoChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                this.SelectedShoChanged?.Invoke(this, EventArgs.Empty);
            }
            this.CodeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>親の選択に合わせて子の選択肢、入力の可否と指定の要否を決めます。</summary>
        private void UpdateChildState()
        {
            // Returns early while the fields are not yet set.
            if (m_Mgr == null || m_All == null)
            {
                return;
            }
            m_Bu.ReloadItems();
            // Example: AllowBuNoSpecify false and AutoMgrBuNoSpecify true, with a selected Mgr
            // that has no Bu: the reload leaves ItemCount 0, so leaving Bu empty is still allowed.
            m_Bu.AllowNoSpecify = m_AllowBuNoSpecify || (m_AutoMgrBuNoSpecify && m_Bu.ItemCount == 0);

            // 補助欄は科目の結合区分で補助科目か中科目か
            BEKmk kmk = this.SelectedKmk;
            // The field acts as a Cyu selector only when the account combines by Cyu; with no
            // account, or any other mode, it is Hojo.
            m_Hojo.CodeSetType = kmk != null && kmk.CombineType == KmkCombineMode.Cyu ? CodeSetTypeEnum.Cyu : CodeSetTypeEnum.Hojo;
            m_Hojo.FilterKmk = kmk;
            m_Hojo.ReloadItems();
            // Enabled only when an account is selected and it has at least one child of the kind
            // the field now shows. A disabled field loses its selection so no stale child stays.
            m_Hojo.Enabled = kmk != null && (kmk.CombineType == KmkCombineMode.Cyu ? kmk.CyuCount > 0 : kmk.HojoCount > 0);
            if (!m_Hojo.Enabled && m_Hojo.SelectedData != null)
            {
                m_Hojo.SetSelectedData(0, false);
            }

            // 小科目は補助科目・中科目の下のもの
            BEHojoSimple cyu = m_Hojo.SelectedData as BEHojoSimple;
            m_Sho.FilterHojo = cyu;
            m_Sho.ReloadItems();
            m_Sho.Enabled = cyu != null && cyu.ShoCount > 0;
            if (!m_Sho.Enabled && m_Sho.SelectedData != null)
            {
                m_Sho.SetSelectedData(0, false);
            }
        }

        #endregion

        #region IAccDataBinding

        [Browsable(false)]
        [DefaultValue(null)]
        public object BindingEntity { get; set; }

        /// <summary>表示しているコードセットと BindingEntity の間でデータをやりとりします（親から順に）。</summary>
        public void BindData(DataBindingDirection direction)
        {
            if (this.BindingEntity == null)
            {
                return;
            }
            // Set before any value moves so children are not auto-selected mid-load; finally
            // resets it even if binding throws.
            m_Binding = true;
            try
            {
                foreach (AccCodeSet codeSet in m_All)
                {
                    if (!this.IsShown(codeSet))
                    {
                        continue;
                    }
                    codeSet.BindingEntity = this.BindingEntity;
                    if (direction == DataBindingDirection.EntityToControl)
                    {
                        // Before each code set loads, the children are refreshed from the parents
                        // loaded so far, so a child's list already matches its parent when it
                        // takes its value. This depends on m_All's parent-first order.
                        this.UpdateChildState();
                    }
                    codeSet.BindData(direction);
                }
                // Runs after the per-code-set binding, so on load the MgrBuCondition overrides the
                // Mgr and Bu values. It never applies to the KmkHojo pattern.
                if (this.UseMgrBuCondition && m_CodeSetPattern != CodeSetPattern.KmkHojo)
                {
                    this.BindMgrBuCondition(direction);
                }
            }
            finally
            {
                m_Binding = false;
            }
            if (direction == DataBindingDirection.EntityToControl)
            {
                // After m_Binding is cleared, the children are refreshed once more and a lone
                // account can be auto-selected, which in turn may auto-select its children.
                this.UpdateChildState();
                if (this.AutoSelectKmk && this.IsShown(m_Kmk) && m_Kmk.SelectedData == null)
                {
                    m_Kmk.SelectSingleItem();
                }
                if (this.AutoLabelText)
                {
                    this.SetAutoLabelText();
                }
            }
        }

        /// <summary>BindingEntity の MgrBu（MgrBuCondition）と会計区分・事業をやりとりします。</summary>
        private void BindMgrBuCondition(DataBindingDirection direction)
        {
            // Looked up by reflection; an entity without a MgrBu property of exactly type
            // MgrBuCondition is skipped.
            PropertyInfo info = this.BindingEntity.GetType().GetProperty("MgrBu");
            if (info == null || info.PropertyType != typeof(MgrBuCondition))
            {
                return;
            }
            MgrBuCondition condition = info.GetValue(this.BindingEntity, null) as MgrBuCondition;
            if (direction == DataBindingDirection.EntityToControl)
            {
                if (condition == null)
                {
                    return;
                }
                // For a Bu condition, the Bu's Mgr is found in the entity's ConditionData.BuList
                // and selected first, so the Bu filter admits the Bu. Example: condition Bu 12 and
                // a BuList entry 12 with MgrId 3 select Mgr 3, then Bu 12. An unknown Bu sets Mgr
                // to 0.
                if (condition.Type == MgrBuConditionType.Bu)
                {
                    // 事業からその会計区分も選ぶ
                    ConditionData data = this.BindingEntity.GetType().GetProperty("ConditionData")?.GetValue(this.BindingEntity, null) as ConditionData;
                    BEBu bu = data == null ? null : data.BuList.Find(item => item.Id == condition.Id);
                    m_Mgr.SetSelectedData(bu == null ? 0 : bu.MgrId, false);
                    m_Bu.SetSelectedData(condition.Id, false);
                }
                else
                {
                    // Mgr and MgrGroup conditions select the Mgr (as a group for MgrGroup) and
                    // clear Bu.
                    m_Mgr.SetSelectedData(condition.Id, condition.Type == MgrBuConditionType.MgrGroup);
                    m_Bu.SetSelectedData(0, false);
                }
                return;
            }
            // When saving, an entity with no condition yet gets a new one.
            if (condition == null)
            {
                condition = new MgrBuCondition();
                info.SetValue(this.BindingEntity, condition, null);
            }
            BEBu selectedBu = this.SelectedBu;
            // Bu is written only when a Bu is selected under the MgrBu pattern. Otherwise a Mgr
            // condition is written, with Id 0 when no Mgr is selected.
            if (selectedBu != null && m_CodeSetPattern == CodeSetPattern.MgrBu)
            {
                condition.Type = MgrBuConditionType.Bu;
                condition.Id = selectedBu.Id;
            }
            else
            {
                condition.Type = MgrBuConditionType.Mgr;
                condition.Id = this.SelectedMgr == null ? 0 : this.SelectedMgr.Id;
            }
        }

        /// <summary>見出しを表示しているマスタ名にします（アクセスキーの「(&amp;X)」は残します）。</summary>
        private void SetAutoLabelText()
        {
            List<string> names = new List<string>();
            if (this.IsShown(m_Mgr)) names.Add(TermTool.会計区分);
            if (this.IsShown(m_Bu)) names.Add(TermTool.事業_区分抜き);
            if (this.IsShown(m_Kmk)) names.Add("勘定科目");
            // Keeps a trailing access key such as "(&K)". Example: with the account pattern and
            // LabelText "Kamoku(&K)", the label becomes "勘定科目(&K)". Hojo and Sho are never named,
            // and the names of shown Mgr and Bu code sets are joined with "／".
            Match accelerator = Regex.Match(this.LabelText ?? string.Empty, @"\(&.\)$");
            this.LabelText = string.Join("／", names.ToArray()) + (accelerator.Success ? accelerator.Value : string.Empty);
        }

        #endregion
    }
}

/*
 * Builds a vertical stack of search-condition rows under a lock check box, and every row offers
 * the same item list. No rows exist until InitializeSearchConditionCollection runs, so Count is
 * zero and the indexers find nothing before that call. The number of rows comes from
 * SearchConditionCount capped by MaxSearchConditionCount, so set both before initializing. While
 * the lock box is checked, every row's item combo is disabled, both for rows that exist when it is
 * toggled and for rows built later. Each row's reference-button and text-focus events are
 * re-raised here with the row as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の行（PelrinixSearchCondition）を縦に並べたものです。行の数は SearchConditionCount（最大
    /// MaxSearchConditionCount）で、どの行も同じ項目から選びます。「項目を固定する」（Checked）なら行の項目は選べません。
    /// </summary>
    public partial class PelrinixSearchConditionCollection : UserControl
    {
        private readonly TormetoCheckBox m_CheckBoxLock = new TormetoCheckBox() { Text = "項目を固定する", AutoSize = true };
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Dock = DockStyle.Fill };
        private readonly List<PelrinixSearchCondition> m_Conditions = new List<PelrinixSearchCondition>();
        private int m_MaxSearchConditionCount = 5;
        /// <summary>
        /// -1 means "not set", which makes SearchConditionCount fall back to the maximum.
        /// </summary>
        private int m_SearchConditionCount = -1;

        /// <summary>コンストラクタ</summary>
        public PelrinixSearchConditionCollection()
        {
            // The check box goes into the panel first, so it stays above every row added later.
            this.m_Panel.Controls.Add(this.m_CheckBoxLock);
            this.Controls.Add(this.m_Panel);
            this.AutoSize = true;
            // This only reaches rows that exist at toggle time; rows built later pick up the state
            // from Checked inside InitializeSearchConditionCollection.
            this.m_CheckBoxLock.CheckedChanged += (sender, e) => this.m_Conditions.ForEach(condition => condition.LabeledComboEnabled = !this.m_CheckBoxLock.Checked);
        }

        /// <summary>開始の参照ボタンを押したときに起きます（sender は押された行）。</summary>
        public event EventHandler<CancelEventArgs> RangeCodeSetClickFromReferButton2;

        /// <summary>終了の参照ボタンを押したときに起きます（sender は押された行）。</summary>
        public event EventHandler<CancelEventArgs> RangeCodeSetClickToReferButton2;

        /// <summary>行の最大数</summary>
        [DefaultValue(5)]
        public int MaxSearchConditionCount
        {
            get { return this.m_MaxSearchConditionCount; }
            set { this.m_MaxSearchConditionCount = value; }
        }

        /// <summary>行の数（指定がなければ最大数）</summary>
        public int SearchConditionCount
        {
            // A negative stored value means "use the maximum". With the default maximum of 5:
            // unset gives 5, a setting of 8 is capped to 5, and a setting of 3 gives 3.
            get { return this.m_SearchConditionCount < 0 ? this.m_MaxSearchConditionCount : Math.Min(this.m_SearchConditionCount, this.m_MaxSearchConditionCount); }
            set { this.m_SearchConditionCount = value; }
        }

        /// <summary>「項目を固定する」</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked
        {
            get { return this.m_CheckBoxLock.Checked; }
            set { this.m_CheckBoxLock.Checked = value; }
        }

        /// <summary>行</summary>
        public PelrinixSearchCondition this[int index]
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count-1, and that
            // includes every index before initialization.
            get { return this.m_Conditions[index]; }
        }

        /// <summary>その項目を選んでいる行（なければ null）</summary>
        public PelrinixSearchCondition this[KomokuID_Cond id]
        {
            get
            {
                // Returns the first matching row in stack order, so if two rows select the same
                // item the later one is never found here; rows whose selection is not a
                // SearchConditionItem are skipped.
                return this.m_Conditions.FirstOrDefault(condition =>
                {
                    SearchConditionItem item = condition.LabeledComboSelectedItem as SearchConditionItem;
                    return item != null && item.KomokuID_Cond == id;
                });
            }
        }

        /// <summary>行の数</summary>
        [Browsable(false)]
        public int Count
        {
            get { return this.m_Conditions.Count; }
        }

        /// <summary>
        /// 行を作り直し、どの行にも選べる項目を入れます（どの行も先頭の項目を選びます）。
        /// </summary>
        public void InitializeSearchConditionCollection(List<SearchConditionItem> items)
        {
            // Layout is suspended so the panel lays out once at ResumeLayout rather than after
            // every removal and addition.
            this.SuspendLayout();
            foreach (PelrinixSearchCondition old in this.m_Conditions)
            {
                this.m_Panel.Controls.Remove(old);
                // Old rows are disposed, so any row reference a caller got earlier is dead after
                // this call.
                old.Dispose();
            }
            this.m_Conditions.Clear();
            // A maximum of 0 produces no rows, and Count then stays 0.
            for (int i = 0; i < this.SearchConditionCount; i++)
            {
                // Rows are named SearchCondition1, SearchCondition2 and so on, counting from 1.
                PelrinixSearchCondition condition = new PelrinixSearchCondition() { Name = "SearchCondition" + (i + 1) };
                condition.SetItems(items);
                // This applies the current lock state, because the CheckedChanged handler never
                // saw these new rows.
                condition.LabeledComboEnabled = !this.Checked;
                condition.RangeCodeSetClickFromReferButton2 += (sender, e) => this.RangeCodeSetClickFromReferButton2?.Invoke(sender, e);
                condition.RangeCodeSetClickToReferButton2 += (sender, e) => this.RangeCodeSetClickToReferButton2?.Invoke(sender, e);
                // Focus events are wired for every new row; the old rows' handlers go away with
                // the disposed rows.
                this.HookTextBox(condition);
                this.m_Conditions.Add(condition);
                this.m_Panel.Controls.Add(condition);
            }
            this.ResumeLayout(true);
        }

        /// <summary>行に項目を選びます（入力欄は空になります）。</summary>
        public void InitializeSearchCondition(int index, SearchConditionItem item)
        {
            // index must be below Count, or the list throws.
            this.m_Conditions[index].LabeledComboSelectedItem = item;
        }
    }
}

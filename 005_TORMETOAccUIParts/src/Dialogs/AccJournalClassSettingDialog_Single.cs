/*
 * Lets the user choose a contiguous range of journal classes, from a start class to an end class
 * in the order Begin, Normal, Close1, Close2, Close3. The range can be set with two combo boxes or
 * by clicking and dragging across a strip of five labels. The caller sets the public properties
 * before the dialog loads. OnLoad then fills the date boxes, selects both combos, paints the strip
 * and sizes the dialog. Each later change updates JournalClassTypeFrom/To and repaints the strip,
 * and the label handlers also re-select both combos. A drag keeps its anchor and its last hovered
 * class in two private fields shared by the MouseDown, MouseMove and MouseUp handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;
using TORMETO.UITools.HeadFootBlock;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools.Entity;
using System.Drawing;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// Dialog whose chosen range lives in JournalClassTypeFrom and JournalClassTypeTo, which the
    /// event handlers update while the dialog is open.
    /// </summary>
    internal class AccJournalClassSettingDialog_Single : TormetoDialog
    {
        #region こ录簙S	

        /// <summary>
        /// Drag anchor: the value JournalClassTypeFrom held after the last left MouseDown on a
        /// strip label. MouseMove builds the range between this class and the hovered label, and
        /// MouseUp compares it with m_MovedType.
        /// </summary>
        private JournalClass m_SelectedType;
        /// <summary>
        /// Class of the label last hovered during a drag, reset to the anchor on MouseDown. If it
        /// is still at or before the anchor at MouseUp, focus goes to the From combo, otherwise to
        /// the To combo.
        /// </summary>
        private JournalClass m_MovedType;

        /// <summary>
        /// 通常のコンストラクタです。
        /// </summary>
        public AccJournalClassSettingDialog_Single()
        {
            // The designer paints all five strip labels BurlyWood, which matches the default Begin
            // to Close3 range set here.
            InitializeComponent();
            this.JournalClassTypeFrom = JournalClass.Begin;
            this.JournalClassTypeTo = JournalClass.Close3;
            this.AmongJournalClass = false;
            this.ReadOnlyFrom = false;
            this.ReadOnlyTo = false;
            this.CalendarStyle = KoyomiMode.Seireki;
        }
        #endregion
        #region 月UIp丁郡薨

        /// <summary>
        /// OnLoad のイベント処理です。
        /// </summary>
        /// <param name="e">イベントのデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            // The dates are shown only when both are set. If either is IntDate.Empty, both text
            // boxes keep the text they already had.
            if (this.IntDateFrom != IntDate.Empty && this.IntDateTo != IntDate.Empty)
            {
                // CalendarStyle chooses between a Gregorian year and an era-based year. The same
                // choice is applied to both boxes so they always use one style.
                if (CalendarStyle == KoyomiMode.Seireki)
                {
                    this.LabeledTextBoxDateFrom.Text = this.IntDateFrom.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
                    this.LabeledTextBoxDateTo.Text = this.IntDateTo.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
                }
                else
                {
                    this.LabeledTextBoxDateFrom.Text = this.IntDateFrom.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                    this.LabeledTextBoxDateTo.Text = this.IntDateTo.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                }
            }

            // Begin through Close3 map to indexes 0 to 4, the same order as the items the designer
            // adds to both combos.
            this.LabeledComboBoxFrom.SelectedIndex = ConvertJournalClassToIndex(this.JournalClassTypeFrom);
            this.LabeledComboBoxTo.SelectedIndex = ConvertJournalClassToIndex(this.JournalClassTypeTo);

            // Repaints the strip from the properties, replacing the designer's all-BurlyWood
            // colors when the range is narrower.
            this.UpdateLabelsColor();

            base.OnLoad(e);

            // ReadOnlyFrom, ReadOnlyTo and AmongJournalClass are applied only here, so they must
            // be set before the dialog loads to affect the layout.
            this.UpdateControlsLayout();
        }

        /// <summary>
        /// Enables, hides and moves controls according to the ReadOnly and AmongJournalClass flags.
        /// It then fits the dialog height to the setting panel and centers the label strip
        /// vertically beside that panel.
        /// </summary>
        private void UpdateControlsLayout()
        {
            this.LabeledComboBoxFrom.Enabled = !this.ReadOnlyFrom;
            this.LabeledTextBoxDateFrom.Enabled = !this.ReadOnlyFrom;
            this.LabeledComboBoxTo.Enabled = !this.ReadOnlyTo;
            this.LabeledTextBoxDateTo.Enabled = !this.ReadOnlyTo;

            // These assignments run after the read-only ones, so the date boxes' Enabled state
            // ends up following AmongJournalClass alone.
            this.LabeledTextBoxDateFrom.Enabled = !this.AmongJournalClass;
            this.LabeledTextBoxDateFrom.Visible = !this.AmongJournalClass;
            this.LabeledTextBoxDateTo.Enabled = !this.AmongJournalClass;
            this.LabeledTextBoxDateTo.Visible = !this.AmongJournalClass;

            // With the date boxes hidden, each combo follows its caption label directly. The combo
            // then takes the 1-pixel top margin the designer gives the date boxes, keeping the
            // same gap under the caption.
            if( this.AmongJournalClass )
            {
                this.LabeledComboBoxFrom.Margin = new Padding( 0, 1, 0, 0 );
                this.LabeledComboBoxTo.Margin = new Padding( 0, 1, 0, 0 );
            }
            else
            {
                this.LabeledComboBoxFrom.Margin = new Padding( 0, 0, 0, 0 );
                this.LabeledComboBoxTo.Margin = new Padding( 0, 0, 0, 0 );
            }

            // The height follows the bottom of the auto-sized setting panel plus a fixed 69
            // pixels, so the dialog shrinks when hiding the date boxes shortens the panel.
            int height = this.FlowLayoutPanelJournalClassSetting.Bottom + 69;
            this.Size = new Size( this.Width , height );

            int labelVCenterRel;
            int orgPointY;
            // LabelFrom and LabeledComboBoxTo sit inside the setting panel, so their positions are
            // panel-relative. This computes half the spare height between the top of LabelFrom and
            // the bottom of the To combo once the strip height is taken out. With the designer
            // positions the result is (136 - 0 - 32) / 2 = 52.
            labelVCenterRel = ( this.LabeledComboBoxTo.Bottom - this.LabelFrom.Top - this.FlowLayoutPanelJournalClassView.Height ) / 2;
            // Adding the panel's Top converts the offset to form coordinates. With the designer
            // Top of 9, the strip goes to Y = 61.
            orgPointY = this.FlowLayoutPanelJournalClassSetting.Top + labelVCenterRel;
            FlowLayoutPanelJournalClassView.Location = new Point( FlowLayoutPanelJournalClassView.Left, orgPointY );
        }
        /// <summary>
        /// Paints the strip so that the labels from JournalClassTypeFrom through
        /// JournalClassTypeTo, inclusive, are BurlyWood and every other label is OldLace.
        /// </summary>
        private void UpdateLabelsColor()
        {
            // Resetting every label first clears the highlight from labels that drop out of a
            // range that has just shrunk or moved.
            this.LabelMonthBegin.BackColor = Color.OldLace;
            this.LabelMonthly.BackColor = Color.OldLace;
            this.LabelClosing1.BackColor = Color.OldLace;
            this.LabelClosing2.BackColor = Color.OldLace;
            this.LabelClosing3.BackColor = Color.OldLace;

            // The outer switch paints the From label, and the inner switch paints each label after
            // it up to To. For example, From = Normal and To = Close2 paints Monthly, Closing1 and
            // Closing2. If To lies before From, no inner case matches and only the From label is
            // painted.
            switch( this.JournalClassTypeFrom )
            {
            case JournalClass.Begin:
                this.LabelMonthBegin.BackColor = Color.BurlyWood;
                switch( this.JournalClassTypeTo )
                {
                case JournalClass.Normal:
                    this.LabelMonthly.BackColor = Color.BurlyWood;
                    break;
                case JournalClass.Close1:
                    this.LabelMonthly.BackColor = Color.BurlyWood;
                    this.LabelClosing1.BackColor = Color.BurlyWood;
                    break;
                case JournalClass.Close2:
                    this.LabelMonthly.BackColor = Color.BurlyWood;
                    this.LabelClosing1.BackColor = Color.BurlyWood;
                    this.LabelClosing2.BackColor = Color.BurlyWood;
                    break;
                case JournalClass.Close3:
                    this.LabelMonthly.BackColor = Color.BurlyWood;
                    this.LabelClosing1.BackColor = Color.BurlyWood;
                    this.LabelClosing2.BackColor = Color.BurlyWood;
                    this.LabelClosing3.BackColor = Color.BurlyWood;
                    break;
                }
                break;
            case JournalClass.Normal:
                this.LabelMonthly.BackColor = Color.BurlyWood;
                switch( this.JournalClassTypeTo )
                {
                case JournalClass.Close1:
                    this.LabelClosing1.BackColor = Color.BurlyWood;
                    break;
                case JournalClass.Close2:
                    this.LabelClosing1.BackColor = Color.BurlyWood;
                    this.LabelClosing2.BackColor = Color.BurlyWood;
                    break;
                case JournalClass.Close3:
                    this.LabelClosing1.BackColor = Color.BurlyWood;
                    this.LabelClosing2.BackColor = Color.BurlyWood;
                    this.LabelClosing3.BackColor = Color.BurlyWood;
                    break;
                }
                break;
            case JournalClass.Close1:
                this.LabelClosing1.BackColor = Color.BurlyWood;
                switch( this.JournalClassTypeTo )
                {
                case JournalClass.Close2:
                    this.LabelClosing2.BackColor = Color.BurlyWood;
                    break;
                case JournalClass.Close3:
                    this.LabelClosing2.BackColor = Color.BurlyWood;
                    this.LabelClosing3.BackColor = Color.BurlyWood;
                    break;
                }
                break;
            case JournalClass.Close2:
                this.LabelClosing2.BackColor = Color.BurlyWood;
                switch( this.JournalClassTypeTo )
                {
                case JournalClass.Close3:
                    this.LabelClosing3.BackColor = Color.BurlyWood;
                    break;
                }
                break;
            // Close3 is the last class, so no later label can join the range.
            case JournalClass.Close3:
                this.LabelClosing3.BackColor = Color.BurlyWood;
                break;
            }

            // Refresh repaints at once rather than waiting for the next paint message, so the
            // colors keep up with the pointer during a drag.
            this.Refresh();
        }

        #endregion
        #region ンソタ
		
        /// <summary>
        /// 集計開始日を設定および取得します。
        /// </summary>
        public IntDate IntDateFrom
        {
            // Read only in OnLoad, and shown only if IntDateTo is also set.
            get;
            set;
        }

        /// <summary>
        /// 集計終了日を設定および取得します。
        /// </summary>
        public IntDate IntDateTo
        {
            get;
            set;
        }

        /// <summary>
        /// 集計開始仕訳を設定および取得します。
        /// </summary>
        public JournalClass JournalClassTypeFrom
        {
            // The combo handler keeps this at or before JournalClassTypeTo. The label handlers
            // overwrite it unless ReadOnlyFrom is true.
            get;
            set;
        }

        /// <summary>
        /// 集計終了仕訳を設定および取得します。
        /// </summary>
        public JournalClass JournalClassTypeTo
        {
            // The combo handler pulls JournalClassTypeFrom down when this is set before it. The
            // label handlers overwrite it unless ReadOnlyTo is true.
            get;
            set;
        }

        /// <summary>
        /// 和暦、西暦の表示モードを設定・取得します。
        /// </summary>
        public KoyomiMode CalendarStyle
        {
            // Read only in OnLoad, where it selects the format for the two date boxes.
            get;
            set;
        }

        /// <summary>
        /// 集計開始仕訳を編集不可とするか否かを設定・取得します。
        /// </summary>
        public bool ReadOnlyFrom
        {
            // When true, UpdateControlsLayout disables the From combo and every label handler
            // leaves JournalClassTypeFrom unchanged.
            get;
            set;
        }

        /// <summary>
        /// 集計終了仕訳を編集不可とするか否かを設定・取得します。
        /// </summary>
        public bool ReadOnlyTo
        {
            // When true, UpdateControlsLayout disables the To combo and every label handler leaves
            // JournalClassTypeTo unchanged.
            get;
            set;
        }

        /// <summary>
        /// 日付を入力できなくするかどうかを設定・取得します。
        /// </summary>
        public bool AmongJournalClass
        {
            // When true, UpdateControlsLayout hides and disables both date boxes and gives the
            // combos the margin the date boxes had.
            get;
            set;
        }
		
		#endregion
		#region モ擘t

        /// <summary>
        /// Shared by both combos. The handler stores the new selection and keeps From no later than
        /// To by moving the other end. The comparisons use the enum's underlying values.
        /// </summary>
        private void LabeledComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // For the From combo, a start past the current end drags the end along. For example,
            // picking Close2 while To is Normal sets To to Close2 and re-selects the To combo.
            if( sender.Equals( this.LabeledComboBoxFrom ) )
            {
                this.JournalClassTypeFrom = this.ConvertIndexToJournalClass( LabeledComboBoxFrom.SelectedIndex );
                if( this.JournalClassTypeFrom > this.JournalClassTypeTo )
                {
                    this.JournalClassTypeTo = this.JournalClassTypeFrom;
                    this.LabeledComboBoxTo.SelectedIndex = ConvertJournalClassToIndex( this.JournalClassTypeTo );
                }
            }
            else
            {
                // For the To combo, an end before the current start pulls the start back to the
                // same class and re-selects the From combo.
                this.JournalClassTypeTo = this.ConvertIndexToJournalClass( LabeledComboBoxTo.SelectedIndex );
                if( this.JournalClassTypeFrom > this.JournalClassTypeTo )
                {
                    this.JournalClassTypeFrom = this.JournalClassTypeTo;
                    this.LabeledComboBoxFrom.SelectedIndex = ConvertJournalClassToIndex( this.JournalClassTypeFrom );
                }
            }

            this.UpdateLabelsColor();
        }

        /// <summary>
        /// A left press on any strip label starts a selection at that label. Other buttons are
        /// ignored.
        /// </summary>
        private void Labels_MouseDown( object sender, MouseEventArgs e )
        {
            if( e.Button != MouseButtons.Left )
            {
                return;
            }

            // Focus goes to the From combo first; MouseUp may later move it to the To combo.
            if( !this.LabeledComboBoxFrom.Focused )
            {
                this.LabeledComboBoxFrom.Focus();
            }

            // The range collapses to the clicked class for each end that is not read-only. With
            // ReadOnlyFrom set, From stays fixed and only To moves to the clicked class.
            if( sender.Equals( this.LabelMonthBegin ) )
            {
                if (!ReadOnlyFrom)
                {
                    this.JournalClassTypeFrom = JournalClass.Begin;
                }
                if (!ReadOnlyTo)
                {
                    this.JournalClassTypeTo = JournalClass.Begin;
                }
            }
            else if( sender.Equals( this.LabelMonthly ) )
            {
                if (!ReadOnlyFrom)
                {
                    this.JournalClassTypeFrom = JournalClass.Normal;
                }
                if (!ReadOnlyTo)
                {
                    this.JournalClassTypeTo = JournalClass.Normal;
                }
            }
            else if( sender.Equals( this.LabelClosing1 ) )
            {
                if (!ReadOnlyFrom)
                {
                    this.JournalClassTypeFrom = JournalClass.Close1;
                }
                if (!ReadOnlyTo)
                {
                    this.JournalClassTypeTo = JournalClass.Close1;
                }
            }
            else if( sender.Equals( this.LabelClosing2 ) )
            {
                if (!ReadOnlyFrom)
                {
                    this.JournalClassTypeFrom = JournalClass.Close2;
                }
                if (!ReadOnlyTo)
                {
                    this.JournalClassTypeTo = JournalClass.Close2;
                }
            }
            else if( sender.Equals( this.LabelClosing3 ) )
            {
                if (!ReadOnlyFrom)
                {
                    this.JournalClassTypeFrom = JournalClass.Close3;
                }
                if (!ReadOnlyTo)
                {
                    this.JournalClassTypeTo = JournalClass.Close3;
                }
            }

            // The label handlers change the properties directly, so both the strip colors and both
            // combo selections are brought back in step here.
            this.UpdateLabelsColor();

            this.LabeledComboBoxFrom.SelectedIndex = ConvertJournalClassToIndex( this.JournalClassTypeFrom );
            this.LabeledComboBoxTo.SelectedIndex = ConvertJournalClassToIndex( this.JournalClassTypeTo );

            // The anchor is taken from From after the update. With ReadOnlyFrom set, the anchor is
            // that fixed start rather than the clicked label.
            this.m_SelectedType = this.JournalClassTypeFrom;
            this.m_MovedType = this.JournalClassTypeFrom;
        }

        /// <summary>
        /// Attached to all five labels. It runs only while the left button is held, and it rebuilds
        /// the range between the drag anchor and whichever label is under the pointer.
        /// </summary>
        private void LabelMonthBegin_MouseMove( object sender, MouseEventArgs e )
        {
            if( e.Button != MouseButtons.Left )
            {
                return;
            }

            // While a button is held, WinForms keeps sending mouse moves to the label that was
            // pressed, so e.Location is relative to that label rather than the strip.
            Point point = new Point();

            // The point is converted to strip coordinates by adding the Right of the label to the
            // left of the sender, which equals the sender's Left because the labels sit side by
            // side, each 60 wide. For example, pressing on LabelMonthly and moving to e.X = 75
            // gives X = 135, which falls inside LabelClosing1 (120 to 179).
            if( sender.Equals( this.LabelMonthBegin ) )
            {
                point = e.Location;
            }
            else if( sender.Equals( this.LabelMonthly ) )
            {
                point = new Point( e.X + this.LabelMonthBegin.Right, e.Y );
            }
            else if( sender.Equals( this.LabelClosing1 ) )
            {
                point = new Point( e.X + this.LabelMonthly.Right, e.Y );
            }
            else if( sender.Equals( this.LabelClosing2 ) )
            {
                point = new Point( e.X + this.LabelClosing1.Right, e.Y );
            }
            else if( sender.Equals( this.LabelClosing3 ) )
            {
                point = new Point( e.X + this.LabelClosing2.Right, e.Y );
            }

            // Holds the result of GetMoveDirection: 1 when the hovered class lies after From, -1
            // when it lies before From, and 0 when it equals From.
            Int32 orgSelectedIndex = 0;

            // Y is not translated because every label sits at top 0. A pointer above or below the
            // strip matches no label and leaves the range as it is.
            Rectangle rect = this.LabelMonthBegin.Bounds;

            // The labels are hit-tested left to right. With neither end read-only, each branch
            // leaves From at the earlier and To at the later of the anchor and the hovered class.
            if( rect.Contains( point ) )
            {
                // Returning over the anchor collapses the range back to that single class.
                if( this.m_SelectedType == JournalClass.Begin )
                {
                    if (!ReadOnlyFrom)
                    {
                        this.JournalClassTypeFrom = this.m_SelectedType;
                    }
                    if (!ReadOnlyTo)
                    {
                        this.JournalClassTypeTo = this.m_SelectedType;
                    }
                }
                else
                {
                    // Begin lies before any other From, so direction -1 makes the range run from
                    // Begin to the anchor. Direction 0 means From is already Begin, and the ends
                    // are left unchanged.
                    orgSelectedIndex = this.GetMoveDirection( JournalClass.Begin );
                    if( orgSelectedIndex == 1 )
                    {
                        if( this.JournalClassTypeFrom < this.m_SelectedType )
                        {
                            if (!ReadOnlyFrom)
                            {
                                this.JournalClassTypeFrom = JournalClass.Begin;
                            }
                            if (!ReadOnlyTo)
                            {
                                this.JournalClassTypeTo = this.m_SelectedType;
                            }
                        }
                        else
                        {
                            if (!ReadOnlyFrom)
                            {
                                this.JournalClassTypeFrom = this.m_SelectedType;
                            }
                            if (!ReadOnlyTo)
                            {
                                this.JournalClassTypeTo = JournalClass.Begin;
                            }
                        }
                    }
                    else if( orgSelectedIndex == -1 )
                    {
                        if (!ReadOnlyFrom)
                        {
                            this.JournalClassTypeFrom = JournalClass.Begin;
                        }
                        if (!ReadOnlyTo)
                        {
                            this.JournalClassTypeTo = this.m_SelectedType;
                        }
                    }
                }
                // Recorded even when nothing changes, so MouseUp can tell which side of the anchor
                // the drag ended on.
                this.m_MovedType = JournalClass.Begin;
            }
            else
            {
                rect = this.LabelMonthly.Bounds;
                if( rect.Contains( point ) )
                {
                    if( this.m_SelectedType == JournalClass.Normal )
                    {
                        if (!ReadOnlyFrom)
                        {
                            this.JournalClassTypeFrom = this.m_SelectedType;
                        }
                        if (!ReadOnlyTo)
                        {
                            this.JournalClassTypeTo = this.m_SelectedType;
                        }
                    }
                    else
                    {
                        // Direction 1 here means From is Begin. If the anchor lies after Begin,
                        // the range becomes Normal to the anchor; otherwise the anchor is Begin
                        // and the range becomes Begin to Normal.
                        orgSelectedIndex = this.GetMoveDirection( JournalClass.Normal );
                        if( orgSelectedIndex == 1 )
                        {
                            if( this.JournalClassTypeFrom < this.m_SelectedType )
                            {
                                if (!ReadOnlyFrom)
                                {
                                    this.JournalClassTypeFrom = JournalClass.Normal;
                                }
                                if (!ReadOnlyTo)
                                {
                                    this.JournalClassTypeTo = this.m_SelectedType;
                                }
                            }
                            else
                            {
                                if (!ReadOnlyFrom)
                                {
                                    this.JournalClassTypeFrom = this.m_SelectedType;
                                }
                                if (!ReadOnlyTo)
                                {
                                    this.JournalClassTypeTo = JournalClass.Normal;
                                }
                            }
                        }
                        else if( orgSelectedIndex == -1 )
                        {
                            if (!ReadOnlyFrom)
                            {
                                this.JournalClassTypeFrom = JournalClass.Normal;
                            }
                            if (!ReadOnlyTo)
                            {
                                this.JournalClassTypeTo = this.m_SelectedType;
                            }
                        }
                    }
                    // Recorded for MouseUp, which compares it with the anchor to choose which
                    // combo gets focus.
                    this.m_MovedType = JournalClass.Normal;
                }
                else
                {
                    rect = this.LabelClosing1.Bounds;
                    if( rect.Contains( point ) )
                    {
                        if( this.m_SelectedType == JournalClass.Close1 )
                        {
                            if (!ReadOnlyFrom)
                            {
                                this.JournalClassTypeFrom = this.m_SelectedType;
                            }
                            if (!ReadOnlyTo)
                            {
                                this.JournalClassTypeTo = this.m_SelectedType;
                            }
                        }
                        else
                        {
                            // For the closing labels, the inner test compares the hovered class
                            // with the anchor. For example, with anchor Normal and From Normal,
                            // hovering Closing1 gives direction 1, and since Close1 is not before
                            // Normal the range becomes Normal to Close1.
                            orgSelectedIndex = this.GetMoveDirection( JournalClass.Close1 );
                            if( orgSelectedIndex == 1 )
                            {
                                if( JournalClass.Close1 < this.m_SelectedType )
                                {
                                    if (!ReadOnlyFrom)
                                    {
                                        this.JournalClassTypeFrom = JournalClass.Close1;
                                    }
                                    if (!ReadOnlyTo)
                                    {
                                        this.JournalClassTypeTo = this.m_SelectedType;
                                    }
                                }
                                else
                                {
                                    if (!ReadOnlyFrom)
                                    {
                                        this.JournalClassTypeFrom = this.m_SelectedType;
                                    }
                                    if (!ReadOnlyTo)
                                    {
                                        this.JournalClassTypeTo = JournalClass.Close1;
                                    }
                                }
                            }
                            else if( orgSelectedIndex == -1 )
                            {
                                // The hovered class lies before From. With neither end read-only,
                                // From is never after the anchor, so the range becomes the hovered
                                // class through the anchor. For example, with anchor Close3,
                                // hovering Closing1 gives Close1 to Close3.
                                if (!ReadOnlyFrom)
                                {
                                    this.JournalClassTypeFrom = JournalClass.Close1;
                                }
                                if (!ReadOnlyTo)
                                {
                                    this.JournalClassTypeTo = this.m_SelectedType;
                                }
                            }
                        }
                        this.m_MovedType = JournalClass.Close1;
                    }
                    else
                    {
                        rect = this.LabelClosing2.Bounds;
                        if( rect.Contains( point ) )
                        {
                            if( this.m_SelectedType == JournalClass.Close2 )
                            {
                                if (!ReadOnlyFrom)
                                {
                                    this.JournalClassTypeFrom = this.m_SelectedType;
                                }
                                if (!ReadOnlyTo)
                                {
                                    this.JournalClassTypeTo = this.m_SelectedType;
                                }
                            }
                            else
                            {
                                // Same ordering rule as for Closing1: the hovered class and the
                                // anchor are placed so that the earlier one becomes From.
                                orgSelectedIndex = this.GetMoveDirection( JournalClass.Close2 );
                                if( orgSelectedIndex == 1 )
                                {
                                    if( JournalClass.Close2 < this.m_SelectedType )
                                    {
                                        if (!ReadOnlyFrom)
                                        {
                                            this.JournalClassTypeFrom = JournalClass.Close2;
                                        }
                                        if (!ReadOnlyTo)
                                        {
                                            this.JournalClassTypeTo = this.m_SelectedType;
                                        }
                                    }
                                    else
                                    {
                                        if (!ReadOnlyFrom)
                                        {
                                            this.JournalClassTypeFrom = this.m_SelectedType;
                                        }
                                        if (!ReadOnlyTo)
                                        {
                                            this.JournalClassTypeTo = JournalClass.Close2;
                                        }
                                    }
                                }
                                else if( orgSelectedIndex == -1 )
                                {
                                    if (!ReadOnlyFrom)
                                    {
                                        this.JournalClassTypeFrom = JournalClass.Close2;
                                    }
                                    if (!ReadOnlyTo)
                                    {
                                        this.JournalClassTypeTo = this.m_SelectedType;
                                    }
                                }
                            }
                            // Recorded for MouseUp, which compares it with the anchor to choose
                            // which combo gets focus.
                            this.m_MovedType = JournalClass.Close2;
                        }
                        else if( this.LabelClosing3.Bounds.Contains( point ) )
                        {
                            if( this.m_SelectedType == JournalClass.Close3 )
                            {
                                if (!ReadOnlyFrom)
                                {
                                    this.JournalClassTypeFrom = this.m_SelectedType;
                                }
                                if (!ReadOnlyTo)
                                {
                                    this.JournalClassTypeTo = this.m_SelectedType;
                                }
                            }
                            else
                            {
                                // Close3 is the last class, so once the hovered class differs from
                                // the anchor, a direction of 1 makes the range run from the anchor
                                // to Close3.
                                orgSelectedIndex = this.GetMoveDirection( JournalClass.Close3 );
                                if( orgSelectedIndex == 1 )
                                {
                                    if( JournalClass.Close3 < this.m_SelectedType )
                                    {
                                        if (!ReadOnlyFrom)
                                        {
                                            this.JournalClassTypeFrom = JournalClass.Close3;
                                        }
                                        if (!ReadOnlyTo)
                                        {
                                            this.JournalClassTypeTo = this.m_SelectedType;
                                        }
                                    }
                                    else
                                    {
                                        if (!ReadOnlyFrom)
                                        {
                                            this.JournalClassTypeFrom = this.m_SelectedType;
                                        }
                                        if (!ReadOnlyTo)
                                        {
                                            this.JournalClassTypeTo = JournalClass.Close3;
                                        }
                                    }
                                }
                                else if( orgSelectedIndex == -1 )
                                {
                                    if (!ReadOnlyFrom)
                                    {
                                        this.JournalClassTypeFrom = JournalClass.Close3;
                                    }
                                    if (!ReadOnlyTo)
                                    {
                                        this.JournalClassTypeTo = this.m_SelectedType;
                                    }
                                }
                            }
                            this.m_MovedType = JournalClass.Close3;
                        }
                    }
                }
            }

            // Called on every move, even when the range did not change, so colors and combos
            // always match the properties.
            this.UpdateLabelsColor();

            this.LabeledComboBoxFrom.SelectedIndex = ConvertJournalClassToIndex( this.JournalClassTypeFrom );
            this.LabeledComboBoxTo.SelectedIndex = ConvertJournalClassToIndex( this.JournalClassTypeTo );
        }

        /// <summary>
        /// On release, focus moves to the combo of the end that followed the drag. A drag that went
        /// left or stayed on the anchor focuses the From combo; one that went right focuses the To
        /// combo. For example, anchor Normal with last hovered Close2 focuses the To combo.
        /// </summary>
        private void LabelMonthBegin_MouseUp( object sender, MouseEventArgs e )
        {
            if( this.m_SelectedType >= this.m_MovedType )
            {
                if( !this.LabeledComboBoxFrom.Focused )
                {
                    this.LabeledComboBoxFrom.Focus();
                }
                return;
            }
            // Reached only when the last hovered class lies after the anchor.
            if( this.m_SelectedType < this.m_MovedType )
            {
                if( !this.LabeledComboBoxTo.Focused )
                {
                    this.LabeledComboBoxTo.Focus();
                }
                return;
            }
        }

        /// <summary>
        /// Compares afterType with the current JournalClassTypeFrom in the order Begin, Normal,
        /// Close1, Close2, Close3. It returns 1 when afterType lies after From, -1 when before, and
        /// 0 when equal or when either value matches no case. For example, From = Close1 with
        /// afterType = Normal gives -1.
        /// </summary>
        private int GetMoveDirection( JournalClass afterType )
        {
            int ret = 0;
            switch( this.JournalClassTypeFrom )
            {
            case JournalClass.Begin:
                switch( afterType )
                {
                case JournalClass.Begin:
                    ret = 0;
                    break;
                case JournalClass.Normal:
                case JournalClass.Close1:
                case JournalClass.Close2:
                case JournalClass.Close3:
                    ret = 1;
                    break;
                }
                break;
            case JournalClass.Normal:
                switch( afterType )
                {
                case JournalClass.Begin:
                    ret = -1;
                    break;
                case JournalClass.Normal:
                    ret = 0;
                    break;
                case JournalClass.Close1:
                case JournalClass.Close2:
                case JournalClass.Close3:
                    ret = 1;
                    break;
                }
                break;
            case JournalClass.Close1:
                switch( afterType )
                {
                case JournalClass.Begin:
                case JournalClass.Normal:
                    ret = -1;
                    break;
                case JournalClass.Close1:
                    ret = 0;
                    break;
                case JournalClass.Close2:
                case JournalClass.Close3:
                    ret = 1;
                    break;
                }
                break;
            case JournalClass.Close2:
                switch( afterType )
                {
                case JournalClass.Begin:
                case JournalClass.Normal:
                case JournalClass.Close1:
                    ret = -1;
                    break;
                case JournalClass.Close2:
                    ret = 0;
                    break;
                case JournalClass.Close3:
                    ret = 1;
                    break;
                }
                break;
            case JournalClass.Close3:
                switch( afterType )
                {
                case JournalClass.Begin:
                case JournalClass.Normal:
                case JournalClass.Close1:
                case JournalClass.Close2:
                    ret = -1;
                    break;
                case JournalClass.Close3:
                    ret = 0;
                    break;
                }
                break;
            }
            return ret;
        }

        /// <summary>
        /// Maps combo indexes 0 to 4 to classes in the combo's item order. Any other index,
        /// including -1 for an empty selection, gives Normal.
        /// </summary>
        private JournalClass ConvertIndexToJournalClass( int index )
        {
            JournalClass ret = JournalClass.Normal;
            switch( index )
            {
            case 0:
                ret = JournalClass.Begin;
                break;
            case 1:
                ret = JournalClass.Normal;
                break;
            case 2:
                ret = JournalClass.Close1;
                break;
            case 3:
                ret = JournalClass.Close2;
                break;
            case 4:
                ret = JournalClass.Close3;
                break;
            }
            return ret;
        }

        /// <summary>
        /// Inverse of ConvertIndexToJournalClass. A value matching no case gives 0, the index of
        /// Begin.
        /// </summary>
        private Int32 ConvertJournalClassToIndex( JournalClass journalClass )
        {
            Int32 ret = 0;
            switch( journalClass )
            {
            case JournalClass.Begin:
                ret = 0;
                break;
            case JournalClass.Normal:
                ret = 1;
                break;
            case JournalClass.Close1:
                ret = 2;
                break;
            case JournalClass.Close2:
                ret = 3;
                break;
            case JournalClass.Close3:
                ret = 4;
                break;
            }
            return ret;
        }

        #endregion
		#region w XO[hdC下

        /// <summary>
        /// Container for designer components. It is disposed with the form when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Dispose メソッドをオ`バ`ライドします。
        /// </summary>
        /// <param name="disposing">マネ`ジ版リソ`スが破"になる龊悉汀true、そうでない龊悉汀false。</param>
        protected override void Dispose( bool disposing )
        {
            // The component container is disposed only when disposing is true. The base Dispose
            // runs in both cases.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォ`ム デザイナかI膝丹蛉匀で生成されたコ`ド

        /// <summary>
        /// デザイナ サポ`トに"要なメソッドです。コ`ド エディタDで
        /// 涫螭蛘{整しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanelJournalClassView = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelMonthBegin = new TORMETO.Controls.TormetoLabel();
            this.LabelMonthly = new TORMETO.Controls.TormetoLabel();
            this.LabelClosing1 = new TORMETO.Controls.TormetoLabel();
            this.LabelClosing2 = new TORMETO.Controls.TormetoLabel();
            this.LabelClosing3 = new TORMETO.Controls.TormetoLabel();
            this.LabelFrom = new TORMETO.Controls.TormetoLabel();
            this.LabeledComboBoxFrom = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxTo = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabelTo = new TORMETO.Controls.TormetoLabel();
            this.LabeledTextBoxDateTo = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxDateFrom = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanelJournalClassSetting = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanelJournalClassView.SuspendLayout();
            this.FlowLayoutPanelJournalClassSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(371, 157);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonOK.TabIndex = 2;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(449, 157);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonCancel.TabIndex = 3;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(451, 157);
            // 
            // FlowLayoutPanelJournalClassView
            // 
            this.FlowLayoutPanelJournalClassView.AutoSize = true;
            this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelMonthBegin);
            this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelMonthly);
            this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing1);
            this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing2);
            this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing3);
            this.FlowLayoutPanelJournalClassView.EdgeOverSize = new System.Drawing.Size(0, 1);
            this.FlowLayoutPanelJournalClassView.Location = new System.Drawing.Point(221, 65);
            this.FlowLayoutPanelJournalClassView.Name = "FlowLayoutPanelJournalClassView";
            this.FlowLayoutPanelJournalClassView.Size = new System.Drawing.Size(300, 32);
            this.FlowLayoutPanelJournalClassView.TabIndex = 1;
            // 
            // LabelMonthBegin
            // 
            this.LabelMonthBegin.BackColor = System.Drawing.Color.BurlyWood;
            this.LabelMonthBegin.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelMonthBegin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelMonthBegin.Location = new System.Drawing.Point(0, 0);
            this.LabelMonthBegin.MaxLine = 2;
            this.LabelMonthBegin.MaxTextLength = 10;
            this.LabelMonthBegin.Name = "LabelMonthBegin";
            this.LabelMonthBegin.Size = new System.Drawing.Size(60, 32);
            this.LabelMonthBegin.TabIndex = 0;
            this.LabelMonthBegin.Text = "月初";
            this.LabelMonthBegin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelMonthBegin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.LabelMonthBegin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseMove);
            this.LabelMonthBegin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseUp);
            // 
            // LabelMonthly
            // 
            this.LabelMonthly.BackColor = System.Drawing.Color.BurlyWood;
            this.LabelMonthly.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelMonthly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelMonthly.Location = new System.Drawing.Point(60, 0);
            this.LabelMonthly.MaxLine = 2;
            this.LabelMonthly.MaxTextLength = 10;
            this.LabelMonthly.Name = "LabelMonthly";
            this.LabelMonthly.Size = new System.Drawing.Size(60, 32);
            this.LabelMonthly.TabIndex = 1;
            this.LabelMonthly.Text = "月次";
            this.LabelMonthly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelMonthly.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.LabelMonthly.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseMove);
            this.LabelMonthly.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseUp);
            // 
            // LabelClosing1
            // 
            this.LabelClosing1.BackColor = System.Drawing.Color.BurlyWood;
            this.LabelClosing1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelClosing1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelClosing1.Location = new System.Drawing.Point(120, 0);
            this.LabelClosing1.MaxLine = 2;
            this.LabelClosing1.MaxTextLength = 10;
            this.LabelClosing1.Name = "LabelClosing1";
            this.LabelClosing1.Size = new System.Drawing.Size(60, 32);
            this.LabelClosing1.TabIndex = 2;
            this.LabelClosing1.Text = "決算１";
            this.LabelClosing1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelClosing1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.LabelClosing1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseMove);
            this.LabelClosing1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseUp);
            // 
            // LabelClosing2
            // 
            this.LabelClosing2.BackColor = System.Drawing.Color.BurlyWood;
            this.LabelClosing2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelClosing2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelClosing2.Location = new System.Drawing.Point(180, 0);
            this.LabelClosing2.MaxLine = 2;
            this.LabelClosing2.MaxTextLength = 10;
            this.LabelClosing2.Name = "LabelClosing2";
            this.LabelClosing2.Size = new System.Drawing.Size(60, 32);
            this.LabelClosing2.TabIndex = 3;
            this.LabelClosing2.Text = "決算２";
            this.LabelClosing2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelClosing2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.LabelClosing2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseMove);
            this.LabelClosing2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseUp);
            // 
            // LabelClosing3
            // 
            this.LabelClosing3.BackColor = System.Drawing.Color.BurlyWood;
            this.LabelClosing3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelClosing3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabelClosing3.Location = new System.Drawing.Point(240, 0);
            this.LabelClosing3.MaxLine = 2;
            this.LabelClosing3.MaxTextLength = 10;
            this.LabelClosing3.Name = "LabelClosing3";
            this.LabelClosing3.Size = new System.Drawing.Size(60, 32);
            this.LabelClosing3.TabIndex = 4;
            this.LabelClosing3.Text = "決算３";
            this.LabelClosing3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelClosing3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseDown);
            this.LabelClosing3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseMove);
            this.LabelClosing3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LabelMonthBegin_MouseUp);
            // 
            // LabelFrom
            // 
            this.FlowLayoutPanelJournalClassSetting.SetFlowBreak(this.LabelFrom, true);
            this.LabelFrom.Location = new System.Drawing.Point(0, 0);
            this.LabelFrom.Name = "LabelFrom";
            this.LabelFrom.Size = new System.Drawing.Size(120, 20);
            this.LabelFrom.TabIndex = 0;
            this.LabelFrom.Text = "集計開始仕訳(&F):";
            // 
            // LabeledComboBoxFrom
            // 
            this.LabeledComboBoxFrom.ClientProcess = null;
            this.LabeledComboBoxFrom.DropDownWidth = 120;
            this.FlowLayoutPanelJournalClassSetting.SetFlowBreak(this.LabeledComboBoxFrom, true);
            this.LabeledComboBoxFrom.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxFrom.Items.AddRange(new object[] {
            "月初仕訳",
            "月次仕訳",
            "決算仕訳１",
            "決算仕訳２",
            "決算仕訳３"});
            this.LabeledComboBoxFrom.LabelText = "仕訳区分";
            this.LabeledComboBoxFrom.Location = new System.Drawing.Point(0, 39);
            this.LabeledComboBoxFrom.MaxLabelLength = 13;
            this.LabeledComboBoxFrom.Name = "LabeledComboBoxFrom";
            this.LabeledComboBoxFrom.SelectedIndex = -1;
            this.LabeledComboBoxFrom.SelectedItem = null;
            this.LabeledComboBoxFrom.SelectedText = "";
            this.LabeledComboBoxFrom.SelectedValue = null;
            this.LabeledComboBoxFrom.Size = new System.Drawing.Size(198, 20);
            this.LabeledComboBoxFrom.TabIndex = 2;
            this.LabeledComboBoxFrom.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBox_SelectedIndexChanged);
            // 
            // LabeledComboBoxTo
            // 
            this.LabeledComboBoxTo.ClientProcess = null;
            this.LabeledComboBoxTo.DropDownWidth = 120;
            this.FlowLayoutPanelJournalClassSetting.SetFlowBreak(this.LabeledComboBoxTo, true);
            this.LabeledComboBoxTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxTo.Items.AddRange(new object[] {
            "月初仕訳",
            "月次仕訳",
            "決算仕訳１",
            "決算仕訳２",
            "決算仕訳３"});
            this.LabeledComboBoxTo.LabelText = "仕訳区分";
            this.LabeledComboBoxTo.Location = new System.Drawing.Point(0, 116);
            this.LabeledComboBoxTo.MaxLabelLength = 13;
            this.LabeledComboBoxTo.Name = "LabeledComboBoxTo";
            this.LabeledComboBoxTo.SelectedIndex = -1;
            this.LabeledComboBoxTo.SelectedItem = null;
            this.LabeledComboBoxTo.SelectedText = "";
            this.LabeledComboBoxTo.SelectedValue = null;
            this.LabeledComboBoxTo.Size = new System.Drawing.Size(198, 20);
            this.LabeledComboBoxTo.TabIndex = 5;
            this.LabeledComboBoxTo.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBox_SelectedIndexChanged);
            // 
            // LabelTo
            // 
            this.FlowLayoutPanelJournalClassSetting.SetFlowBreak(this.LabelTo, true);
            this.LabelTo.Location = new System.Drawing.Point(0, 77);
            this.LabelTo.Name = "LabelTo";
            this.LabelTo.Size = new System.Drawing.Size(120, 20);
            this.LabelTo.TabIndex = 3;
            this.LabelTo.Text = "集計終了仕訳(&T):";
            this.FlowLayoutPanelJournalClassSetting.SetTopBlank(this.LabelTo, 1);
            // 
            // LabeledTextBoxDateTo
            // 
            this.LabeledTextBoxDateTo.ClientProcess = null;
            this.FlowLayoutPanelJournalClassSetting.SetFlowBreak(this.LabeledTextBoxDateTo, true);
            this.LabeledTextBoxDateTo.LabelText = "集計終了日";
            this.LabeledTextBoxDateTo.Location = new System.Drawing.Point(0, 97);
            this.LabeledTextBoxDateTo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxDateTo.MaxLabelLength = 13;
            this.LabeledTextBoxDateTo.Name = "LabeledTextBoxDateTo";
            this.LabeledTextBoxDateTo.ReadOnly = true;
            this.LabeledTextBoxDateTo.Size = new System.Drawing.Size(198, 20);
            this.LabeledTextBoxDateTo.TabIndex = 4;
            this.LabeledTextBoxDateTo.TabStop = false;
            this.LabeledTextBoxDateTo.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxDateFrom
            // 
            this.LabeledTextBoxDateFrom.ClientProcess = null;
            this.FlowLayoutPanelJournalClassSetting.SetFlowBreak(this.LabeledTextBoxDateFrom, true);
            this.LabeledTextBoxDateFrom.LabelText = "集計開始日";
            this.LabeledTextBoxDateFrom.Location = new System.Drawing.Point(0, 20);
            this.LabeledTextBoxDateFrom.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LabeledTextBoxDateFrom.MaxLabelLength = 13;
            this.LabeledTextBoxDateFrom.Name = "LabeledTextBoxDateFrom";
            this.LabeledTextBoxDateFrom.ReadOnly = true;
            this.LabeledTextBoxDateFrom.Size = new System.Drawing.Size(198, 20);
            this.LabeledTextBoxDateFrom.TabIndex = 1;
            this.LabeledTextBoxDateFrom.TabStop = false;
            this.LabeledTextBoxDateFrom.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // FlowLayoutPanelJournalClassSetting
            // 
            this.FlowLayoutPanelJournalClassSetting.AutoSize = true;
            this.FlowLayoutPanelJournalClassSetting.Controls.Add(this.LabelFrom);
            this.FlowLayoutPanelJournalClassSetting.Controls.Add(this.LabeledTextBoxDateFrom);
            this.FlowLayoutPanelJournalClassSetting.Controls.Add(this.LabeledComboBoxFrom);
            this.FlowLayoutPanelJournalClassSetting.Controls.Add(this.LabelTo);
            this.FlowLayoutPanelJournalClassSetting.Controls.Add(this.LabeledTextBoxDateTo);
            this.FlowLayoutPanelJournalClassSetting.Controls.Add(this.LabeledComboBoxTo);
            this.FlowLayoutPanelJournalClassSetting.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanelJournalClassSetting.Name = "FlowLayoutPanelJournalClassSetting";
            this.FlowLayoutPanelJournalClassSetting.Size = new System.Drawing.Size(198, 136);
            this.FlowLayoutPanelJournalClassSetting.TabIndex = 0;
            // 
            // AccJournalClassSettingDialog_Single
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(535, 191);
            this.Controls.Add(this.FlowLayoutPanelJournalClassSetting);
            this.Controls.Add(this.FlowLayoutPanelJournalClassView);
            this.HelpVisible = false;
            this.Name = "AccJournalClassSettingDialog_Single";
            this.StatusBarVisible = false;
            this.Text = "仕訳区分の設定";
            this.Controls.SetChildIndex( this.ButtonOK, 0 );
            this.Controls.SetChildIndex( this.ButtonCancel, 0 );
            this.Controls.SetChildIndex( this.FlowLayoutPanelJournalClassView, 0 );
            this.Controls.SetChildIndex( this.FlowLayoutPanelJournalClassSetting, 0 );
            this.Controls.SetChildIndex( this.ButtonHelp, 0 );
            this.FlowLayoutPanelJournalClassView.ResumeLayout(false);
            this.FlowLayoutPanelJournalClassSetting.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Controls created in InitializeComponent. The view panel holds the five strip labels in
        /// class order. The setting panel holds the captions, date boxes and combos in flow order,
        /// each followed by a flow break.
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelJournalClassView;
        private TORMETO.Controls.TormetoLabel LabelMonthBegin;
        private TORMETO.Controls.TormetoLabel LabelMonthly;
        private TORMETO.Controls.TormetoLabel LabelClosing1;
        private TORMETO.Controls.TormetoLabel LabelClosing2;
        private TORMETO.Controls.TormetoLabel LabelClosing3;
        private TORMETO.Controls.TormetoLabel LabelFrom;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxFrom;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTo;
        private TORMETO.Controls.TormetoLabel LabelTo;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxDateTo;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxDateFrom;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelJournalClassSetting;

        #endregion
    }
}

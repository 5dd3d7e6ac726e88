/*
 * Edits the fee journal settings of one received journal in a modal dialog. The settings are a fee
 * type (none, fixed fee or a fee class), a fixed fee amount, and a one-row table with the fee's
 * Kmk, Hojo or Cyu, Sho, tax class, tax calculation mode, optional Bu, summary text and two number
 * fields. All edits go to a clone of the journal passed in: cell validation and reference dialog
 * selections write into that clone through its Input methods, and RefreshTableValues then redraws
 * every cell from it. OnLoad builds the combo box and table before anything reads cells, and
 * GetTargetValues copies the controls' values into a journal the caller supplies. Closing with OK
 * runs a fixed chain of checks and keeps the dialog open on the first failure, focusing the
 * control at fault.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using static TORMETO.Acc.BusinessEntity.ObjectNullValidator;
using BEKmk = TORMETO.Acc.BusinessEntity.BEKmk;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// The public surface is the constructor and GetTargetValues. Everything else runs from event
    /// handlers wired in InitializeComponent and from the reference dialogs created in OnLoad.
    /// </summary>
    public class FeeJournalInputDialog : ClientBase
    {
        #region 固定値

        /// <summary>
        /// Each name is shared by a header column and its body column. ColumnName.Fee is also the
        /// caption column passed when the tax class cells are coloured.
        /// </summary>
        private static class ColumnName
        {
            public const string Caption = "Caption";
            public const string Fee = "Fee";
            public const string Summary = "Summary";
        }

        private static class ColumnText
        {
            public const string Blank = "";
            public const string Fee = "手数料";
            public const string Summary = "仕訳摘要";
            public const string Kmk = "主科目";
            public const string Hojo = "補助・中科目";
            public const string Sho = "小科目";
            public const string TaxClass = "税区分";
            public const string TaxClacMode = "税計算";
            /// <summary>
            /// Bu is static readonly rather than const because its text comes from TermTool at run
            /// time, which a const cannot hold.
            /// </summary>
            public static readonly string Bu = TermTool.事業;
        }

        /// <summary>
        /// Cells are created with these names and looked up by them, so each name must stay unique
        /// within the table. AdjustCellEnabled and the Reflect methods repeat several of them as
        /// string literals, and those literals must change together with the constants.
        /// </summary>
        private static class CellName
        {
            #region public関数

            /// <summary>
            /// Returns the Kmk code cell that is the parent of a Hojo or Cyu code cell, so a
            /// reference dialog can be narrowed by the Kmk already entered. Any other cell name
            /// throws.
            /// </summary>
            public static string GetPairKmkCodeCellName(string hojoCodeCellName)
            {
                if (hojoCodeCellName == FeeColumn.HojoCode || hojoCodeCellName == FeeColumn.CyuCode)
                {
                    return FeeColumn.KmkCode;
                }
                throw AccExceptionFactory.CreateInvalidOperationException(nameof(hojoCodeCellName));
            }

            /// <summary>
            /// Returns the Cyu code cell that is the parent of the Sho code cell. For a Sho lookup
            /// the chain runs ShoCodeFee to CyuCodeFee here, then CyuCodeFee to KmkCodeFee through
            /// GetPairKmkCodeCellName. Any other name throws.
            /// </summary>
            public static string GetPairCyuCodeCellName(string shoCodeCellName)
            {
                if (shoCodeCellName == FeeColumn.ShoCode)
                {
                    return FeeColumn.CyuCode;
                }
                throw AccExceptionFactory.CreateInvalidOperationException(nameof(shoCodeCellName));
            }

            #endregion

            /// <summary>
            /// The caption column has one fixed label cell per row. Bu is added only when
            /// DisplaysBuRow is true, which keeps the caption rows level with the fee rows.
            /// </summary>
            public static class CaptionColumn
            {
                public const string Kmk = "KmkCaption";
                public const string Hojo = "HojoCaption";
                public const string Sho = "ShoCaption";
                public const string TaxClass = "TaxClassCaption";
                public const string TaxCalcMode = "TaxCalcModeCaption";
                public const string Bu = "BuCaption";
            }

            /// <summary>
            /// Code cells take input and have reference buttons, and the Text cells show the
            /// matching name. HojoCode and CyuCode share the same row and position and also share
            /// HojoText; AdjustCellEnabled decides which of the two can be edited.
            /// </summary>
            public static class FeeColumn
            {
                public const string KmkCode = "KmkCodeFee";
                public const string KmkText = "KmkTextFee";
                public const string HojoCode = "HojoCodeFee";
                public const string CyuCode = "CyuCodeFee";
                public const string HojoText = "HojoTextFee";
                public const string ShoCode = "ShoCodeFee";
                public const string ShoText = "ShoTextFee";
                public const string TaxClassCode = "TaxClassCodeFee";
                public const string TaxClassText = "TaxClassTextFee";
                public const string TaxCalcMode = "TaxCalcModeFee";
                public const string BuCode = "BuCodeFee";
                public const string BuText = "BuTextFee";
            }

            /// <summary>
            /// Code is the Rem code entry cell. Its value is never kept: validating it appends the
            /// found Rem name to Summary and then clears the cell.
            /// </summary>
            public static class SummaryColumn
            {
                public const string Summary = "Summary";
                public const string Code = "RemCode";
                public const string Number1 = "Number1";
                public const string Number2 = "Number2";
                public const string Blank = "Blank";
            }
        }

        /// <summary>
        /// Derives column and cell widths, in table text units, from the company's code lengths and
        /// from whether the Bu row is shown.
        /// </summary>
        private class CellWidth
        {
            #region 定数

            private const int Margin = 4;
            private const int CodeCellMargin = 2;

            public const int Caption = 15;

            #endregion

            public CellWidth(BEComp comp)
            {
                Comp = comp;
            }

            private BEComp Comp { get; }

            #region プロパティ

            public int CodeCellWidth
            {
                get
                {
                    var buWidth = DisplaysBuRow(Comp) ? Comp.BuCodeLength : 0;
                    // Example: Kmk, Hojo, Cyu and Sho code lengths of 5, 4, 4 and 3 with a Bu code
                    // length of 6 give 6 + 2 = 8 when the Bu row is shown. When it is hidden the
                    // Bu entry counts as 0, giving 5 + 2 = 7.
                    var maxLength = new[] { Comp.KmkCodeLength, Comp.HojoCodeLength, Comp.CyuCodeLength, Comp.ShoCodeLength, buWidth }.Max();
                    return maxLength + CodeCellMargin;
                }
            }

            public int TextCellWidth
            {
                get
                {
                    // The text width is 14 + 4 = 18 without a Bu row and 40 + 4 = 44 with one,
                    // because the Bu entry of 40 then outweighs the three entries of 14.
                    var buWidth = DisplaysBuRow(Comp) ? 40 : 0;
                    var maxLength = new[] { 14, 14, 14, buWidth }.Max();
                    return maxLength + Margin;
                }
            }

            /// <summary>
            /// Text cells are placed at x = CodeCellWidth, so this sum makes the code and text
            /// cells fill the fee column exactly. With widths 8 and 44 the column is 52 wide.
            /// </summary>
            public int CodeAndTextCellWidth
            {
                get { return CodeCellWidth + TextCellWidth; }
            }

            /// <summary>
            /// The Rem code cell uses this width, and the Number1 cell starts at this x offset on
            /// the same row.
            /// </summary>
            public int RemCodeWidth
            {
                get { return 6; }
            }

            #endregion

            #region パブリック関数

            /// <summary>
            /// 6 + 8 + 25 gives 39. The same value sizes the summary header, the summary body
            /// column and the summary text cell.
            /// </summary>
            public float GetSummaryWidth()
            {
                return RemCodeWidth + 8f + 25f;
            }

            #endregion
        }

        #region 役無しクラス

        /// <summary>
        /// Holds the outcome of one required-item check. The parameterless constructor means the
        /// item is not required, the item constructor means it was found, and the string
        /// constructor means it is missing and builds the message from the item's display name.
        /// Success depends only on ErrorMessage being empty. A success that needed no item
        /// therefore carries the default of T in SelectItem, which is null for the entity types
        /// used here.
        /// </summary>
        private class RequiresItemValidateResult<T>
        {
            public RequiresItemValidateResult()
            {
            }

            public RequiresItemValidateResult(T selectedItem)
            {
                SelectItem = selectedItem;
            }

            public RequiresItemValidateResult(string errorItemName)
            {
                ErrorMessage = errorItemName + "を入力してください。";
            }

            public T SelectItem { get; }

            public string ErrorMessage { get; }

            public bool Success
            {
                get { return string.IsNullOrEmpty(ErrorMessage); }
            }
        }

        /// <summary>
        /// Holds the outcome of the fee amount range check. Success means there is no control to
        /// focus, and the fixed message is only shown when a control name was given.
        /// </summary>
        private class FeeValueValidateResult
        {
            public FeeValueValidateResult()
            {
            }

            public FeeValueValidateResult(string errorControlName)
            {
                ErrorControlName = errorControlName;
            }

            #region プロパティ

            public bool Success
            {
                get { return string.IsNullOrEmpty(ErrorControlName); }
            }

            public string ErrorMessage
            {
                get { return "金額が11桁を超えるため手数料仕訳を設定できません。"; }
            }

            public string ErrorControlName { get; }

            #endregion
        }

        /// <summary>
        /// An entry of the fee type combo box. m_Index is only the number shown before the text.
        /// Equals and GetHashCode use Type and Id alone, and DisplayFeeSetting matches entries on
        /// the same pair.
        /// </summary>
        private class FeeClassComboBoxItem
        {
            #region メンバ変数

            private readonly int m_Index;
            private readonly BEFeeClass m_FeeClass;

            #endregion

            #region プロパティ

            public FeeType Type { get; }

            public int Id
            {
                get
                {
                    // None and FixedFee entries report Id 0, so only FeeClass entries are told
                    // apart by Id.
                    if (Type != FeeType.FeeClass)
                    {
                        return 0;
                    }
                    return m_FeeClass.Id;
                }
            }

            #endregion

            #region パブリック

            public FeeClassComboBoxItem(int index, FeeType type)
            {
                if (type == FeeType.FeeClass)
                {
                    // A FeeClass entry needs a BEFeeClass for its Id and name, so this constructor
                    // refuses that type; the BEFeeClass constructor must be used instead.
                    throw AccExceptionFactory.CreateArgumentNullException(nameof(type));
                }

                m_Index = index;
                Type = type;
            }

            public FeeClassComboBoxItem(int index, BEFeeClass feeClass)
            {
                if (feeClass == null)
                {
                    throw AccExceptionFactory.CreateArgumentNullException(nameof(feeClass));
                }

                m_Index = index;
                m_FeeClass = feeClass;
                Type = FeeType.FeeClass;
            }

            #endregion

            #region オーバーライド

            /// <summary>
            /// The text is the position index, a colon and a name. The name is the enum text for
            /// None and FixedFee and the fee class name otherwise. With two fee classes the entries
            /// are numbered 0 and 1 for the two fixed types, then 2 and 3 for the classes.
            /// </summary>
            public override string ToString()
            {
                switch (Type)
                {
                    case FeeType.None:
                    case FeeType.FixedFee:
                        return $"{m_Index}:{TermTool.GetEnumFieldText(Type)}";
                    case FeeType.FeeClass:
                        return $"{m_Index}:{m_FeeClass.Name}";
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException(nameof(FeeType));
                }
            }

            public override bool Equals(object obj)
            {
                if (!(obj is FeeClassComboBoxItem feeClass))
                {
                    return false;
                }
                return Type == feeClass.Type && Id == feeClass.Id;
            }

            public override int GetHashCode()
            {
                // Combines the runtime type with Type and Id, the same fields Equals compares, so
                // equal entries give equal hash codes.
                return GetType().GetHashCode() ^ Type.GetHashCode() ^ Id.GetHashCode();
            }

            #endregion
        }

        /// <summary>
        /// An item of the tax calculation mode selectable cell. Only UseFixedRate, Floor and Ceil
        /// can be shown, because ToString throws for any other value. This is why
        /// ReflectTaxCalcMode stores null instead of an item for TaxCalcMode.Default.
        /// </summary>
        private class TaxCalcModeSelectItem
        {
            #region プロパティ

            public TaxCalcMode Target { get; }

            #endregion

            #region パブリック

            public TaxCalcModeSelectItem(TaxCalcMode taxCalcMode)
            {
                Target = taxCalcMode;
            }

            #endregion

            #region オーバーライド

            public override string ToString()
            {
                switch (Target)
                {
                    case TaxCalcMode.UseFixedRate:
                        return "0:" + TermTool.GetEnumFieldText(Target);
                    case TaxCalcMode.Floor:
                        return "1:" + TermTool.GetEnumFieldText(Target);
                    case TaxCalcMode.Ceil:
                        return "2:" + TermTool.GetEnumFieldText(Target);
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException(nameof(Target));
                }
            }

            /// <summary>
            /// Comparing by Target alone makes an item built in ReflectTaxCalcMode equal to the
            /// item for the same mode created in CreateTaxCalcModeBodyCell.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is TaxCalcModeSelectItem other))
                {
                    return false;
                }
                return Target == other.Target;
            }

            public override int GetHashCode()
            {
                return Target.GetHashCode();
            }

            #endregion
        }

        #endregion

        #endregion

        #region メンバ変数

        private readonly TORMETO.BaseFramework.IClientProcess m_ClientInfo;
        private readonly IRelationalMaster m_RelationalMaster;
        /// <summary>
        /// Working copy of the caller's journal. Every edit goes here, and this dialog does not
        /// touch the caller's object until GetTargetValues is called on it.
        /// </summary>
        private BEReceivedJournal m_Target;
        /// <summary>
        /// Holds one reference dialog per RefDialgType. They are created in OnLoad and added to
        /// components, so they are disposed with the form.
        /// </summary>
        private IEnumerable<IRefDialog> m_RefDialogs;
        /// <summary>
        /// The cell to focus once a reference dialog returns. Selection handlers fill it through
        /// CacheNextFocus, and MainTable_ClickRefButton uses it once and then clears it.
        /// </summary>
        private string m_NextFocusCell;
        /// <summary>
        /// Name of the cell or control that failed the last check. ValidateInputValues writes it
        /// and FocusError reads it; an empty value means there is nothing to focus.
        /// </summary>
        private string m_ErrorControlName = string.Empty;

        #endregion

        #region 生成と破棄

        public FeeJournalInputDialog(TORMETO.BaseFramework.IClientProcess clientInfo, IRelationalMaster relationalMaster, BEReceivedJournal target)
        {
            // Null arguments throw before any control is created.
            ExecuteThrowException(NullExceptionType.ArgumentNull, clientInfo, relationalMaster, target);

            InitializeComponent();
            // InitializeComponent never creates components, so the container is made here. OnLoad
            // adds the reference dialogs to it, and Dispose releases it.
            if (components == null) components = new System.ComponentModel.Container();

            m_ClientInfo = clientInfo;
            m_RelationalMaster = relationalMaster;
            // Because the dialog works on a clone, cancelling leaves the caller's journal as it
            // was.
            m_Target = target.Clone();
        }

        /// <summary>
        /// The order matters. The combo box items and the table cells must exist before
        /// DisplayFeeSetting and RefreshTableValues look them up by index and name, and the
        /// reference dialogs are created and registered for disposal only after base.OnLoad.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InitializeFeeClassComboBox(m_RelationalMaster);
            InitializeTable(m_RelationalMaster);

            base.OnLoad(e);

            m_RefDialogs = CreateRefDialogs(m_ClientInfo, m_RelationalMaster);
            foreach (var childDialog in m_RefDialogs)
            {
                components.Add(childDialog);
            }

            DisplayFeeSetting();
            RefreshTableValues();
        }

        /// <summary>
        /// Null when there is no relational master. DisplaysBuRow throws on a null company, and
        /// RequiredInputBu reads Comp directly.
        /// </summary>
        private BEComp Comp => m_RelationalMaster?.Comp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Focus

        /// <summary>
        /// Chooses the deepest level already set in the fee elements as the starting cell, checking
        /// Sho, then Hojo or Cyu, then Kmk. Focus then goes to the first usable cell after it.
        /// Example: with ShoId 0 and a HojoId whose HojoType is Cyu, the search starts from
        /// CyuCodeFee. With no ids set the name stays empty, no body cell has that name, and
        /// nothing new is cached.
        /// </summary>
        private void CacheNextFocusForKmk()
        {
            var nextCellName = string.Empty;
            if (m_Target.FeeElements.ShoId != 0)
            {
                nextCellName = CellName.FeeColumn.ShoCode;
            }
            else if (m_Target.FeeElements.HojoId != 0)
            {
                var hojo = m_RelationalMaster.GetHojo(m_Target.FeeElements.HojoId);
                nextCellName = hojo.HojoType == HojoType.Hojo ? CellName.FeeColumn.HojoCode : CellName.FeeColumn.CyuCode;
            }
            else if (m_Target.FeeElements.KmkId != 0)
            {
                nextCellName = CellName.FeeColumn.KmkCode;
            }
            CacheNextFocus(nextCellName);
        }

        /// <summary>
        /// Walks the body columns left to right and each column's cells in the order they were
        /// added, not by screen position. Once the named cell has been passed, the first cell that
        /// is both a tab stop and enabled becomes the next focus. If no such cell follows,
        /// m_NextFocusCell keeps its previous value.
        /// </summary>
        private void CacheNextFocus(string curCellName)
        {
            var isFind = false;
            foreach (TormetoColumn column in MainTable.BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    // Until the named cell is seen, every cell is skipped while its name is
                    // checked. After that, only cells that cannot take focus are skipped.
                    if (!isFind || !cell.TabStop || !cell.Enabled)
                    {
                        isFind = isFind || cell.Name == curCellName;
                        continue;
                    }
                    m_NextFocusCell = cell.Name;
                    return;
                }
            }
        }

        /// <summary>
        /// The two controls outside the table are matched by their Name. Any other stored name is
        /// treated as a cell in row 0 of the table.
        /// </summary>
        private void FocusError()
        {
            if (string.IsNullOrEmpty(m_ErrorControlName))
            {
                return;
            }
            if (m_ErrorControlName == FixedFeeMoneyBox.Name)
            {
                FixedFeeMoneyBox.Select();
                FixedFeeMoneyBox.Focus();
                return;
            }
            if (m_ErrorControlName == FeeTypeComboBox.Name)
            {
                FeeTypeComboBox.Select();
                FeeTypeComboBox.Focus();
                return;
            }
            MainTable.SetCellFocus(0, m_ErrorControlName);
        }

        #endregion

        #region 表示値更新

        /// <summary>
        /// Selects the combo entry whose Type and Id match the journal's stored fee setting. When
        /// no entry matches, for example because the stored fee class is no longer in the list, i
        /// ends equal to the item count and the selection falls back to index 0, the None entry.
        /// </summary>
        private void DisplayFeeSetting()
        {
            var i = 0;
            foreach (FeeClassComboBoxItem item in FeeTypeComboBox.Items)
            {
                if (item.Type == m_Target.FeeElements.SelectedFeeType
                    && item.Id == m_Target.FeeElements.FeeId)
                {
                    break;
                }
                i++;
            }
            FeeTypeComboBox.SelectedIndex = i >= FeeTypeComboBox.Items.Count ? 0 : i;
            // The fixed fee amount is restored whatever the fee type is. The money box is only
            // enabled for FixedFee, by the SelectedIndexChanged handler.
            FixedFeeMoneyBox.Money = m_Target.FeeElements.FixedFeeValue;
        }

        private void FeeTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex in DisplayFeeSetting raises this event, so the money box is
            // enabled or disabled to match the stored fee type.
            FixedFeeMoneyBox.Enabled = ((FeeClassComboBoxItem)FeeTypeComboBox.SelectedItem).Type == FeeType.FixedFee;
        }

        /// <summary>
        /// Redraws every table cell from m_Target, so handlers change the journal first and call
        /// this afterwards. Without a Kmk, the Hojo, Sho and tax cells are blanked and the tax mode
        /// is emptied, whatever ids the journal still holds. Bu, summary and numbers are shown in
        /// both cases. Cell enabled states and the tax class colour are recalculated last, once the
        /// values are in place.
        /// </summary>
        private void RefreshTableValues()
        {
            var kmk = m_RelationalMaster.GetKmk(m_Target.FeeElements.KmkId);
            ReflectKmk(kmk);
            if (kmk != null)
            {
                ReflectHojo(m_RelationalMaster.GetHojo(m_Target.FeeElements.HojoId));
                ReflectSho(m_RelationalMaster.GetHojo(m_Target.FeeElements.ShoId));
                ReflectTaxClass(m_RelationalMaster.GetTaxClass(m_Target.FeeElements.TaxClassId));
                ReflectTaxCalcMode(m_Target.FeeElements.TaxCalcMode);
            }
            else
            {
                ReflectHojo(null);
                ReflectSho(null);
                ReflectTaxClass(null);
                ReflectTaxCalcMode(TaxCalcMode.Default);
            }
            ReflectBu(m_RelationalMaster.GetBu(m_Target.FeeElements.BuId), kmk);
            // Summary and number values are only written when non-empty, so an empty value in the
            // journal leaves the cell's current text in place.
            ReflectSummary(m_Target.FeeJournalSummary.SummaryText);
            ReflectNumber1(m_Target.FeeJournalSummary.Number1);
            ReflectNumber2(m_Target.FeeJournalSummary.Number2);

            AdjustCellEnabled();
            SetTaxClassCellColor();
        }

        /// <summary>
        /// Which code cells can be edited is decided by the journal's own rules, checked against a
        /// fresh master container. The tax calculation mode cell is editable only when the stored
        /// Kmk id resolves.
        /// </summary>
        private void AdjustCellEnabled()
        {
            var masterContainer = m_RelationalMaster.CreateMasterContainer();
            MainTable.BodyColumns.GetCell("HojoCodeFee").Enabled = m_Target.NeedsFeeHojo(masterContainer);
            MainTable.BodyColumns.GetCell("CyuCodeFee").Enabled = m_Target.NeedsFeeCyu(masterContainer);
            MainTable.BodyColumns.GetCell("ShoCodeFee").Enabled = m_Target.NeedsFeeSho(masterContainer);
            MainTable.BodyColumns.GetCell("TaxClassCodeFee").Enabled = m_Target.CanChangeFeeTaxClass(masterContainer);
            MainTable.BodyColumns.GetCell("TaxCalcModeFee").Enabled = masterContainer.GetKmk(m_Target.FeeElements.KmkId) != null;

            // The Bu cell only exists when the Bu row was built, so it must not be looked up
            // otherwise.
            if (DisplaysBuRow(Comp))
            {
                MainTable.BodyColumns.GetCell("BuCodeFee").Enabled = m_Target.NeedsFeeBu(masterContainer);
            }
        }

        private void ReflectKmk(BEKmk kmk)
        {
            MainTable.SetCellValue(0, "KmkCodeFee", kmk?.Code);
            MainTable.SetCellValue(0, "KmkTextFee", kmk?.Name);
        }

        /// <summary>
        /// A single BEHojoSimple goes into either the Hojo or the Cyu code cell, chosen by its
        /// HojoType, and the other cell is cleared. At most one of the two overlapping cells
        /// therefore holds a code; both share one name cell.
        /// </summary>
        private void ReflectHojo(BEHojoSimple hojo)
        {
            if (hojo == null)
            {
                MainTable.SetCellValue(0, "HojoCodeFee", string.Empty);
                MainTable.SetCellValue(0, "CyuCodeFee", string.Empty);
                MainTable.SetCellValue(0, "HojoTextFee", string.Empty);
                return;
            }

            if (hojo.HojoType == HojoType.Hojo)
            {
                MainTable.SetCellValue(0, "HojoCodeFee", hojo.Code);
                MainTable.SetCellValue(0, "CyuCodeFee", string.Empty);
            }
            else
            {
                MainTable.SetCellValue(0, "HojoCodeFee", string.Empty);
                MainTable.SetCellValue(0, "CyuCodeFee", hojo.Code);
            }
            MainTable.SetCellValue(0, "HojoTextFee", hojo?.Name ?? string.Empty);
        }

        private void ReflectSho(BEHojoSimple sho)
        {
            MainTable.SetCellValue(0, "ShoCodeFee", sho?.Code ?? string.Empty);
            MainTable.SetCellValue(0, "ShoTextFee", sho?.Name ?? string.Empty);
        }

        private void ReflectTaxClass(BETaxClass taxClass)
        {
            MainTable.SetCellValue(0, "TaxClassCodeFee", taxClass?.Code ?? string.Empty);
            MainTable.SetCellValue(0, "TaxClassTextFee", taxClass?.Name ?? string.Empty);
        }

        private void ReflectTaxCalcMode(TaxCalcMode taxCalcMode)
        {
            // TaxCalcMode.Default is shown as an empty selection because TaxCalcModeSelectItem
            // cannot display it.
            if (taxCalcMode == TaxCalcMode.Default)
            {
                MainTable.SetCellValue(0, "TaxCalcModeFee", null);
                return;
            }
            MainTable.SetCellValue(0, "TaxCalcModeFee", new TaxCalcModeSelectItem(taxCalcMode));
        }

        /// <summary>
        /// Bu cells exist only when DisplaysBuRow is true. When the current Kmk does not require a
        /// Bu, the cells are cleared even if the journal still holds a BuId, and GetTargetValues
        /// then keeps that stored id.
        /// </summary>
        private void ReflectBu(BEBu bu, BEKmk kmk)
        {
            if (!DisplaysBuRow(Comp))
            {
                return;
            }
            if (RequiredInputBu(kmk))
            {
                MainTable.SetCellValue(0, "BuCodeFee", bu?.Code ?? string.Empty);
                MainTable.SetCellValue(0, "BuTextFee", bu?.Name ?? string.Empty);
                return;
            }
            MainTable.SetCellValue(0, "BuCodeFee", string.Empty);
            MainTable.SetCellValue(0, "BuTextFee", string.Empty);
        }

        private bool RequiredInputBu(BEKmk kmk)
        {
            // AllKmk always requires a Bu. PLKmk requires one when there is no Kmk or the Kmk is
            // not BS for the company's product type. NotManage never requires one. Example: under
            // PLKmk, a Kmk whose IsBS returns true gives false. Comp is read directly here.
            return Comp.BuManageMode == BuManageMode.AllKmk || (Comp.BuManageMode == BuManageMode.PLKmk && (kmk == null || !kmk.IsBS(Comp.ProductType)));
        }

        private void ReflectSummary(string summary)
        {
            if (!string.IsNullOrEmpty(summary))
            {
                MainTable.SetCellValue(0, "Summary", summary);
            }
        }

        private void ReflectNumber1(string number1)
        {
            if (!string.IsNullOrEmpty(number1))
            {
                MainTable.SetCellValue(0, "Number1", number1);
            }
        }

        private void ReflectNumber2(string number2)
        {
            if (!string.IsNullOrEmpty(number2))
            {
                MainTable.SetCellValue(0, "Number2", number2);
            }
        }

        /// <summary>
        /// The fore colour comes from the fee elements, the trading date and the masters. It is
        /// applied to the tax class code and text cells of row 0.
        /// </summary>
        private void SetTaxClassCellColor()
        {
            var captionColumns = new[] { ColumnName.Fee };
            var taxClassCells = new[] { CellName.FeeColumn.TaxClassCode, CellName.FeeColumn.TaxClassText };

            var masterContainer = m_RelationalMaster.CreateMasterContainer();
            var foreColor = AccColors.TaxClassColors.GetDrForeColor(m_Target.FeeElements, m_Target.TradingDate, masterContainer, false);

            MainTable.SetTaxClassCellColor(0, captionColumns, taxClassCells, foreColor);
        }

        #endregion

        #region EditFeeButtonClick

        /// <summary>
        /// The current control values are first written into m_Target so that rebuilding the combo
        /// box loses nothing. After the fee class editor closes, its list replaces the master's fee
        /// classes, the combo box is rebuilt, and DisplayFeeSetting reselects the saved Type and
        /// Id. A fee class that is no longer in the list falls back to None.
        /// </summary>
        private void FeeEditButton_Click(object sender, EventArgs e)
        {
            GetTargetValues(m_Target);
            using (var dialog = new EditFeeClassController(m_ClientInfo, m_RelationalMaster.FeeClasses))
            {
                dialog.ShowDialog(this);
                m_RelationalMaster.SetFeeClasses(dialog.BEFeeClassList);
                InitializeFeeClassComboBox(m_RelationalMaster);
                DisplayFeeSetting();
            }
        }

        #endregion

        #region RefButtonClick

        /// <summary>
        /// The clicked cell decides both which dialog opens and which entity level it shows. A
        /// selection handler may cache a next cell; if one is set when ShowRefDialog returns, focus
        /// moves there in the input row and the cache is cleared so it is used only once.
        /// </summary>
        private void MainTable_ClickRefButton(object sender, CellEventArgs args)
        {
            var type = ConvertToRefDialgType(args.CellName);
            var entityType = ConvertToEntityType(args.CellName);
            // First throws when no dialog of that type exists; CreateRefDialogs makes one dialog
            // per type.
            var refDialog = m_RefDialogs.First(target => target.Type == type);
            if (refDialog == null)
            {
                return;
            }

            refDialog.ShowRefDialog(CreateRefDialogCondition(type, entityType, args.CellName));

            if (!string.IsNullOrWhiteSpace(m_NextFocusCell))
            {
                MainTable.SetCellFocus(MainTable.InputRow, m_NextFocusCell);
                m_NextFocusCell = null;
            }
        }

        /// <summary>
        /// The four Kmk-level code cells share one Kmk and Hojo dialog, and both summary cells
        /// share the Rem dialog. A cell with no mapping throws, so only cells built with a
        /// reference button should reach this.
        /// </summary>
        private RefDialgType ConvertToRefDialgType(string cellName)
        {
            switch (cellName)
            {
                case CellName.FeeColumn.KmkCode:     // 手数料主科目
                case CellName.FeeColumn.HojoCode:    // 手数料補助科目
                case CellName.FeeColumn.CyuCode:     // 手数料中科目
                case CellName.FeeColumn.ShoCode:     // 手数料小科目
                    return RefDialgType.KmkHojo;
                case CellName.FeeColumn.TaxClassCode:// 手数料税区分
                    return RefDialgType.TaxClass;
                case CellName.FeeColumn.BuCode:      // 手数料事業
                    return RefDialgType.Bu;
                case CellName.SummaryColumn.Code:     // 手数料摘要
                case CellName.SummaryColumn.Summary:  // 手数料摘要
                    return RefDialgType.Rem;
                default:
                    throw AccExceptionFactory.CreateInvalidOperationException(nameof(cellName));
            }
        }

        private EntityType ConvertToEntityType(string cellName)
        {
            switch (cellName)
            {
                case CellName.FeeColumn.KmkCode:     // 手数料主科目
                    return EntityType.Kmk;
                case CellName.FeeColumn.HojoCode:    // 手数料補助科目
                    return EntityType.Hojo;
                case CellName.FeeColumn.CyuCode:     // 手数料中科目
                    return EntityType.Cyu;
                case CellName.FeeColumn.ShoCode:     // 手数料小科目
                    return EntityType.Sho;
                case CellName.FeeColumn.TaxClassCode:// 手数料税区分
                    return EntityType.TaxClass;
                case CellName.FeeColumn.BuCode:      // 手数料事業
                    return EntityType.Bu;
                case CellName.SummaryColumn.Code:     // 手数料摘要
                case CellName.SummaryColumn.Summary:  // 手数料摘要
                    return EntityType.Rem;

                default:
                    throw AccExceptionFactory.CreateInvalidOperationException(nameof(cellName));
            }
        }

        /// <summary>
        /// The tax class dialog gets the plain condition. The other types add the values their
        /// condition classes take: parent codes, the MgrId, or the Kmk-level codes.
        /// </summary>
        private RefDialogCondition CreateRefDialogCondition(RefDialgType type, EntityType entityType, string cellName)
        {
            switch (type)
            {
                case RefDialgType.KmkHojo:
                    return CreateKmkHojoRefDialogCondition(entityType, cellName);
                case RefDialgType.TaxClass:
                    return CreateCommonRefDialogCondition(cellName);
                case RefDialgType.Bu:
                    return CreateBuRefDialogCondition(cellName);
                case RefDialgType.Rem:
                    return CreateRemRefDialogCondition();
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(type));
            }
        }

        /// <summary>
        /// The popup is placed at the table's reference button and starts from the cell's current
        /// text.
        /// </summary>
        private RefDialogCondition CreateCommonRefDialogCondition(string cellName)
        {
            var location = MainTable.RefButton.GetPopupLocation();
            var cellValue = GetCellValue(cellName);
            return new RefDialogCondition(this, location, cellValue);
        }

        /// <summary>
        /// Parent codes are read from the cells, not from the journal ids, so the dialog follows
        /// what is on screen. Example: for ShoCodeFee the Cyu parent comes from CyuCodeFee and the
        /// Kmk parent from KmkCodeFee. A Kmk lookup needs no parent, and both stay empty.
        /// </summary>
        private RefDialogCondition CreateKmkHojoRefDialogCondition(EntityType entityType, string cellName)
        {
            var parentKmkCode = string.Empty;
            var parentCyuCode = string.Empty;
            switch (entityType)
            {
                case EntityType.Hojo:
                    parentKmkCode = GetCellValue(CellName.GetPairKmkCodeCellName(cellName));
                    break;
                case EntityType.Cyu:
                    parentKmkCode = GetCellValue(CellName.GetPairKmkCodeCellName(cellName));
                    break;
                case EntityType.Sho:
                    var pairCyuCellName = CellName.GetPairCyuCodeCellName(cellName);
                    parentCyuCode = GetCellValue(pairCyuCellName);
                    parentKmkCode = GetCellValue(CellName.GetPairKmkCodeCellName(pairCyuCellName));
                    break;
                case EntityType.Kmk:
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(entityType));
            }
            var popupLocation = MainTable.RefButton.GetPopupLocation();
            var cellValue = GetCellValue(cellName);
            return new KmkHojoRefDialogCondition(this, popupLocation, cellValue, entityType, m_Target.MgrId, parentKmkCode, parentCyuCode);
        }

        private RefDialogCondition CreateBuRefDialogCondition(string cellName)
        {
            var popupLocation = MainTable.RefButton.GetPopupLocation();
            var cellValue = GetCellValue(cellName);
            return new BuRefDialogCondition(this, popupLocation, cellValue, m_Target.MgrId);
        }


        /// <summary>
        /// When no Kmk matches the Kmk code cell, every code is passed empty. Otherwise the Kmk
        /// code, one middle code and the Sho code are passed. The middle code comes from the Hojo
        /// code cell when the Kmk has any Hojo and from the Cyu code cell otherwise; for example, a
        /// Kmk with HojoCount 3 sends the HojoCodeFee value.
        /// </summary>
        private RefDialogCondition CreateRemRefDialogCondition()
        {
            // 選択中の主科目取得
            var kmk = m_RelationalMaster.GetKmk(GetCellValue(CellName.FeeColumn.KmkCode), true);
            if (kmk == null)
            {
                return new RemRefDialogCondition(this, MainTable.RefButton.GetPopupLocation(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            return new RemRefDialogCondition(this, MainTable.RefButton.GetPopupLocation(), string.Empty, 
                  GetCellValue(CellName.FeeColumn.KmkCode), GetCellValue(kmk.HojoCount > 0 ? CellName.FeeColumn.HojoCode : CellName.FeeColumn.CyuCode), GetCellValue(CellName.FeeColumn.ShoCode)
                , string.Empty, string.Empty, string.Empty);
        }

        #endregion

        #region ChildDialdogs

        /// <summary>
        /// Creates exactly one dialog per RefDialgType, which MainTable_ClickRefButton relies on
        /// when it picks a dialog by Type.
        /// </summary>
        private IEnumerable<IRefDialog> CreateRefDialogs(TORMETO.BaseFramework.IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            return new List<IRefDialog>()
            {
                CreateKmkHojoRefDialog(clientProcess, relationalMaster),
                CreateTaxClassRefDialog(clientProcess, relationalMaster),
                CreateBuRefDialog(clientProcess, relationalMaster),
                CreateRemRefDialog(clientProcess, relationalMaster),
            };
        }
        /// <summary>
        /// Each factory here and below subscribes this form's handler, so choosing an item writes
        /// into m_Target.
        /// </summary>
        private KmkHojoRefDialog CreateKmkHojoRefDialog(TORMETO.BaseFramework.IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var kmkHojoRefDialog = new KmkHojoRefDialog(clientProcess, relationalMaster, false);
            kmkHojoRefDialog.ClosedByItemSelecting += KmkHojoRefDialog_ClosedByItemSelecting;
            return kmkHojoRefDialog;
        }

        private TaxClassRefDialog CreateTaxClassRefDialog(TORMETO.BaseFramework.IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var taxClassRefDialog = new TaxClassRefDialog(clientProcess, relationalMaster, false);
            taxClassRefDialog.ClosedByItemSelecting += TaxClassRefDialog_ClosedByItemSelecting;
            return taxClassRefDialog;
        }

        private BuRefDialog CreateBuRefDialog(TORMETO.BaseFramework.IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var buRefDialog = new BuRefDialog(clientProcess, relationalMaster, false);
            buRefDialog.ClosedByItemSelecting += BuRefDialog_ClosedByItemSelecting;
            return buRefDialog;
        }

        private RemRefDialog CreateRemRefDialog(TORMETO.BaseFramework.IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            var remRefDialog = new RemRefDialog(clientProcess, relationalMaster);
            remRefDialog.ClosedByItemSelecting += RemRefDialog_ClosedByItemSelecting;
            return remRefDialog;
        }

        #region 主科目補助科目参照

        /// <summary>
        /// Resolves the chosen entity upward to its parents, then applies them to the journal
        /// parent first: Kmk, then Hojo or Cyu, then Sho. The Bu held before the change is read
        /// first and put back after the Kmk is applied, so picking a Kmk-level entity keeps the Bu
        /// already chosen. A selection that is not a BERefEntityEx changes nothing.
        /// </summary>
        private void KmkHojoRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            var bu = m_RelationalMaster.GetBu(m_Target.FeeElements.BuId);
            if (!(e.SelectedItem is BERefEntityEx entity))
            {
                return;
            }

            // 選択項目を元に主科目取得
            BEKmk kmk = null;
            BEHojoSimple hojo  = null;
            BEHojoSimple sho = null;
            switch (entity.EntityType)
            {
                case EntityType.Kmk:
                    kmk = m_RelationalMaster.GetKmk(entity.Id);
                    break;
                case EntityType.Hojo:
                case EntityType.Cyu:
                    hojo = m_RelationalMaster.GetHojo(entity.Id);
                    // A missing Hojo or Cyu makes the Kmk lookup use id 0.
                    kmk = m_RelationalMaster.GetKmk(hojo?.KmkId ?? 0);
                    break;
                case EntityType.Sho:
                    sho = m_RelationalMaster.GetHojo(entity.Id);
                    // A Sho is reached through its CyuId, and that Cyu through its KmkId. A
                    // missing link passes id 0 to the next lookup.
                    hojo = m_RelationalMaster.GetHojo(sho?.CyuId ?? 0);
                    kmk = m_RelationalMaster.GetKmk(hojo?.KmkId ?? 0);
                    break;
                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }
            
            var masterContainer = m_RelationalMaster.CreateMasterContainer();
            m_Target.InputFeeKmk(kmk, masterContainer);

            // 補助科目を入力
            if (hojo != null)
            {
                m_Target.InputFeeHojo(hojo, masterContainer);
            }

            // 小科目を入力
            if (sho != null)
            {
                m_Target.InputFeeSho(sho, masterContainer);
            }

            if (bu != null)
            {
                m_Target.FeeElements.BuId = bu.Id;
            }
            // The table is redrawn before the next focus is cached, so the enabled states already
            // reflect the new Kmk when CacheNextFocus looks for an enabled cell.
            RefreshTableValues();
            CacheNextFocusForKmk();
        }

        #endregion

        #region 手数料税区分参照

        private void TaxClassRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            // The selection is applied through the journal's own rule for the fee tax class. Focus
            // is then cached for the cell after the current input cell.
            m_Target.InputFeeTaxClass(e.SelectedItem as BETaxClass, m_RelationalMaster.CreateMasterContainer());
            RefreshTableValues();
            CacheNextFocus(MainTable.InputName);
        }

        #endregion

        #region 手数料事業参照

        private void BuRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            if (!(e.SelectedItem is BEBuEx bu))
            {
                return;
            }
            // The Bu dialog returns a BEBuEx wrapper; its Target is the BEBu the journal takes.
            m_Target.InputFeeBu(bu.Target as BEBu, m_RelationalMaster.CreateMasterContainer());
            RefreshTableValues();
            CacheNextFocus(MainTable.InputName);
        }

        #endregion

        #region 手数料摘要参照

        private void RemRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            var rem = e.SelectedItem as BERem;
            // From the Rem code cell, the chosen Rem name is appended to the summary and focus
            // moves past the code cell. From the summary cell, the text is replaced by
            // AdjastRemText's result for the cell's input state and the Rem name, and no focus is
            // cached.
            if (MainTable.InputName == CellName.SummaryColumn.Code)
            {
                // 手数料仕訳摘要の追記入力。
                m_Target.AppendFeeSummary(rem.Name);
                CacheNextFocus(MainTable.InputName);
            }
            else
            {
                // 手数料仕訳摘要の上書き入力。
                var cellState = MainTable.GetInputCellState();
                m_Target.OverwriteFeeSummary(ClTool.AdjastRemText(cellState, rem.Name));
            }
            RefreshTableValues();
        }

        #endregion

        #endregion

        #region CellEvents

        /// <summary>
        /// Each accepted value is applied to m_Target through the journal's Input method for that
        /// level, and the table is then redrawn from the journal. A code that does not resolve
        /// cancels validation, with MoveForCancel set from moveCheck. The redraw that follows puts
        /// the last accepted codes back into the cells.
        /// </summary>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            var bu = default(BEBu);
            // Masking with KeyCode strips the modifier bits, so key is the bare key. moveCheck is
            // true for validation not caused by a key, for Shift with Tab or Enter, and for Left.
            // A key-caused validation with plain Tab, plain Enter or Right gives false.
            var key = args.KeyData & Keys.KeyCode;
            var shiftKey = (args.KeyData & Keys.Modifiers) == Keys.Shift;
            var moveCheck = (args.Cause != ValidatingCause.Key) || 
                (shiftKey && (key == Keys.Tab || key == Keys.Enter)) || key == Keys.Left;
            switch (args.CellName)
            {
                case CellName.FeeColumn.KmkCode:
                    var kmk = m_RelationalMaster.GetKmk(args.NewValue.ToString());
                    if (kmk != null)
                    {
                        // As in the Kmk dialog handler, the Bu held before the Kmk changes is
                        // restored afterwards.
                        bu = m_RelationalMaster.GetBu(m_Target.FeeElements.BuId);
                        m_Target.InputFeeKmk(kmk, m_RelationalMaster.CreateMasterContainer());
                        if (bu != null)
                        {
                            m_Target.FeeElements.BuId = bu.Id;
                        }
                    }
                    else
                    {
                        args.MoveForCancel = moveCheck;
                        args.Cancel = true;
                    }
                    break;
                case CellName.FeeColumn.HojoCode:
                    // Hojo and Cyu codes are looked up under the Kmk already stored in the
                    // journal, not the one in the Kmk cell.
                    var hojo = m_RelationalMaster.GetHojo(m_Target.FeeElements.KmkId, args.NewValue.ToString(), HojoType.Hojo);
                    if (hojo != null)
                    {
                        m_Target.InputFeeHojo(hojo, m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = moveCheck; ;
                        args.Cancel = true;
                    }
                    break;
                case CellName.FeeColumn.CyuCode:
                    var cyu = m_RelationalMaster.GetHojo(m_Target.FeeElements.KmkId, args.NewValue.ToString(), HojoType.Cyu);
                    if (cyu != null)
                    {
                        m_Target.InputFeeHojo(cyu, m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = moveCheck;
                        args.Cancel = true;
                    }
                    break;
                case CellName.FeeColumn.ShoCode:
                    var cyuHojo = m_RelationalMaster.GetHojo(m_Target.FeeElements.HojoId);
                    // The Sho is looked up under the record for the stored HojoId. If that id does
                    // not resolve, id 0 is used as the parent.
                    var sho = m_RelationalMaster.GetSho(cyuHojo?.Id ?? 0, args.NewValue.ToString());
                    if (sho != null)
                    {
                        m_Target.InputFeeSho(sho, m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = moveCheck; ;
                        args.Cancel = true;
                    }
                    break;
                case CellName.FeeColumn.BuCode:
                    bu = m_RelationalMaster.GetBu(m_Target.MgrId, args.NewValue.ToString());
                    if (bu != null)
                    {
                        m_Target.InputFeeBu(bu, m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = moveCheck;
                        args.Cancel = true;
                    }
                    break;
                case CellName.FeeColumn.TaxClassCode:
                    var taxClass = m_RelationalMaster.GetTaxClass(args.NewValue.ToString());
                    if (taxClass != null)
                    {
                        m_Target.InputFeeTaxClass(taxClass, m_RelationalMaster.CreateMasterContainer());
                    }
                    else
                    {
                        args.MoveForCancel = moveCheck;
                        args.Cancel = true;
                    }
                    break;
                case CellName.FeeColumn.TaxCalcMode:
                    // An empty selection becomes TaxCalcMode.Default; this cell is never
                    // cancelled.
                    var taxCalcMode = args.NewValue == null ? TaxCalcMode.Default : ((TaxCalcModeSelectItem)args.NewValue).Target;
                    m_Target.InputFeeTaxCalcMode(taxCalcMode, m_RelationalMaster.CreateMasterContainer());
                    break;
                case CellName.SummaryColumn.Code:
                    var code = args.NewValue.ToString();
                    var rem = m_RelationalMaster.GetRem(code);
                    if (rem != null)
                    {
                        // 手数料仕訳摘要の追記入力。
                        m_Target.AppendFeeSummary(rem.Name);
                    }
                    // The code cell is always cleared and validation is always cancelled, so a
                    // code never stays in the cell and an unknown code is dropped without a
                    // message. KeyData is compared whole here, so MoveForCancel is false only for
                    // plain Tab with a code entered. Example: a code with Tab gives false, while a
                    // code with Enter or Shift+Tab, or an empty code, gives true.
                    MainTable.SetCellValue(0, CellName.SummaryColumn.Code, string.Empty);
                    args.MoveForCancel = args.KeyData != Keys.Tab || string.IsNullOrEmpty(code);
                    args.Cancel = true;
                    break;
                case CellName.SummaryColumn.Summary:
                    // 手数料仕訳摘要の上書き入力。
                    m_Target.OverwriteFeeSummary(args.NewValue.ToString());
                    break;
                case CellName.SummaryColumn.Number1:
                    m_Target.InputFeeNumber1(args.NewValue.ToString());
                    break;
                case CellName.SummaryColumn.Number2:
                    m_Target.InputFeeNumber2(args.NewValue.ToString());
                    break;
            }

            // Edits to the summary cell are not followed by a redraw, so the cell keeps the text
            // as typed.
            if (args.CellName != CellName.SummaryColumn.Summary)
            {
                RefreshTableValues();
            }
        }

        #endregion

        #region 画面入力チェック

        /// <summary>
        /// Returns an empty string when the entries are acceptable or the fee type is None, and
        /// otherwise the first failure's message, with m_ErrorControlName set for FocusError. The
        /// checks run in a fixed order and stop at the first failure: Kmk, Hojo, Cyu, Sho, tax
        /// class, tax mode, Bu, then fee amount. The Hojo and Cyu checks take the Kmk found first,
        /// and Sho takes the Cyu result. When the Kmk has no Cyu, that result is null and no Sho is
        /// required.
        /// </summary>
        private string ValidateInputValues()
        {
            m_ErrorControlName = string.Empty;
            var feeClass = (FeeClassComboBoxItem)FeeTypeComboBox.SelectedItem;
            if (feeClass.Type == FeeType.None)
            {
                return string.Empty;
            }

            var result = ValidateKmk();
            if (!result.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.KmkCode;
                return result.ErrorMessage;
            }

            var hojoResult = ValidateHojo(result.SelectItem);
            if (!hojoResult.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.HojoCode;
                return hojoResult.ErrorMessage;
            }

            var cyuResult = ValidateCyu(result.SelectItem);
            if (!cyuResult.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.CyuCode;
                return cyuResult.ErrorMessage;
            }

            var shoResult = ValidateSho(cyuResult.SelectItem);
            if (!shoResult.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.ShoCode;
                return shoResult.ErrorMessage;
            }

            var taxClass = ValidateTaxClass();
            if (!taxClass.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.TaxClassCode;
                return taxClass.ErrorMessage;
            }

            var taxCalcMode = ValidateTaxCalcMode();
            if (!taxCalcMode.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.TaxCalcMode;
                return taxCalcMode.ErrorMessage;
            }

            var buResult = ValidateBu();
            if (!buResult.Success)
            {
                m_ErrorControlName = CellName.FeeColumn.BuCode;
                return buResult.ErrorMessage;
            }

            var feeValueResult = ValidateFeeValue();
            if (!feeValueResult.Success)
            {
                m_ErrorControlName = feeValueResult.ErrorControlName;
                return feeValueResult.ErrorMessage;
            }

            return string.Empty;
        }

        private RequiresItemValidateResult<BEKmk> ValidateKmk()
        {
            // Reads the Kmk code cell rather than the journal, so the check follows what is on
            // screen.
            var kmk = m_RelationalMaster.GetKmk(GetCellValue(CellName.FeeColumn.KmkCode));
            if (BEKmk.IsNullOrEmpty(kmk))
            {
                return new RequiresItemValidateResult<BEKmk>("手数料主科目");
            }
            return new RequiresItemValidateResult<BEKmk>(kmk);
        }

        private RequiresItemValidateResult<BEHojoSimple> ValidateHojo(BEKmk kmk)
        {
            // A Kmk with no Hojo needs no Hojo code; ValidateCyu does the same with CyuCount.
            if (kmk.HojoCount == 0)
            {
                return new RequiresItemValidateResult<BEHojoSimple>();
            }
            var hojo = m_RelationalMaster.GetHojo(kmk.Id, GetCellValue(CellName.FeeColumn.HojoCode), HojoType.Hojo);
            if (BEHojoSimple.IsNullOrEmpty(hojo))
            {
                return new RequiresItemValidateResult<BEHojoSimple>("手数料補助・中科目");
            }
            return new RequiresItemValidateResult<BEHojoSimple>(hojo);
        }

        private RequiresItemValidateResult<BEHojoSimple> ValidateCyu(BEKmk kmk)
        {
            if (kmk.CyuCount == 0)
            {
                return new RequiresItemValidateResult<BEHojoSimple>();
            }
            var hojo = m_RelationalMaster.GetHojo(kmk.Id, GetCellValue(CellName.FeeColumn.CyuCode), HojoType.Cyu);
            if (BEHojoSimple.IsNullOrEmpty(hojo))
            {
                return new RequiresItemValidateResult<BEHojoSimple>("手数料補助・中科目");
            }
            return new RequiresItemValidateResult<BEHojoSimple>(hojo);
        }

        private RequiresItemValidateResult<BEHojoSimple> ValidateSho(BEHojoSimple cyu)
        {
            // A Sho is required only under a Cyu that has Sho. With no Cyu result, for example
            // when the Kmk has no Cyu, the check passes.
            if (cyu == null || (cyu != null && cyu.ShoCount == 0))
            {
                return new RequiresItemValidateResult<BEHojoSimple>();
            }
            var hojo = m_RelationalMaster.GetSho(cyu.Id, GetCellValue(CellName.FeeColumn.ShoCode));
            if (BEHojoSimple.IsNullOrEmpty(hojo))
            {
                return new RequiresItemValidateResult<BEHojoSimple>("手数料小科目");
            }
            return new RequiresItemValidateResult<BEHojoSimple>(hojo);
        }

        private RequiresItemValidateResult<BETaxClass> ValidateTaxClass()
        {
            var taxClass = m_RelationalMaster.GetTaxClass(GetCellValue(CellName.FeeColumn.TaxClassCode));

            if (BETaxClass.IsNullOrEmpty(taxClass))
            {
                return new RequiresItemValidateResult<BETaxClass>("手数料税区分");
            }
            return new RequiresItemValidateResult<BETaxClass>(taxClass);
        }

        private RequiresItemValidateResult<TaxCalcMode> ValidateTaxCalcMode()
        {
            var taxCalcMode = GetTaxCalcModeCellValue();
            // Default is what an empty tax mode cell gives, so it counts as not entered.
            if (taxCalcMode == TaxCalcMode.Default)
            {
                return new RequiresItemValidateResult<TaxCalcMode>("手数料税計算");
            }
            return new RequiresItemValidateResult<TaxCalcMode>(taxCalcMode);
        }

        private RequiresItemValidateResult<BEBu> ValidateBu()
        {
            if (!DisplaysBuRow(m_RelationalMaster.Comp))
            {
                return new RequiresItemValidateResult<BEBu>();
            }

            // The Bu cell's enabled state, set from NeedsFeeBu in AdjustCellEnabled, decides
            // whether a Bu is required.
            if (!MainTable.BodyColumns.GetCell("BuCodeFee").Enabled)
            {
                return new RequiresItemValidateResult<BEBu>();
            }

            var bu = m_RelationalMaster.GetBu(m_Target.MgrId, GetCellValue(CellName.FeeColumn.BuCode));

            if (BEBu.IsNullOrEmpty(bu))
            {
                return new RequiresItemValidateResult<BEBu>("手数料" + TermTool.事業);
            }
            return new RequiresItemValidateResult<BEBu>(bu);
        }

        /// <summary>
        /// Builds fee elements from the combo box and money box as they stand now, not from
        /// m_Target, and asks them for the fee on the journal's deposits. If deposits plus fee fall
        /// outside the allowed range, the control that set the fee is reported. Example: deposits
        /// of 99,999,999,950 plus a fixed fee of 100 give 100,000,000,050, which is above the upper
        /// bound, so FixedFeeMoneyBox is reported.
        /// </summary>
        private FeeValueValidateResult ValidateFeeValue()
        {
            var feeClass = (FeeClassComboBoxItem)FeeTypeComboBox.SelectedItem;
            if (feeClass.Type == FeeType.None)
            {
                return new FeeValueValidateResult();
            }
            var valueBaseDeposit = m_Target.Deposits;
            var feeValueBaseDeposit = new BEJournalFeeElements
            {
                SelectedFeeType = feeClass.Type,
                FeeId = feeClass.Id,
                FixedFeeValue = FixedFeeMoneyBox.Money,
            }.GetFeeValue(valueBaseDeposit, m_RelationalMaster.FeeClasses);
            if (ValidateMoneyRange(valueBaseDeposit + feeValueBaseDeposit))
            {
                return new FeeValueValidateResult();
            }
            // None has already returned, so only the two types that produce a fee remain here.
            switch (feeClass.Type)
            {
                case FeeType.FixedFee:
                    return new FeeValueValidateResult(FixedFeeMoneyBox.Name);
                case FeeType.FeeClass:
                    return new FeeValueValidateResult(FeeTypeComboBox.Name);
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(FeeType));
            }
        }

        private bool ValidateMoneyRange(decimal money)
        {
            // Both bounds are inclusive. The upper bound is the largest 11-digit amount, and the
            // lower bound is the negative of the largest 10-digit amount.
            return -9999999999m <= money && money <= 99999999999m;
        }

        #endregion

        #region 戻り値取得

        /// <summary>
        /// Copies the fee type, the fixed amount and the table cells into the given journal and
        /// returns that same instance; a null journal throws. FeeEditButton_Click calls it on
        /// m_Target. When the Kmk cell does not resolve, the Kmk, Hojo, Sho and tax fields keep
        /// whatever the target held, while Bu, summary and numbers are always written.
        /// </summary>
        public BEReceivedJournal GetTargetValues(BEReceivedJournal target)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(target));
            }

            var feeClass = (FeeClassComboBoxItem)FeeTypeComboBox.SelectedItem;
            target.FeeElements.SelectedFeeType = feeClass.Type;
            target.FeeElements.FeeId = feeClass.Id;
            target.FeeElements.FixedFeeValue = FixedFeeMoneyBox.Money;

            var kmk = m_RelationalMaster.GetKmk(GetCellValue(CellName.FeeColumn.KmkCode));
            if (kmk != null)
            {
                target.FeeElements.KmkId = kmk.Id;

                // The Kmk's CombineType decides whether the Hojo or the Cyu code cell is read, not
                // which cell holds text. A code that does not resolve stores 0.
                var codeName = kmk.CombineType == KmkCombineMode.Hojo ? CellName.FeeColumn.HojoCode : CellName.FeeColumn.CyuCode;
                var hojoType = kmk.CombineType == KmkCombineMode.Hojo ? HojoType.Hojo : HojoType.Cyu;
                target.FeeElements.HojoId = (m_RelationalMaster.GetHojo(kmk.Id, GetCellValue(codeName), hojoType))?.Id ?? 0;
                // The Sho is looked up under the HojoId just stored, so an unresolved Hojo or Cyu
                // makes the lookup use 0.
                target.FeeElements.ShoId = m_RelationalMaster.GetSho(target.FeeElements.HojoId, GetCellValue(CellName.FeeColumn.ShoCode))?.Id ?? 0;

                target.FeeElements.TaxClassId = m_RelationalMaster.GetTaxClass(GetCellValue(CellName.FeeColumn.TaxClassCode))?.Id ?? 0;
                target.FeeElements.TaxCalcMode = GetTaxCalcModeCellValue();
            }
            // When the Kmk needs no Bu, the Bu cell may be hidden or cleared. The working copy's
            // BuId is carried over instead of reading the cell.
            if (RequiredInputBu(kmk))
            {
                target.FeeElements.BuId = m_RelationalMaster.GetBu(m_Target.MgrId, GetCellValue(CellName.FeeColumn.BuCode))?.Id ?? 0;
            }
            else
            {
                target.FeeElements.BuId = m_Target.FeeElements.BuId;
            }
            // Empty cells are written as empty strings through GetCellValue.
            target.FeeJournalSummary.SummaryText = GetCellValue(CellName.SummaryColumn.Summary);
            target.FeeJournalSummary.Number1 = GetCellValue(CellName.SummaryColumn.Number1);
            target.FeeJournalSummary.Number2 = GetCellValue(CellName.SummaryColumn.Number2);
            return target;
        }

        private string GetCellValue(string cellName)
        {
            // A null cell value reads as an empty string, so master lookups get an empty string
            // rather than null.
            return MainTable.GetCellValue(0, cellName)?.ToString() ?? string.Empty;
        }

        private TaxCalcMode GetTaxCalcModeCellValue()
        {
            var value = MainTable.GetCellValue(0, CellName.FeeColumn.TaxCalcMode);
            if (value == null)
            {
                return TaxCalcMode.Default;
            }
            // The tax mode cell only offers TaxCalcModeSelectItem items, so a non-null value is
            // cast straight to that type.
            return ((TaxCalcModeSelectItem)value).Target;
        }

        #endregion

        #region オーバーライドイベント

        /// <summary>
        /// When closing with OK, a failed check shows its message, cancels the close, resets
        /// DialogResult to None so no OK result remains, and focuses the failing control. Any other
        /// way of closing, including the Cancel button, asks whether to discard the edits.
        /// Declining also keeps the dialog open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                var message = ValidateInputValues();
                if (!string.IsNullOrEmpty(message))
                {
                    TormetoMessageBox.ShowExclamation(this, message, Text);
                    e.Cancel = true;
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    FocusError();
                    return;
                }
            }
            else
            {
                if (!TormetoMessageBox.ShowQuestion(this, "編集中の内容を破棄してよろしいですか？", Text))
                {
                    e.Cancel = true;
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }
            base.OnClosing(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F5 押下時 安全対策のため Leaveイベントを先行させる！
            if (keyData == Keys.F5)
            {
                // Moving focus off the edited cell before the click lets its pending input be
                // handled before OnClosing checks the values. PerformClick then takes the same
                // path as clicking OK, and returning true consumes the key.
                this.ButtonOK.Focus();
                this.ButtonOK.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region テーブルサイズ指定

        /// <summary>
        /// The form's client size follows the table. The width is the table plus the panel's side
        /// padding. The height stacks the top row, the label with its top margin, the table with
        /// its panel margins and the OK button, all inside the panel's padding. This runs on every
        /// table resize, so the dialog grows and shrinks with the table.
        /// </summary>
        private void MainTable_SizeChanged(object sender, EventArgs e)
        {
            var width = MainPanel.Padding.Left + MainTable.Width + MainPanel.Padding.Right;
            var height = MainPanel.Padding.Top + FlowLayoutPanel.Height + LabelFeeElement.Margin.Top + LabelFeeElement.Height + FlowLayoutPanelTable.Margin.Top + MainTable.Height
                    + FlowLayoutPanelTable.Margin.Bottom + ButtonOK.Height + MainPanel.Padding.Bottom;
            ClientSize = new Size(width, height);
        }

        #endregion

        #region テーブル初期化

        /// <summary>
        /// 事業行を表示すか判断する。事業管理方法が未使用の場合は表示しない。
        /// </summary>
        /// <param name="comp">会社情報。</param>
        /// <returns>事業行を表示するかの結果。</returns>
        private static bool DisplaysBuRow(BEComp comp)
        {
            // The null check throws before BuManageMode is read, and an unknown mode throws too.
            // The result decides the Bu rows, the table height, the widths and the Bu checks
            // throughout the dialog.
            ExecuteThrowException(NullExceptionType.Other, comp);
            switch (comp.BuManageMode)
            {
                case BuManageMode.NotManage:
                    return false;
                case BuManageMode.PLKmk:
                case BuManageMode.AllKmk:
                    return true;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(BuManageMode));
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch: None at index 0, FixedFee at 1, then each fee class in
        /// master order. The lambda's index++ runs while ToArray enumerates, so two fee classes get
        /// 2 and 3.
        /// </summary>
        private void InitializeFeeClassComboBox(IRelationalMaster relationalMaster)
        {
            FeeTypeComboBox.Items.Clear();

            var index = 0;
            FeeTypeComboBox.Items.Add(new FeeClassComboBoxItem(index++, FeeType.None));
            FeeTypeComboBox.Items.Add(new FeeClassComboBoxItem(index++, FeeType.FixedFee));

            if (relationalMaster.FeeClasses.Any())
            {
                FeeTypeComboBox.Items.AddRange(relationalMaster.FeeClasses.Select(feeClass => new FeeClassComboBoxItem(index++, feeClass)).ToArray());
            }
        }

        private void InitializeTable(IRelationalMaster relationalMaster)
        {
            MainTable.HeadColumns.Clear();
            MainTable.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            MainTable.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            MainTable.BodyColumns.Clear();
            MainTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            MainTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            MainTable.Rows.Clear();

            // Six text rows with the Bu row and five without. This is set before the columns are
            // built because CreateSummaryBodyColumn reads it to size the summary cells.
            MainTable.BodyTextHeight = DisplaysBuRow(relationalMaster.Comp) ? 6 : 5;
            CreateTableColumnList(relationalMaster.Comp).ForEach(tableColumn =>
            {
                MainTable.HeadColumns.Add(tableColumn.Header);
                MainTable.BodyColumns.Add(tableColumn.Body);
            });

            // The table holds a single data row, which is why cells are always addressed as row 0.
            MainTable.DataRowCount = 1;
            MainTable.UpdateTable();
            MainTable.AdjustSize(true, true);
        }

        #region 完成版

        private List<TableColumn> CreateTableColumnList(BEComp comp)
        {
            // Columns are added left to right in this order, which is also the order
            // CacheNextFocus walks.
            return new List<TableColumn>(3)
            {
                CreateCaptionColumn(comp),
                CreateFeeColumn(comp),
                CreateSummaryColumn(comp),
            };
        }

        #region キャプション列

        private TableColumn CreateCaptionColumn(BEComp comp)
        {
            return new TableColumn
            (
                CreateHeaderColumn(ColumnName.Caption, CellWidth.Caption, string.Empty),
                CreateCaptionBodyColumn(CellWidth.Caption, comp)
            );
        }

        private TormetoColumn CreateHeaderColumn(string name, float width, string text)
        {
            return new TormetoColumn(name, width)
            {
                Cells =
                {
                    CreateHeaderFixTextCell(text),
                }
            };
        }

        private TormetoCell CreateHeaderFixTextCell(string text)
        {
            return new TormetoCell(text, CellType.Fix)
            {
                CellStyle =
                {
                    Border = BorderStyle.None,
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                }
            };
        }

        /// <summary>
        /// Each label takes the next row through row++. The Bu label is added under the same
        /// condition as the Bu cells, so the captions line up with the fee rows.
        /// </summary>
        private TormetoColumn CreateCaptionBodyColumn(int width, BEComp comp)
        {
            var column = new TormetoColumn(ColumnName.Caption, width);

            int row = 0;
            column.Cells.Add(CreateFixTextBodyCell(CellName.CaptionColumn.Kmk, 0, row++, ColumnText.Kmk));
            column.Cells.Add(CreateFixTextBodyCell(CellName.CaptionColumn.Hojo, 0, row++, ColumnText.Hojo));
            column.Cells.Add(CreateFixTextBodyCell(CellName.CaptionColumn.Sho, 0, row++, ColumnText.Sho));
            column.Cells.Add(CreateFixTextBodyCell(CellName.CaptionColumn.TaxClass, 0, row++, ColumnText.TaxClass));
            column.Cells.Add(CreateFixTextBodyCell(CellName.CaptionColumn.TaxCalcMode, 0, row++, ColumnText.TaxClacMode));
            if (DisplaysBuRow(comp))
            {
                column.Cells.Add(CreateFixTextBodyCell(CellName.CaptionColumn.Bu, 0, row++, ColumnText.Bu));
            }
            return column;
        }

        /// <summary>
        /// Builds a label cell with the table title colours, a border on all four sides and the
        /// given fixed text.
        /// </summary>
        private TormetoCell CreateFixTextBodyCell(string cellName, float x, float y, string text)
        {
            return new TormetoCell(cellName, CellType.Fix, x, y)
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor),
                TextHeight = 1,
                CellStyle =
                {
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Top | CellBorderSide.Left | CellBorderSide.Bottom | CellBorderSide.Right,
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                    FixText = text
                },
                EditMode = true,
                Gradient = GradientEnabled.Enable,
                GradientMode = LabelGradientMode.None,
            };
        }

        #endregion

        #region 手数料摘要

        /// <summary>
        /// The header and the body share CodeAndTextCellWidth, so the header spans both the code
        /// and the text cells.
        /// </summary>
        private TableColumn CreateFeeColumn(BEComp comp)
        {
            var widthCalculator = new CellWidth(comp);
            return new TableColumn
            (
                CreateHeaderColumn(ColumnName.Fee, widthCalculator.CodeAndTextCellWidth, ColumnText.Fee), 
                CreateFeeBodyColumn(widthCalculator, comp)
            );
        }

        /// <summary>
        /// Code cells sit at x 0 and name cells at x CodeCellWidth on the same row, because row
        /// only advances after the name cell. The rows are: 0 Kmk; 1 Hojo and Cyu in one place with
        /// a shared name; 2 Sho; 3 tax class; 4 tax mode on its own; 5 Bu when shown.
        /// </summary>
        private TormetoColumn CreateFeeBodyColumn(CellWidth cellWidth, BEComp comp)
        {
            var column = new TormetoColumn(ColumnName.Fee, cellWidth.CodeAndTextCellWidth);

            int row = 0;

            column.Cells.Add(CreateKmkCodeBodyCell(CellName.FeeColumn.KmkCode, 0, row, comp, cellWidth));
            column.Cells.Add(CreateTextBodyCell(CellName.FeeColumn.KmkText, cellWidth.CodeCellWidth, row++, cellWidth, CellName.FeeColumn.KmkCode));

            column.Cells.Add(CreateHojoCodeBodyCell(CellName.FeeColumn.HojoCode, 0, row, comp, cellWidth));
            column.Cells.Add(CreateCyuCodeBodyCell(CellName.FeeColumn.CyuCode, 0, row, comp, cellWidth));
            column.Cells.Add(CreateTextBodyCell(CellName.FeeColumn.HojoText, cellWidth.CodeCellWidth, row++, cellWidth, CellName.FeeColumn.HojoCode));

            column.Cells.Add(CreateShoCodeBodyCell(CellName.FeeColumn.ShoCode, 0, row, comp, cellWidth));
            column.Cells.Add(CreateTextBodyCell(CellName.FeeColumn.ShoText, cellWidth.CodeCellWidth, row++, cellWidth, CellName.FeeColumn.ShoCode));

            column.Cells.Add(CreateTaxClassCodeBodyCell(CellName.FeeColumn.TaxClassCode, 0, row, cellWidth));
            column.Cells.Add(CreateTextBodyCell(CellName.FeeColumn.TaxClassText, cellWidth.CodeCellWidth, row++, cellWidth, CellName.FeeColumn.TaxClassCode));

            column.Cells.Add(CreateTaxCalcModeBodyCell(CellName.FeeColumn.TaxCalcMode, 0, row++));

            if (DisplaysBuRow(comp))
            {
                column.Cells.Add(CreateBuCodeBodyCell(CellName.FeeColumn.BuCode, 0, row, comp, cellWidth));
                column.Cells.Add(CreateBuTextBodyCell(CellName.FeeColumn.BuText, cellWidth.CodeCellWidth, row++, cellWidth));
            }
            return column;
        }

        /// <summary>
        /// The code length and zero filling follow the company's Kmk settings. The Hojo, Cyu and
        /// Sho cells below do the same with their own settings.
        /// </summary>
        private TormetoCell CreateKmkCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth)
        {
            var cell = new TormetoCell(cellName, CellType.Text, x, y)
            {
                HasRefButton = true,
                LimitLength = comp.KmkCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = (AllowTextFlags.Alpha | AllowTextFlags.Number | AllowTextFlags.DoubleByte),
                FilterTextFlags = AllowTextFlags.HalfSpace,
                FillZeroFlag = comp.KmkCodeFillZero,
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        /// <summary>
        /// Builds the name cell that pairs with the code cell given as partner; the Reflect methods
        /// fill it.
        /// </summary>
        private TormetoCell CreateTextBodyCell(string cellName, float x, float y, CellWidth cellWidth, string partnerCellName)
        {
            var cell = new TormetoCell(
                cellName, 
                CellType.Text, 
                x, 
                y)
            {
                TextHeight = 1,
                TextWidth = cellWidth.TextCellWidth,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = partnerCellName,
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        private TormetoCell CreateHojoCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth)
        {
            var cell = new TormetoCell(
                cellName,
                CellType.Text,
                x,
                y)
            {
                HasRefButton = true,
                LimitLength = comp.HojoCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfSpace,
                DenyChars = new[] { ' ' },
                FillZeroFlag = comp.HojoCodeFillZero,
                Partner = CellName.FeeColumn.CyuCode
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        private TormetoCell CreateCyuCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth)
        {
            var cell = new TormetoCell(
                cellName,
                CellType.Text,
                x,
                y)
            {
                HasRefButton = true,
                LimitLength = comp.CyuCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfSpace,
                DenyChars = new[] { ' ' },
                FillZeroFlag = comp.CyuCodeFillZero,
                Partner = CellName.FeeColumn.KmkText
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        private TormetoCell CreateShoCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth)
        {
            var cell = new TormetoCell(
                cellName,
                CellType.Text,
                x,
                y)
            {
                HasRefButton = true,
                LimitLength = comp.ShoCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfSpace,
                DenyChars = new[] { ' ' },
                FillZeroFlag = comp.ShoCodeFillZero,
                Partner = CellName.FeeColumn.HojoText
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        /// <summary>
        /// Tax class codes are limited to two characters, unlike the other codes, whose lengths
        /// come from the company.
        /// </summary>
        private TormetoCell CreateTaxClassCodeBodyCell(string cellName, float x, float y, CellWidth cellWidth)
        {
            var cell = new TormetoCell
                (cellName, CellType.Text, x, y)
                {
                    HasRefButton = true,
                    LimitLength = 2,
                    EditMode = true,
                    TextHeight = 1,
                    TextWidth = cellWidth.CodeCellWidth,
                    ImeMode = ImeMode.Off,
                    AllowTextFlags = (AllowTextFlags.Alpha | AllowTextFlags.Number | AllowTextFlags.DoubleByte | AllowTextFlags.HalfKana),
                    FilterTextFlags = AllowTextFlags.HalfSpace,
                    Partner = CellName.FeeColumn.KmkCode
                };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        /// <summary>
        /// Offers only the three modes, in the order of their 0, 1 and 2 prefixes.
        /// TaxCalcMode.Default is not offered; an empty cell stands for it.
        /// </summary>
        private TormetoCell CreateTaxCalcModeBodyCell(string cellName, float x, float y)
        {
            var cell = new TormetoCell
                (cellName, CellType.Selectable, x, y)
                {
                    EditMode = true,
                    TextHeight = 1,
                    TableType = typeof(object),
                    SelectItems = new[]
                    {
                        new TaxCalcModeSelectItem(TaxCalcMode.UseFixedRate),
                        new TaxCalcModeSelectItem(TaxCalcMode.Floor),
                        new TaxCalcModeSelectItem(TaxCalcMode.Ceil),
                    },
                    Partner = CellName.FeeColumn.KmkCode
                };
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            return cell;
        }

        /// <summary>
        /// The length comes from the company's Bu code length, but zero filling is always on for
        /// this cell.
        /// </summary>
        private TormetoCell CreateBuCodeBodyCell(string cellName, float x, float y, BEComp comp, CellWidth cellWidth)
        {
            var cell = new TormetoCell
                (cellName, CellType.Text, x, y)
                {
                    HasRefButton = true,
                    LimitLength = comp.BuCodeLength,
                    EditMode = true,
                    TextHeight = 1,
                    TextWidth = cellWidth.CodeCellWidth,
                    ImeMode = ImeMode.Off,
                    AllowTextFlags = (AllowTextFlags.Number | AllowTextFlags.Alpha | AllowTextFlags.DoubleByte | AllowTextFlags.DoubleSpace | AllowTextFlags.HalfKana),
                    FilterTextFlags = AllowTextFlags.HalfSpace,
                    TrimStartMode = true,
                    TrimEndMode = true,
                    FillZeroFlag = true,
                    Partner = CellName.FeeColumn.KmkCode,
                };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            return cell;
        }

        /// <summary>
        /// The Bu name can be long, so its tooltip is shown only when the text overflows the cell.
        /// </summary>
        private TormetoCell CreateBuTextBodyCell(string cellName, float x, float y, CellWidth cellWidth)
        {
            var cell = new TormetoCell(
                cellName,
                CellType.Text,
                x,
                y)
            {
                TextHeight = 1,
                TextWidth = cellWidth.TextCellWidth,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = CellName.FeeColumn.BuCode,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.OnlyOverflowing,
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            return cell;
        }

        #endregion

        #region 摘要

        private TableColumn CreateSummaryColumn(BEComp comp)
        {
            var cellWidth = new CellWidth(comp);
            return new TableColumn
            (
                CreateHeaderColumn(ColumnName.Summary, cellWidth.GetSummaryWidth(), ColumnText.Summary),
                CreateSummaryBodyColumn(cellWidth)
            );
        }

        /// <summary>
        /// The summary text fills rows 0 to textHeight - 1, and the Rem code and number cells share
        /// the last row at y = textHeight. Example: with the Bu row, BodyTextHeight is 6, so
        /// textHeight is 5 and the bottom cells sit on row 5; without it they sit on row 4. Number1
        /// starts after the Rem code's width, and Number2 after both widths.
        /// </summary>
        private TormetoColumn CreateSummaryBodyColumn(CellWidth cellWidth)
        {
            var column = new TormetoColumn(ColumnName.Summary, cellWidth.GetSummaryWidth());
            var textHeight = (int)MainTable.BodyTextHeight - 1;

            var remCodeCell = CreateRemCodeBodyCell(0, textHeight, cellWidth);
            column.Cells.Add(remCodeCell);

            column.Cells.Add(CreateSummaryBodyCell(0, 0, textHeight, cellWidth));

            var number1Cell = CreateNumber1BodyCell(remCodeCell.TextWidth, textHeight);
            column.Cells.Add(number1Cell);
            column.Cells.Add(CreateNumber2BodyCell(remCodeCell.TextWidth + number1Cell.TextWidth, textHeight));

            return column;
        }

        /// <summary>
        /// Holds up to 256 characters wrapping over several rows, with its reference button inside
        /// the cell. CR and LF are refused, so the summary stays a single line of text however it
        /// wraps.
        /// </summary>
        private TormetoCell CreateSummaryBodyCell(float x, float y, int textHeight, CellWidth cellWidth)
        {
            var cell = new TormetoCell(CellName.SummaryColumn.Summary, CellType.Text, x, y)
            {
                HasRefButton = true,
                InsideRefButton = true,
                HideSelection = false,
                LimitLength = 256,
                EditMode = true,
                CanResize = true,
                TextHeight = textHeight,
                TextWidth = cellWidth.GetSummaryWidth(),
                MultilineText = true,
                TextWrap = true,
                TextWrapLength = 0,
                ImeMode = ImeMode.Hiragana,
                InputTextBounds = new RectangleF(0, 0, 0, 0),
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.OnlyOverflowing,
                DenyChars = new[] { '\r', '\n' },
            };
            cell.CellStyle.LineAlignment = StringAlignment.Near;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Left;
            cell.CellStyle.Anchor = (CellAnchorStyles.Top | CellAnchorStyles.Left);
            return cell;
        }

        /// <summary>
        /// Four-character Rem code entry, right aligned; ValidatingCell clears it after every
        /// entry.
        /// </summary>
        private TormetoCell CreateRemCodeBodyCell(float x, float y, CellWidth cellWidth)
        {
            var cell = new TormetoCell(
                CellName.SummaryColumn.Code,
                CellType.Text,
                x,
                y)
            {
                HasRefButton = true,
                LimitLength = 4,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.RemCodeWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfSpace,
                DenyChars = new[] { ' ' }
            };
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom;
            return cell;
        }

        /// <summary>
        /// Both number cells are built by JournalCommonTools at the position given.
        /// </summary>
        private TormetoCell CreateNumber1BodyCell(float x, float y)
        {
            return JournalCommonTools.CreateBodyCell_Number1(CellName.SummaryColumn.Number1, x, y);
        }

        private TormetoCell CreateNumber2BodyCell(float x, float y)
        {
            return JournalCommonTools.CreateBodyCell_Number2(CellName.SummaryColumn.Number2, x, y);
        }

        #endregion

        #endregion

        #endregion

        #region デザイナー

        /// <summary>
        /// Controls created by InitializeComponent; components is created in the constructor
        /// instead.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledComboBox FeeTypeComboBox;
        private TormetoButton FeeEditButton;
        private TormetoTable MainTable;
        private TormetoButton ButtonOK;
        private TormetoButton ButtonCancel;
        private TormetoPanel MainPanel;
        private TormetoLabeledMoneyBox FixedFeeMoneyBox;
        private TormetoLabel LabelFeeElement;
        private TormetoFlowLayoutPanel FlowLayoutPanelTable;

        /// <summary>
        /// Lays out the combo box, edit button and money box in a top flow panel, then the label,
        /// the table in its own flow panel, and the OK and Cancel buttons. It wires the combo, edit
        /// button and table events to this form's handlers. It gives OK and Cancel the DialogResult
        /// values OnClosing checks and makes them the accept and cancel buttons. The money box
        /// accepts at most 99999.
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TormetoFlowLayoutPanel();
            this.FeeTypeComboBox = new TormetoLabeledComboBox();
            this.FeeEditButton = new TormetoButton();
            this.FixedFeeMoneyBox = new TormetoLabeledMoneyBox();
            this.MainTable = new TormetoTable();
            this.ButtonOK = new TormetoButton();
            this.ButtonCancel = new TormetoButton();
            this.MainPanel = new TormetoPanel();
            this.FlowLayoutPanelTable = new TormetoFlowLayoutPanel();
            this.LabelFeeElement = new TormetoLabel();
            this.FlowLayoutPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.FlowLayoutPanelTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.FeeTypeComboBox);
            this.FlowLayoutPanel.Controls.Add(this.FeeEditButton);
            this.FlowLayoutPanel.Controls.Add(this.FixedFeeMoneyBox);
            this.FlowLayoutPanel.Location = new Point(12, 12);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new Size(347, 39);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // FeeTypeComboBox
            // 
            this.FeeTypeComboBox.ClientProcess = null;
            this.FeeTypeComboBox.DropDownWidth = 180;
            this.FeeTypeComboBox.LabelText = "手数料区分(&T)";
            this.FeeTypeComboBox.Location = new Point(0, 0);
            this.FeeTypeComboBox.MaxLabelLength = 16;
            this.FeeTypeComboBox.MaxTextLength = 30;
            this.FeeTypeComboBox.Name = "FeeTypeComboBox";
            this.FeeTypeComboBox.SelectedIndex = -1;
            this.FeeTypeComboBox.SelectedItem = null;
            this.FeeTypeComboBox.SelectedText = "";
            this.FeeTypeComboBox.SelectedValue = null;
            this.FeeTypeComboBox.Size = new Size(276, 20);
            this.FeeTypeComboBox.TabIndex = 0;
            this.FeeTypeComboBox.SelectedIndexChanged += new EventHandler(this.FeeTypeComboBox_SelectedIndexChanged);
            // 
            // FeeEditButton
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.FeeEditButton, true);
            this.FeeEditButton.Location = new Point(275, 0);
            this.FeeEditButton.Name = "FeeEditButton";
            this.FeeEditButton.ShrinkCommonHeight = true;
            this.FeeEditButton.Size = new Size(72, 20);
            this.FeeEditButton.TabIndex = 1;
            this.FeeEditButton.Text = "編集...";
            this.FeeEditButton.UseVisualStyleBackColor = true;
            this.FeeEditButton.Click += new EventHandler(this.FeeEditButton_Click);
            // 
            // FixedFeeMoneyBox
            // 
            this.FixedFeeMoneyBox.ClientProcess = null;
            this.FixedFeeMoneyBox.Digit = 5;
            this.FlowLayoutPanel.SetFlowBreak(this.FixedFeeMoneyBox, true);
            this.FixedFeeMoneyBox.LabelText = "定額料金(&Q)";
            this.FixedFeeMoneyBox.Location = new Point(0, 19);
            this.FixedFeeMoneyBox.MaxLabelLength = 16;
            this.FixedFeeMoneyBox.MaxLength = 6;
            this.FixedFeeMoneyBox.MaxLimit = 99999m;
            this.FixedFeeMoneyBox.MaxTextLength = 30;
            this.FixedFeeMoneyBox.Name = "FixedFeeMoneyBox";
            this.FixedFeeMoneyBox.SelectionStart = 1;
            this.FixedFeeMoneyBox.Size = new Size(276, 20);
            this.FixedFeeMoneyBox.TabIndex = 2;
            // 
            // MainTable
            // 
            this.MainTable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MainTable.BodyRowCount = 1;
            this.MainTable.ContextMenu = null;
            this.MainTable.HeadContextMenu = null;
            this.MainTable.ImeMode = ImeMode.Disable;
            this.MainTable.Location = new Point(0, 0);
            this.MainTable.Margin = new Padding(0);
            this.MainTable.Name = "MainTable";
            this.MainTable.SelectedMultiArea = new Rectangle[0];
            this.MainTable.Size = new Size(475, 202);
            this.MainTable.TabIndex = 0;
            this.MainTable.ClickRefButton += new CellEventHandler(this.MainTable_ClickRefButton);
            this.MainTable.ValidatingCell += new CancelCellEventHandler(this.MainTable_ValidatingCell);
            this.MainTable.SizeChanged += new EventHandler(this.MainTable_SizeChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new Point(331, 297);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(72, 22);
            this.ButtonOK.TabIndex = 3;
            this.ButtonOK.Text = "確定(F5)";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(415, 297);
            this.ButtonCancel.Margin = new Padding(12, 0, 0, 0);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(72, 22);
            this.ButtonCancel.TabIndex = 4;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.FlowLayoutPanelTable);
            this.MainPanel.Controls.Add(this.LabelFeeElement);
            this.MainPanel.Controls.Add(this.FlowLayoutPanel);
            this.MainPanel.Controls.Add(this.ButtonCancel);
            this.MainPanel.Controls.Add(this.ButtonOK);
            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.Location = new Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new Size(499, 331);
            this.MainPanel.TabIndex = 6;
            // 
            // FlowLayoutPanelTable
            // 
            this.FlowLayoutPanelTable.AutoSize = true;
            this.FlowLayoutPanelTable.Controls.Add(this.MainTable);
            this.FlowLayoutPanelTable.Location = new Point(12, 83);
            this.FlowLayoutPanelTable.Margin = new Padding(0, 0, 0, 12);
            this.FlowLayoutPanelTable.Name = "FlowLayoutPanelTable";
            this.FlowLayoutPanelTable.Size = new Size(475, 202);
            this.FlowLayoutPanelTable.TabIndex = 2;
            // 
            // LabelFeeElement
            // 
            this.LabelFeeElement.Location = new Point(12, 63);
            this.LabelFeeElement.Margin = new Padding(0, 12, 0, 0);
            this.LabelFeeElement.Name = "LabelFeeElement";
            this.LabelFeeElement.Size = new Size(120, 20);
            this.LabelFeeElement.TabIndex = 1;
            this.LabelFeeElement.Text = "仕訳入力(&I):";
            // 
            // FeeJournalInputDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(499, 331);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FeeJournalInputDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "手数料仕訳の設定";
            this.FlowLayoutPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.FlowLayoutPanelTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Adapts one report row for printed table output, where a row is either two or three lines high. A
 * row is three lines only when project display is on and the second key is not the project item.
 * The note lines are built on first read from the project, bill, electronic-record, fee-account
 * and note fields, then padded to three entries. Taller rows get three-line format names. Per-kind
 * total rows cycle through top, middle and bottom formats using an index the caller must set
 * before reading RowType.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using TORMETO.BaseFramework;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// SyubetsuTotalIndex must be assigned by the caller for per-kind total rows; otherwise it
    /// stays 0 and every such row gets the format for index 0.
    /// </summary>
    class OutputTableEntity : OutputEntity
    {
        #region constants
        /// <summary>
        /// 帳票XMLレイアウト定義体で設定した行の種類
        /// </summary>
        public static class TableRowTypeNames
        {

            /// <summary>
            /// 行の種類が「RowKey2_3Line」を表します。
            /// </summary>
            public const string RowKey2_3Line = "RowKey2_3Line";

            /// <summary>
            /// 行の種類が「RowKey2Total_3Line」を表します。
            /// </summary>
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";

            /// <summary>
            /// 行の種類が「RowKey1Total_3Line」を表します。
            /// </summary>
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";

            /// <summary>
            /// 行の種類が「RowKikanTotal_3Line」を表します。
            /// </summary>
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";

            /// <summary>
            /// 行の種類が「RowSyubetsugotoGokeiBodyTop」を表します。
            /// </summary>
            public const string RowSyubetsugotoGokeiBodyTop = "RowSyubetsugotoGokeiBodyTop";

            /// <summary>
            /// 行の種類が「RowSyubetsugotoGokeiBodyMiddle」を表します。
            /// </summary>
            public const string RowSyubetsugotoGokeiBodyMiddle = "RowSyubetsugotoGokeiBodyMiddle";

            /// <summary>
            /// 行の種類が「RowSyubetsugotoGokeiBodyBottom」を表します。
            /// </summary>
            public const string RowSyubetsugotoGokeiBodyBottom = "RowSyubetsugotoGokeiBodyBottom";
        }
        #endregion

        #region privates
        /// <summary>
        /// Outputted text.
        /// </summary>
        private List<string> m_Tekiyos;
        #endregion

        #region publics

        #region properties

        /// <summary>
        /// 摘要
        /// </summary>
        protected override ReadOnlyCollection<string> Tekiyos
        {
            get
            {
                // The list is built once per instance and cached, so later changes to the
                // underlying fields are not reflected; each read returns a read-only view of the
                // same list.
                if (this.m_Tekiyos != null)
                {
                    return this.m_Tekiyos.AsReadOnly();
                }
                this.m_Tekiyos = new List<string>();
                // With project display on, the first entry is reserved for the project. It holds
                // the edited code and name, with the name cut to 16 units by
                // StringTool.GetSubString, or an empty placeholder so later entries keep their
                // positions.
                if (this.Condition.IsProject)
                {
                    if (this.DisplayProject)
                    {
                        this.m_Tekiyos.Add(KomokuEdit.EditCode(KomokuID.現場, this.Condition.SysInfo, this.ProCode, StringTool.GetSubString(this.ProMei, 0, 16)));
                    }
                    else
                    {
                        this.m_Tekiyos.Add(string.Empty);
                    }
                }
                // With amount display on, the bill or record number is joined by a space with the
                // fee-account number, and trailing spaces are trimmed so an empty account part
                // leaves no dangling space. Bill takes precedence over record, and record over the
                // fee account alone.
                if (this.Condition.KingakuDisplayType == PaymentsDisplayType.する)
                {
                    if (this.DisplayTegata)
                    {
                        this.m_Tekiyos.Add((KomokuEdit.EditTegataNumber(this.Condition.SysInfo, this.TegataKijitsu, this.TegataNo) + " " + KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo)).TrimEnd());
                    }
                    else if (this.DisplayDensai)
                    {
                        this.m_Tekiyos.Add((KomokuEdit.EditKirokuNumber(this.Condition.SysInfo, this.ShiharaiKijitsu, this.KirokuNo) + " " + KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo)).TrimEnd());
                    }
                    else if (this.DisplayTesuryoKoza)
                    {
                        this.m_Tekiyos.Add(KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo));
                    }
                }
                else if (this.DisplayTegata)
                {
                    // Without amount display, at most one of bill number, record number or fee
                    // account is added, in that precedence, with no account number appended.
                    this.m_Tekiyos.Add(KomokuEdit.EditTegataNumber(this.Condition.SysInfo, this.TegataKijitsu, this.TegataNo));
                }
                else if (this.DisplayDensai)
                {
                    this.m_Tekiyos.Add(KomokuEdit.EditKirokuNumber(this.Condition.SysInfo, this.ShiharaiKijitsu, this.KirokuNo));
                }
                else if (this.DisplayTesuryoKoza)
                {
                    this.m_Tekiyos.Add(KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo));
                }
                // The note text, when shown, always comes after the project and number entries.
                if (this.DisplayTekiyo)
                {
                    this.m_Tekiyos.Add(this.Tekiyo);
                }
                // Each of the three sections adds at most one entry, so padding only fills gaps
                // and the list ends with exactly three entries. For example, project on with only
                // a note gives project, note, empty.
                while (this.m_Tekiyos.Count < 3)
                {
                    this.m_Tekiyos.Add(string.Empty);
                }
                return this.m_Tekiyos.AsReadOnly();
            }
        }

        /// <summary>
        /// 一行の高さを取得します。
        /// </summary>
        public static OutputEntity.RowHeightType GetRowHeightType(BEH6300Condition condition)
        {
            // For example, IsProject true with Key2 set to the project item still gives two lines;
            // IsProject false always gives two lines.
            if (!condition.IsProject || condition.Key2 == KomokuID.現場)
            {
                return OutputEntity.RowHeightType.TwoLine;
            }
            return OutputEntity.RowHeightType.ThreeLine;
        }

        /// <summary>
        /// 一行の高さ
        /// </summary>
        protected override RowHeightType RowHeight
        {
            // Recomputed from the condition on every read rather than stored.
            get { return GetRowHeightType(this.Condition); }
        }

        /// <summary>
        /// Two-line rows outside the per-kind total set keep the base format; every other row goes
        /// through the table-specific mapping below.
        /// </summary>
        public override string RowType
        {
            get
            {
                if (this.RowHeight == OutputEntity.RowHeightType.TwoLine && !OutputEntity.SyubetsuTotals.Contains(this.DataKubun))
                {
                    return base.RowType;
                }
                // Each total level maps to one three-line format regardless of its kind variant,
                // and the second-key heading row gets its own three-line name.
                switch (this.DataKubun)
                {
                    case BEH6300.DataKubunType.キー2計:
                        return OutputTableEntity.TableRowTypeNames.RowKey2_3Line;
                    case BEH6300.DataKubunType.明細2計:
                    case BEH6300.DataKubunType.明細2計_種別売掛計:
                    case BEH6300.DataKubunType.明細2計_種別仮受計:
                    case BEH6300.DataKubunType.明細2計_種別前受計:
                        return OutputTableEntity.TableRowTypeNames.RowKey2Total_3Line;
                    case BEH6300.DataKubunType.明細1計:
                    case BEH6300.DataKubunType.明細1計_種別売掛計:
                    case BEH6300.DataKubunType.明細1計_種別仮受計:
                    case BEH6300.DataKubunType.明細1計_種別前受計:
                        return OutputTableEntity.TableRowTypeNames.RowKey1Total_3Line;
                    case BEH6300.DataKubunType.明細期間計:
                    case BEH6300.DataKubunType.明細期間計_種別売掛計:
                    case BEH6300.DataKubunType.明細期間計_種別仮受計:
                    case BEH6300.DataKubunType.明細期間計_種別前受計:
                        return OutputTableEntity.TableRowTypeNames.RowKikanTotal_3Line;
                    case BEH6300.DataKubunType.明細計_種別会社計:
                    case BEH6300.DataKubunType.明細計_種別売掛計:
                    case BEH6300.DataKubunType.明細計_種別仮受計:
                    case BEH6300.DataKubunType.明細計_種別前受計:
                        // Per-kind company-level rows alternate formats by SyubetsuTotalIndex.
                        // With three lines, index 0 is middle, 1 is bottom, 2 is top and 3 is
                        // middle again. With two lines, even indexes are bottom and odd ones top.
                        // In C# a negative index gives a negative remainder, so it falls through
                        // to the top format.
                        if (this.RowHeight == OutputEntity.RowHeightType.ThreeLine)
                        {
                            if (this.SyubetsuTotalIndex % 3 == 0)
                            {
                                return OutputTableEntity.TableRowTypeNames.RowSyubetsugotoGokeiBodyMiddle;
                            }
                            if (this.SyubetsuTotalIndex % 3 == 1)
                            {
                                return OutputTableEntity.TableRowTypeNames.RowSyubetsugotoGokeiBodyBottom;
                            }
                            return OutputTableEntity.TableRowTypeNames.RowSyubetsugotoGokeiBodyTop;
                        }
                        else
                        {
                            if (this.SyubetsuTotalIndex % 2 == 0)
                            {
                                return OutputTableEntity.TableRowTypeNames.RowSyubetsugotoGokeiBodyBottom;
                            }
                            return OutputTableEntity.TableRowTypeNames.RowSyubetsugotoGokeiBodyTop;
                        }
                }
                // Classifications that match no case, such as detail rows, use the base format.
                return base.RowType;
            }
            // Writes only the base value; for the cases handled above, the getter returns its own
            // name instead.
            set
            {
                base.RowType = value;
            }
        }

        /// <summary>
        /// Position of this row within its per-kind total block; RowType reads it only for the
        /// company-level per-kind cases.
        /// </summary>
        public int SyubetsuTotalIndex { get; set; }

        #endregion

        #region constructors
        /// <summary>
        /// OutputTableEntityクラスの新しいインスタンスを初期化します。
        /// </summary>
        public OutputTableEntity(BEH6300 target, BEH6300Condition condition)
            : base(target, condition)
        {
        }
        #endregion

        #endregion
    }
}

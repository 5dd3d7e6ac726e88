/*
 * Wraps one BES6300 report row together with the print condition and exposes the formatted values
 * the report layout binds to. DataKubun says what kind of row it is: RowType maps it to a layout
 * row name, and the four caption properties label the key-2, key-1, period and payment-kind total
 * rows. IsFirstRow blanks values such as the dates, slip number, account and payee on continuation
 * rows, so they print only once. Tekiyos builds the three remark lines on first use and keeps
 * them. The static total groups tell SameTotalType which row kinds belong together.
 */
#region using

using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
#endregion

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    internal class OutputEntity : BES6300, IPelrinixBookMarkOutputEntity
    {
        #region メンバ変数

        /// <summary>
        /// 但書一覧格納領域
        /// </summary>
        private List<string> m_Tekiyos = null;
        #endregion

        #region Key2Totals

        /// <summary>
        /// Key2Totalsを取得します。
        /// </summary>
        public static IEnumerable<DataKubunType> Key2Totals
        {
            // These are the four row kinds of a key-2 subtotal block. Each enumeration runs the
            // iterator again.
            get
            {
                yield return DataKubunType.Key2Total;
                yield return DataKubunType.Key2Kaikake;
                yield return DataKubunType.Key2Miharai;
                yield return DataKubunType.Key2Maebarai;
            }
        }
        #endregion

        #region Key1Totals

        /// <summary>
        /// Key1Totalsを取得します。
        /// </summary>
        public static IEnumerable<DataKubunType> Key1Totals
        {
            // These are the four row kinds of a key-1 subtotal block, used the same way as
            // Key2Totals.
            get
            {
                yield return DataKubunType.Key1Total;
                yield return DataKubunType.Key1Kaikake;
                yield return DataKubunType.Key1Miharai;
                yield return DataKubunType.Key1Maebarai;
            }
        }
        #endregion

        #region KikanTotals

        /// <summary>
        /// KikanTotalsを取得します。
        /// </summary>
        public static IEnumerable<DataKubunType> KikanTotals
        {
            // These are the four row kinds of the grand total over the whole period.
            get
            {
                yield return DataKubunType.TotalGokei;
                yield return DataKubunType.TotalKaikake;
                yield return DataKubunType.TotalMiharai;
                yield return DataKubunType.TotalMaebarai;
            }
        }
        #endregion

        #region SyubetsuTotals

        /// <summary>
        /// SyubetsuTotalsを取得します。
        /// </summary>
        public static IEnumerable<DataKubunType> SyubetsuTotals
        {
            // These kinds match the ones SyubetsuTotalCaption handles on a first row and the ones
            // RowType maps to the per-kind total body row.
            get
            {
                yield return DataKubunType.Genkin;
                yield return DataKubunType.Sosai;
                yield return DataKubunType.Hikaniryo;
                yield return DataKubunType.Nebiki;
            }
        }
        #endregion
        #region Key2Title

        /// <summary>
        /// Key2Titleを取得します。
        /// </summary>
        public string Key2Title
        {
            get
            {
                // Without a key 2 the title is empty. Otherwise the code and name follow a "■"
                // marker, and a department group uses the BumonKeta-based group formatter.
                switch (this.Condition.Key2)
                {
                    case KomokuID.None:
                        return string.Empty;
                    case KomokuID.BumonGroup:
                        return "■" + KomokuEdit.EditFormBumonGroupCode(this.Condition.SysInfo.BumonKeta, this.Key2Code, this.Key2Mei1);
                    default:
                        return "■" + KomokuEdit.EditCode(this.Condition.Key2, this.Condition.SysInfo, this.Key2Code, this.Key2Mei1);
                }
            }
        }
        #endregion

        #region Shiharaibi

        /// <summary>
        /// Shiharaibiを取得します。
        /// </summary>
        public IntDate Shiharaibi
        {
            get
            {
                // This property hides the inherited one rather than overriding it. Code that reads
                // it through a BES6300 reference still gets the stored date on every row.
                return (this.IsFirstRow) ? base.Shiharaibi : IntDate.Empty;
            }
        }
        #endregion

        #region TaishoSeisanbi

        /// <summary>
        /// TaishoSeisanbiを取得します。
        /// </summary>
        public IntDate TaishoSeisanbi
        {
            get
            {
                return (this.IsFirstRow) ? base.TaishoSeisanbi : IntDate.Empty;
            }
        }
        #endregion

        #region DenpyoNo

        /// <summary>
        /// DenpyoNoを取得します。
        /// </summary>
        public int DenpyoNo
        {
            get
            {
                // On continuation rows this returns int.MinValue in place of the slip number.
                return (this.IsFirstRow) ? base.DenpyoNo : int.MinValue;
            }
        }
        #endregion
       
        #region ShiharaiSyubetsu

        /// <summary>
        /// ShiharaiSyubetsuを取得します。
        /// </summary>
        public string ShiharaiSyubetsu
        {
            get
            {
                // Display names come from SysInfo. A kind with no case here, such as
                // ShubetsuTotal, gives an empty string.
                switch (this.Syubetsu)
                {
                        
                    case SyubetsuType.Genkin :
                        return this.Condition.SysInfo.ShiharaiSyubetsuGenkinMei;
                    case SyubetsuType.Kogitte :
                        return this.Condition.SysInfo.ShiharaiSyubetsuKogiteMei;
                    case SyubetsuType.Furikomi :
                        return this.Condition.SysInfo.ShiharaiSyubetsuFurikomiMei;
                    case SyubetsuType.Tegata:
                        return this.Condition.SysInfo.ShiharaiSyubetsuTegataMei;
                    case SyubetsuType.Sosai :
                        return this.Condition.SysInfo.ShiharaiSyubetsuSosaiMei;
                    case SyubetsuType.Nebiki :
                        return this.Condition.SysInfo.ShiharaiSyubetsuNebikiMei;
                    case SyubetsuType.Sonota:
                        return this.Condition.SysInfo.ShiharaiSyubetsuSonotaMei;
                    case SyubetsuType.Densai :
                        return this.Condition.SysInfo.ShiharaiSyubetsuDensaiMei;
                    default:
                        return string.Empty;

                }
            }
        }
        #endregion

        #region KamokuName

        /// <summary>
        /// KamokuNameを取得します。
        /// </summary>
        public string KamokuName
        {
            get 
            {
                // The first-row check comes before the switch, so an unsupported account type
                // throws only on a first row.
                if (!this.IsFirstRow)
                {
                    return string.Empty;
                }

                //科目場合分け表示 2015.04.27
                switch (this.Kamoku)
                {
                    case NSKamokuType.Kaikake :
                        return "買掛";
                    case NSKamokuType.Miharai :
                        return "未払";
                    case NSKamokuType.Maebarai :
                        return "前払";
                    default:
                        throw new Exception("未対応のNSKamokuTypeが指定されました。");
                }
            }
        }
        #endregion

        #region Key3CodeMei1

        /// <summary>
        /// Key3CodeMei1を取得します。
        /// </summary>
        public string Key3CodeMei1
        {
            get 
            {
                // For example, with TorihikisakiDisplayDigits 20 and ShireKeta 6, name 1 is cut to
                // 20 and the formatted code and name are padded to 20 + 6 + 2 = 28.
                if (!this.IsFirstRow)
                {
                    return string.Empty;
                }
                //支払先の取引先名1を、指定桁数で切っている
                return
                    (
                        KomokuEdit.EditCode(
                                             KomokuID.Shiharaisaki,
                                             this.Condition.SysInfo,
                                             this.ShiharaisakiCode,
                                             StringTool.GetStartSubString(this.ShiharaisakiMei1, this.Condition.TorihikisakiDisplayDigits))
                                             .TrimEnd())
                    .PadRightSpace(this.Condition.TorihikisakiDisplayDigits + this.Condition.SysInfo.ShireKeta + 2);
            }
        }
        #endregion

        #region Key3Mei2

        /// <summary>
        /// Key3Mei2を取得します。
        /// </summary>
        public string Key3Mei2
        {
            get
            {
                if (!this.IsFirstRow)
                {
                    return string.Empty;
                }
                // Name 2 is indented under the name part of Key3CodeMei1 and padded to the same
                // width. With digits 20 and ShireKeta 6 that is 12 spaces plus up to 16 of name 2,
                // padded to 28.
                return (new string(' ', this.Condition.SysInfo.ShireKeta + 2 + 4 /*4:コードの長さ分*/)
                        + StringTool.GetStartSubString(this.ShiharaisakiMei2, this.Condition.TorihikisakiDisplayDigits - 4))
                            .PadRightSpace(this.Condition.TorihikisakiDisplayDigits + this.Condition.SysInfo.ShireKeta + 2);
            }
        }
        #endregion

        #region DisplayTegata

        /// <summary>
        /// DisplayTegataを取得します。
        /// </summary>
        protected bool DisplayTegata
        {
            get
            {
                // Both parts must hold: there is a bill amount or the row is a bill payment, and a
                // due date or a bill number exists to print.
                return ((this.Tegata != 0 || this.Syubetsu == SyubetsuType.Tegata) &&
                        (this.TegataKijitsu != IntDate.Empty || !string.IsNullOrEmpty(this.TegataNo)));
            }
        }
        #endregion

        #region DisplayDensai

        /// <summary>
        /// DisplayDensaiを取得します。
        /// </summary>
        protected bool DisplayDensai
        {
            get
            {
                // Works the same way as DisplayTegata, but for electronic records, using the
                // payment due date and the record number.
                return ((this.Densai != 0 || this.Syubetsu == SyubetsuType.Densai) &&
                        (this.ShiharaiKijitsu != IntDate.Empty || !string.IsNullOrEmpty(this.KirokuNo)));
            }
        }
        #endregion

        #region DisplayTekiyo

        /// <summary>
        /// DisplayTekiyoを取得します。
        /// </summary>
        protected bool DisplayTekiyo
        {
            get
            {
                return( IsFirstRow && !string.IsNullOrEmpty(this.Tekiyo));
            }
        }
        #endregion

        #region DisplayProject

        /// <summary>
        /// DisplayProjectを取得します。
        /// </summary>
        protected bool DisplayProject
        {
            get
            {
                // The project line needs a first row, the project option on, a project code, and
                // key 2 set to something other than Project.
                return (this.IsFirstRow && this.Condition.IsProject && this.Condition.Key2 != KomokuID.Project && !string.IsNullOrEmpty(this.ProCode));
            }
        }
        #endregion

        #region Tekiyos

        /// <summary>
        /// Tekiyosを取得します。
        /// </summary>
        protected virtual ReadOnlyCollection<string> Tekiyos
        {
            get
            {
                // The cached path returns a new read-only wrapper over the same list.
                if (m_Tekiyos != null)
                {
                    return m_Tekiyos.AsReadOnly();
                }

                // The order is fixed: the bill or electronic-record line first (the bill wins if
                // both apply), then the remark, then the project. Each source adds at most one
                // line, so after padding the list always holds exactly three entries and Tekiyo1
                // to Tekiyo3 can index it safely.
                m_Tekiyos = new List<string>();
                if (this.DisplayTegata)
                {
                    m_Tekiyos.Add(KomokuEdit.EditTegataNumber(this.Condition.SysInfo, this.TegataKijitsu, this.TegataNo));
                }
                else if (this.DisplayDensai)
                {
                    m_Tekiyos.Add(KomokuEdit.EditKirokuNumber(this.Condition.SysInfo, this.ShiharaiKijitsu, this.KirokuNo));
                }

                if (this.DisplayTekiyo)
                {
                    m_Tekiyos.Add(this.Tekiyo);
                }


                if (this.DisplayProject)
                {
                    // The project name is cut to its first 12 characters before it is formatted
                    // with the code.
                    m_Tekiyos.Add(KomokuEdit.EditCode(KomokuID.Project, this.Condition.SysInfo, this.ProCode, StringTool.GetSubString(this.ProMei, 0, 12)));
                }

                while (m_Tekiyos.Count < 3)
                {
                    m_Tekiyos.Add(string.Empty);
                }

                return m_Tekiyos.AsReadOnly();
            }
        }
        #endregion

        public string Tekiyo1
        {
            get
            {
                return this.Tekiyos[0];
            }
        }
        public string Tekiyo2
        {
            get
            {
                return this.Tekiyos[1];
            }
        }
        public string Tekiyo3
        {
            get
            {
                return this.Tekiyos[2];
            }
        }
        #region CreateTotalName

        /// <summary>
        /// 合計名を作成します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>【 キー名 合計】</returns>
        protected string CreateTotalName(KomokuID key)
        {
            // A key whose label is L gives "【L計】".
            return "【" + KomokuEdit.EditBunruiId(key, this.Condition.SysInfo, true) + "計】";
        }
        #endregion

        #region Key2TotalCaption

        /// <summary>
        /// Key2TotalCaptionを取得します。
        /// </summary>
        public string Key2TotalCaption
        {
            get
            {
                // On continuation rows the label is replaced by spaces of the same display width,
                // so the account suffix lines up under the first row's. The Key2Total row prints
                // only "合計", and any kind outside the key-2 group gives an empty caption.
                string name = this.IsFirstRow ? CreateTotalName(this.Condition.Key2) : StringTool.PadLeftSpace(string.Empty, StringTool.GetStringWidth(CreateTotalName(this.Condition.Key2)));

                switch (this.DataKubun)
                {
                    case DataKubunType.Key2Total :
                        return "合計";
                    case DataKubunType.Key2Kaikake :
                        return name + "買掛";
                    case DataKubunType.Key2Miharai :
                        return name + "未払";
                    case DataKubunType.Key2Maebarai :
                        return name + "前払";

                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region Key1TotalCaption

        /// <summary>
        /// Key1TotalCaptionを取得します。
        /// </summary>
        public string Key1TotalCaption
        {
            get
            {
                // Works like Key2TotalCaption, but labels the key-1 subtotal block with Key1's
                // name.
                string name = this.IsFirstRow ? CreateTotalName(this.Condition.Key1) : StringTool.PadLeftSpace(string.Empty, StringTool.GetStringWidth(CreateTotalName(this.Condition.Key1)));

                switch (this.DataKubun)
                {
                    case DataKubunType.Key1Total:
                        return "合計";
                    case DataKubunType.Key1Kaikake :
                        return name + "買掛";
                    case DataKubunType.Key1Miharai :
                        return name + "未払";
                    case DataKubunType.Key1Maebarai :
                        return name + "前払";
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region KikanTotalCaption

        /// <summary>
        /// KikanTotalCaptionを取得します。
        /// </summary>
        public string KikanTotalCaption
        {
            get
            {

                string name = this.IsFirstRow ? "【期 間  合 計】" : StringTool.PadLeftSpace(string.Empty, StringTool.GetStringWidth("【期 間  合 計】"));

                switch (this.DataKubun)
                {
                    case DataKubunType.TotalGokei :
                        return "合計";
                    case DataKubunType.TotalKaikake :
                        return name + "買掛";
                    case DataKubunType.TotalMiharai:
                        return name + "未払";
                    case DataKubunType.TotalMaebarai :
                        return name + "前払";
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region SyubetsuTotalCaption

        /// <summary>
        /// SyubetsuTotalCaptionを取得します。
        /// </summary>
        public virtual string SyubetsuTotalCaption
        {
            get
            {
                // Payment-kind names are padded to 6 so the columns after them align.
                string str = string.Empty;
                int startKetaSyu = 6;

                //科目場合分け表示 2015.04.27
                if (IsFirstRow)
                {
                    // A prefix is added only on a first row: "合計    " for Genkin, or the account
                    // name and four spaces for Sosai, Hikaniryo and Nebiki. On a first row any
                    // other kind returns an empty caption. Continuation rows get no prefix and go
                    // straight to the kind name.
                    switch (this.DataKubun)
                    {
                        //科目毎ではない場合は、種別の前にスペースを入れる
                        case DataKubunType.Genkin:
                            str = str + "合計    ";

                            break;

                        //科目毎の場合は、種別の前に科目名、スペース
                        case DataKubunType.Sosai:
                        case DataKubunType.Hikaniryo:
                        case DataKubunType.Nebiki:
                            str = str + this.KamokuName + "    ";
                            break;
                        default:
                            return string.Empty;
                    }
                }

                //種別名（科目毎か否か、最初の行かそうでないかで開始位置がかわる）
                switch (this.Syubetsu)
                {
                    // For example, a first Sosai row with account Kaikake and kind Furikomi gives
                    // "買掛    " followed by the transfer name padded to 6.
                    case SyubetsuType.Genkin :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuGenkinMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.Kogitte :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuKogiteMei.PadRightSpace(startKetaSyu);
                     case SyubetsuType.Furikomi :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuFurikomiMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.Tegata :
                        return  str + this.Condition.SysInfo.ShiharaiSyubetsuTegataMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.Sosai :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuSosaiMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.Nebiki :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuNebikiMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.Sonota :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuSonotaMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.Densai :
                        return str + this.Condition.SysInfo.ShiharaiSyubetsuDensaiMei.PadRightSpace(startKetaSyu);
                    case SyubetsuType.ShubetsuTotal :
                        return str + "合  計";
                    default :
                        return "";
                }
            }
        }
        #endregion

        #region RowHeight

        /// <summary>
        /// RowHeightを取得します。
        /// </summary>
        protected virtual RowHeightType RowHeight
        {
            get
            {
                // ThreeLine is chosen only when a project line, a bill or electronic-record line
                // and a remark are all shown, which is exactly when Tekiyos holds three non-empty
                // lines.
                if (!this.DisplayProject)
                {
                    return RowHeightType.TwoLine;
                }
                else if ((!this.DisplayTegata && !this.DisplayDensai) || !this.DisplayTekiyo)
                {
                    return RowHeightType.TwoLine;
                }
                else
                {
                    return RowHeightType.ThreeLine;
                }
            }
        }
        /// <summary>
        /// OneLine has the same value as TwoLine, so comparisons cannot tell them apart.
        /// </summary>
        public enum RowHeightType
        {
            TwoLine = 0,
            OneLine = TwoLine,
            ThreeLine = 1
        }
        #endregion
        #region RowType

        /// <summary>
        /// RowTypeを取得します。
        /// </summary>
        public virtual string RowType
        {
            get
            {
                // Each DataKubun maps to a layout row name, and detail rows pick the three-line
                // variant from RowHeight. Any unlisted DataKubun throws, so a new row kind needs a
                // case here.
                switch (this.DataKubun)
                {
                    case DataKubunType.BkBasyo :
                        return RowTypeNames.RowKey2;
                    case DataKubunType.BkSyubetsu :
                        return this.RowHeight == RowHeightType.TwoLine ? RowTypeNames.RowDefault : RowTypeNames.RowDefault_3Line;
                    //種別名称消えた問題 2015.04.27
                    case DataKubunType.Key2Total :
                    case DataKubunType.Key2Kaikake :
                    case DataKubunType.Key2Miharai :
                    case DataKubunType.Key2Maebarai :
                        return RowTypeNames.RowKey2Total;
                    case DataKubunType.Key1Total :
                    case DataKubunType.Key1Kaikake :
                    case DataKubunType.Key1Miharai :
                    case DataKubunType.Key1Maebarai :
                        return RowTypeNames.RowKey1Total;
                    case DataKubunType.TotalGokei :
                    case DataKubunType.TotalKaikake :
                    case DataKubunType.TotalMiharai:
                    case DataKubunType.TotalMaebarai :
                        return RowTypeNames.RowKikanTotal;
                    case DataKubunType.Genkin :
                    case DataKubunType.Sosai :
                    case DataKubunType.Hikaniryo :
                    case DataKubunType.Nebiki :
                        return RowTypeNames.RowSyubetsugotoGokeiBody;
                    default:
                        throw new Exception("未対応のDataKubunTypeが指定されました。");

                }
            }
            set
            {
                // Assignments are discarded, and the row type is always derived from DataKubun.
                return;
            }
        }
        #endregion
        #region BookMarkCode

        /// <summary>
        /// BookMarkCodeを取得します。
        /// </summary>
        public string BookMarkCode
        {
            // Bookmarks are keyed by the key-1 code and first name.
            get { return this.Key1Code; }
        }
        #endregion

        #region BookMarkMei1

        /// <summary>
        /// BookMarkMei1を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            get { return this.Key1Mei1; }
        }
        #endregion

        #region BookMarkMei2

        /// <summary>
        /// BookMarkMei2を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            // Bookmarks have no second name.
            get { return ""; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        public OutputEntity(BES6300 target, BES6300Condition condition)
        {
            // Row values are copied only when a source row is given; Header passes null. Condition
            // is get-only, so it can be set only here.
            if (target != null)  target.CopyTo(this);
            this.Condition = condition;

        }



        #region 【科目場合分け表示プロパティ】
        /// <summary>
        /// Condition
        /// </summary>
        protected BES6300Condition Condition { get; }
        #endregion

        #region 科目場合分け表示メソッド

        /// <summary>
        /// 印刷行の種別を判定する
        /// </summary>
        /// <param name="dataKubunType"></param>
        /// <returns></returns>
        public bool SameTotalType(DataKubunType dataKubunType)
        {
            // This is true only when this row's DataKubun and the argument fall in the same one of
            // the four total groups. For example, Key1Kaikake with Key1Total is true and Key1Total
            // with Key2Total is false. Kinds outside every group, such as BkSyubetsu, always give
            // false, even when both values are equal.
            return new[]{
                    Key2Totals,
                    Key1Totals,
                    KikanTotals,
                    SyubetsuTotals
                }.Any(totals => totals.Contains(this.DataKubun) && totals.Contains(dataKubunType));
        }

        /// <summary>
        /// 符号を表示するかどうかを判定する
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public bool GetUseMinusColor(string itemName)
        {
            // This returns true when the named amount is below zero. The name must match a case
            // exactly, including the spelling "Kogite", and any other name gives false.
            switch (itemName)
            {
                case "Genkin":
                    return Genkin < 0;
                case "Kogite":
                    return Kogite < 0;
                case "Furikomi":
                    return Furikomi < 0;
                case "Tegata":
                    return Tegata < 0;
                case "Sosai":
                    return Sosai < 0;
                case "Nebiki":
                    return Nebiki < 0;
                case "Sonota":
                    return Sonota < 0;
                case "Densai":
                    return Densai < 0;
                case "Sentakugai":
                    return Sentakugai < 0;
                case "Gokei":
                    return Gokei < 0;
                case "Shiharaigaku":
                    return Shiharaigaku < 0;
                default:
                    return false;
            }
        }
        #endregion
        /// <summary>
        /// These strings are the row names that RowType and Header hand to the report layout, so
        /// they must match the layout's row names.
        /// </summary>
        public static class RowTypeNames
        {
            public const string Header = "Header";
            public const string RowKey2 = "RowKey2";
            public const string RowDefault = "RowDefault";
            public const string RowDefault_3Line = "RowDefault_3Line";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowSyubetsugotoGokei = "RowSyubetsuGokei";
            public const string RowSyubetsugotoGokeiHeader = "RowSyubetsugotoGokeiHeader";
            public const string RowSyubetsugotoGokeiBody = "RowSyubetsugotoGokeiBody";
            public const string RowBlank = "RowBlank";
            public const string RowTotalLine = "RowTotalLine";
        }
    }
}

/*
 * Wraps one BEH6300 record of the payment detail report, whether a detail line, a key header or a
 * subtotal, and exposes the formatted values the report layout binds to. The constructor copies
 * the source record into this instance and keeps the condition object; every formatted property
 * combines the copied fields with Condition's keys, display settings and SysInfo names. IsFirstRow
 * decides whether identifying columns print or are blanked, so continuation lines of a group show
 * only amounts. Tekiyos builds the note lines once, caches them in m_Tekiyos and feeds Tekiyo1 to
 * Tekiyo3. RowType chooses the layout from DataKubun and RowHeight, and the four static total
 * groups let SameTotalType compare subtotal kinds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// 入金明細表出力用のエンティティクラスです。。
    /// </summary>
    internal class OutputEntity : BEH6300, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        #region メンバ変数
        /// <summary>
        /// Cache for Tekiyos: null until the first read, then filled once. It is never reset, so
        /// later changes to the record or condition are not reflected in the note lines.
        /// </summary>
        List<string> m_Tekiyos;
        #endregion

        #region 合計区分

        /// <summary>
        /// 2行目のキーにおける合計区分のリストへ返します。
        /// </summary>
        public static IEnumerable<DataKubunType> Key2Totals
        {
            get
            {
                // Each total group holds the overall total plus the three per-account totals
                // (receivable, suspense receipt, advance receipt), and SameTotalType treats
                // membership in one group as "same type". Each read allocates a new array.
                return new[]
                {
                    DataKubunType.Key2Total,
                    DataKubunType.Key2TotalKamokuUriage,
                    DataKubunType.Key2TotalKamokuKariuke,
                    DataKubunType.Key2TotalKamokuMaeuke
                };
            }
        }

        /// <summary>
        /// 1行目のキーにおける合計区分のリストへ返します。
        /// </summary>
        public static IEnumerable<DataKubunType> Key1Totals
        {
            get
            {
                return new[]
                {
                    DataKubunType.Key1Total,
                    DataKubunType.Key1TotalKamokuUriage,
                    DataKubunType.Key1TotalKamokuKariuke,
                    DataKubunType.Key1TotalKamokuMaeuke
                };
            }
        }

        /// <summary>
        /// 期間における合計区分へのリストへ返します。
        /// </summary>
        public static IEnumerable<DataKubunType> KikanTotals
        {
            get
            {
                return new[]
                {
                    DataKubunType.KikanTotal,
                    DataKubunType.KikanTotalKamokuUriage,
                    DataKubunType.KikanTotalKamokuKariuke,
                    DataKubunType.KikanTotalKamokuMaeuke
                };
            }
        }

        /// <summary>
        /// 入金種別における合計区分の一覧へ返します。
        /// </summary>
        public static IEnumerable<DataKubunType> SyubetsuTotals
        {
            get
            {
                return new[]
                {
                    DataKubunType.SyubetsuTotal,
                    DataKubunType.SyubetsuTotalKamokuUriage,
                    DataKubunType.SyubetsuTotalKamokuKariuke,
                    DataKubunType.SyubetsuTotalKamokuMaeuke
                };
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 条件クラスを取得します。
        /// </summary>
        protected BEH6300Condition Condition { get; }

        /// <summary>
        /// 2行目のキータイトルを取得します。
        /// </summary>
        public string Key2Title
        {
            get
            {
                // Works like Header.Key1Title for the second key but drops the classification
                // label and prefixes "■" instead.
                switch (Condition.Key2)
                {
                    case KomokuID.None:
                    case KomokuID.All:
                        return string.Empty;

                    case KomokuID.BumonGroup:
                        return "■" + KomokuEdit.EditFormBumonGroupCode(Condition.SysInfo.BumonKeta, Key2Code, Key2Mei1);

                    default:
                        return "■" + KomokuEdit.EditCode(Condition.Key2, Condition.SysInfo, Key2Code, Key2Mei1);
                }
            }
        }

        /// <summary>
        /// 入金日を取得します。
        /// </summary>
        public IntDate Nyukinbi
        {
            get
            {
                // This hides the inherited date so that only the first row of a slip prints it and
                // continuation rows stay blank.
                if (!IsFirstRow)
                {
                    return IntDate.Empty;
                }

                return base.Nyukinbi;
            }
        }

        /// <summary>
        /// 対象請求日を取得します。
        /// </summary>
        public IntDate TaishoSeikyubi
        {
            get
            {
                if (!IsFirstRow)
                {
                    return IntDate.Empty;
                }

                return base.TaishoSeikyubi;
            }
        }

        /// <summary>
        /// 伝票NOを取得します。
        /// </summary>
        public int DenpyoNo
        {
            get
            {
                if (!IsFirstRow)
                {
                    // int has no empty value, so int.MinValue serves as the blank marker for
                    // continuation rows.
                    return int.MinValue;
                }

                return base.DenpyoNo;
            }
        }


        /// <summary>
        /// 入金種別の項目名を取得します。
        /// </summary>
        public string NyukinSyubetsu
        {
            get
            {
                // Payment type names come from SysInfo, so the printed wording follows the system
                // settings; an unknown type prints nothing.
                switch ((SyubetsuType)Syubetsu)
                {
                    case SyubetsuType.Genkin:
                        return Condition.SysInfo.NyukinSyubetsuGenkinMei;
                    case SyubetsuType.Kogite:
                        return Condition.SysInfo.NyukinSyubetsuKogiteMei;
                    case SyubetsuType.Furikomi:
                        return Condition.SysInfo.NyukinSyubetsuFurikomiMei;
                    case SyubetsuType.Tegata:
                        return Condition.SysInfo.NyukinSyubetsuTegataMei;
                    case SyubetsuType.Sosai:
                        return Condition.SysInfo.NyukinSyubetsuSosaiMei;
                    case SyubetsuType.Nebiki:
                        return Condition.SysInfo.NyukinSyubetsuNebikiMei;
                    case SyubetsuType.Sonota:
                        return Condition.SysInfo.NyukinSyubetsuSonotaMei;
                    case SyubetsuType.Densai:
                        return Condition.SysInfo.NyukinSyubetsuDensaiMei;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 科目名を取得します。
        /// </summary>
        public string KamokuName
        {
            get
            {
                if (!IsFirstRow)
                {
                    return string.Empty;
                }

                // This is reached only on first rows; any account type other than the three listed
                // throws rather than printing a blank.
                switch (Kamoku)
                {
                    case NSKamokuType.UriagekinKanjo:
                        return "売掛";
                    case NSKamokuType.KariukekinKanjo:
                        return "仮受";
                    case NSKamokuType.MaeukekinKanjo:
                        return "前受";
                    default:
                        throw new Exception("未対応のNSKamokuTypeが指定されました。");
                }
            }
        }

        /// <summary>
        /// 3行目のキー(コード+名１)を取得します。
        /// </summary>
        public string Key3CodeMei1
        {
            get
            {
                if (!IsFirstRow)
                {
                    return string.Empty;
                }
                // The name is cut to TorihikisakiDisplayDigits before the code is added, and the
                // result is padded to digits + ShireKeta + 2. For example, with 20 digits and
                // ShireKeta 6 the column is 28 wide.
                return (KomokuEdit.EditCode(KomokuID.TokuisakiCode, Condition.SysInfo, TokuisakiCode, StringTool.GetStartSubString(TokuisakiMei1, Condition.TorihikisakiDisplayDigits))).TrimEnd().PadRightSpace(Condition.TorihikisakiDisplayDigits + Condition.SysInfo.ShireKeta + 2);
            }
        }

        /// <summary>
        /// 3行目のキー(名２)を取得します。
        /// </summary>
        public string Key3Mei2
        {
            get
            {
                if (!IsFirstRow)
                {
                    return string.Empty;
                }

                // Name 2 is indented by ShireKeta + 6 spaces and cut to digits - 4, so it fills
                // the same width as Key3CodeMei1. For example, with 20 and 6 that is 12 spaces
                // plus up to 16 characters, padded to 28.
                return (new string(' ', Condition.SysInfo.ShireKeta + 2 + 4) + StringTool.GetStartSubString(TokuisakiMei2, Condition.TorihikisakiDisplayDigits - 4)).PadRightSpace(Condition.TorihikisakiDisplayDigits + Condition.SysInfo.ShireKeta + 2);
            }
        }

        /// <summary>
        /// 入金種別が振込 又 または 振込手数料、相殺コード が存在する場合は、入金種別が振込か判断する
        /// "フリコミテスウリョーコウザ"
        /// "フリコミ"
        /// </summary>
        protected bool DisplayTesuryoKoza
        {
            get
            {
                // True when the record is a transfer, shown either by a nonzero transfer amount or
                // by the type, and there is also a fee or an account number worth printing.
                return (Furikomi != 0 || Syubetsu == SyubetsuType.Furikomi) && (Tesuryo != 0 || !string.IsNullOrEmpty(SyokaiKozaNo));
            }
        }

        /// <summary>
        /// 入金種別が手形 又 または 手形期日、手形No が存在する場合は、入金種別が手形か判断する
        /// "テガタニュウキン"
        /// </summary>
        protected bool DisplayTegata
        {
            get
            {
                // True for a bill payment, by amount or type, that also has a due date or a bill
                // number to print.
                return (Tegata != 0 || Syubetsu == SyubetsuType.Tegata) && (TegataKijitsu != IntDate.Empty || !string.IsNullOrEmpty(TegataNo));
            }
        }

        /// <summary>
        /// 入金種別が電子 又 または 支払期日、記録No が存在する場合は、入金種別が電子か判断する
        /// "デンサイ"
        /// </summary>
        protected bool DisplayDensai
        {
            get
            {
                // The same test for electronic receivables, using the payment due date and the
                // record number.
                return (Densai != 0 || Syubetsu == SyubetsuType.Densai) && (ShiharaiKijitsu != IntDate.Empty || !string.IsNullOrEmpty(KirokuNo));
            }
        }

        /// <summary>
        /// 摘要が存在する場合は、入金種別が摘要か判断する
        /// </summary>
        protected bool DisplayTekiyo
        {
            get
            {
                // The free-text note prints only on the first row of a slip.
                return IsFirstRow && !string.IsNullOrEmpty(Tekiyo);
            }
        }

        /// <summary>
        /// プロジェクトが存在する場合は、入金種別がプロジェクトが判断する
        /// </summary>
        protected bool DisplayProject
        {
            get
            {
                // The project prints only when the condition enables projects, Key2 is not the
                // project code (Key2Title already shows it there), and the record has a project
                // code.
                return IsFirstRow && Condition.IsProject && Condition.Key2 != KomokuID.ProCode && !string.IsNullOrEmpty(ProCode);
            }
        }

        /// <summary>
        /// 摘要等の行を幾つ表示する必要があるのか判断して取得する。<para>入金金額=内訳</para>
        /// </summary>
        protected virtual ReadOnlyCollection<string> Tekiyos
        {
            get
            {
                // Returns the cached lines, so every Tekiyo1 to Tekiyo3 read after the first costs
                // no rebuild.
                if (m_Tekiyos != null)
                {
                    return m_Tekiyos.AsReadOnly();
                }

                m_Tekiyos = new List<string>();

                //入金金額が内訳の場合
                if (Condition.KingakuDisplayType == PaymentsDisplayType.Uchiwake)
                {
                    //入金種別が手形の場合(手形)
                    if (DisplayTegata)
                    {
                        // In breakdown mode the order of checks is bill, then electronic
                        // receivable, then transfer. For bills and electronic receivables the
                        // account number is appended after a space, and the trim drops that space
                        // when the number is empty. At most one of these three lines is added.
                        m_Tekiyos.Add((KomokuEdit.EditTegataNumber(this.Condition.SysInfo, this.TegataKijitsu, this.TegataNo) + " " + KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo)).TrimEnd());
               }
                    //入金種別が電子の場合(デンサイ)
                    else if (DisplayDensai)
                    {
                        m_Tekiyos.Add((KomokuEdit.EditKirokuNumber(this.Condition.SysInfo, this.ShiharaiKijitsu, this.KirokuNo) + " " + KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo)).TrimEnd());
               }
                    //入金種別が振込の場合(入金種別は、振込は必ず同じと言う物でもない為)
                    else if (DisplayTesuryoKoza)
                    {
                        m_Tekiyos.Add(KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo));
                    }
                }
                //入金金額が全体の場合
                else
                {
                    // In whole-amount mode the transfer is checked first, and the bill and
                    // electronic lines omit the account number.
                    if (DisplayTesuryoKoza)
                    {
                        m_Tekiyos.Add(KomokuEdit.EditSyokaiKozaNo(this.SyokaiKozaNo));
                    }
                    //入金種別が手形の場合(手形)
                    else if (DisplayTegata)
                    {
                        m_Tekiyos.Add(KomokuEdit.EditTegataNumber(this.Condition.SysInfo, this.TegataKijitsu, this.TegataNo));
                    }
                    //入金種別が電子の場合(デンサイ)
                    else if (DisplayDensai)
                    {
                        m_Tekiyos.Add(KomokuEdit.EditKirokuNumber(this.Condition.SysInfo, this.ShiharaiKijitsu, this.KirokuNo));
                    }
                }

                //摘要のみ
                if (DisplayTekiyo)
                {
                    // At most one payment line, one note and one project line can be added, so the
                    // list never exceeds three before padding.
                    m_Tekiyos.Add(this.Tekiyo);
                }

                //プロジェクトのみ
                if (DisplayProject)
                {
                    // The project name is limited to its first 16 characters before the code is
                    // attached.
                    m_Tekiyos.Add(KomokuEdit.EditCode(KomokuID.ProCode, Condition.SysInfo, this.ProCode, StringTool.GetSubString(this.ProMei, 0, 16)));
                }

                //足りない部分は、スペース
                while (m_Tekiyos.Count < 3)
                {
                    // Pads the list to exactly three entries so the fixed indexes used by Tekiyo1
                    // to Tekiyo3 are always valid.
                    m_Tekiyos.Add(string.Empty);
                }

                return m_Tekiyos.AsReadOnly();
            }

        }

        /// <summary>
        /// 1行目を取得します。
        /// </summary>
        public string Tekiyo1
        {
            get
            {
                // Each of Tekiyo1 to Tekiyo3 reads the cached list, so the first of them read
                // builds all three lines.
                return Tekiyos[0];
            }
        }

        /// <summary>
        /// 2行目を取得します。
        /// </summary>
        public string Tekiyo2
        {
            get
            {
                return Tekiyos[1];
            }
        }

        /// <summary>
        /// 3行目を取得します。
        /// </summary>
        public string Tekiyo3
        {
            get
            {
                return Tekiyos[2];
            }
        }


        /// <summary>
        /// 合計のラベルを作成します。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected string CreateTotalName(KomokuID key)
        {
            // Produces a label such as 【label計】 from the classification name of the given key.
            return "【" + KomokuEdit.EditBunruiId(key, Condition.SysInfo, true) + "計】";
        }

        /// <summary>
        /// 2行目のキー合計の見出しを取得
        /// </summary>
        public string Key2TotalCaption
        {
            get
            {
                // 区分が科目毎以外はスペースで埋める
                var caption = IsFirstRow ? CreateTotalName(Condition.Key2) : string.Empty.PadLeftSpace(CreateTotalName(Condition.Key2).GetStringWidth());

                // 2行目のキー
                switch (DataKubun)
                {
                    // The plain total row shows only the word for total. The per-account rows
                    // append the account name to the caption; on continuation rows that caption is
                    // spaces matching the label's display width (GetStringWidth), so the account
                    // names line up under the first row's label.
                    case DataKubunType.Key2Total:                // 合計
                        return "合計";
                    case DataKubunType.Key2TotalKamokuUriage:    // 売掛
                        return caption + "売掛";
                    case DataKubunType.Key2TotalKamokuKariuke:   // 仮受
                        return caption + "仮受";
                    case DataKubunType.Key2TotalKamokuMaeuke:    // 前受
                        return caption + "前受";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        ///  1行目のキー合計の見出しを取得
        /// </summary>
        public string Key1TotalCaption
        {
            get
            {
                // 区分が科目毎以外はスペースで埋める
                var caption = IsFirstRow ? CreateTotalName(Condition.Key1) : string.Empty.PadLeftSpace(CreateTotalName(Condition.Key1).GetStringWidth());

                //1行目のキー
                switch (DataKubun)
                {
                    // Same scheme as Key2TotalCaption, using Key1's label.
                    case DataKubunType.Key1Total:                // 合計
                        return "合計";
                    case DataKubunType.Key1TotalKamokuUriage:    // 売掛
                        return caption + "売掛";
                    case DataKubunType.Key1TotalKamokuKariuke:   // 仮受
                        return caption + "仮受";
                    case DataKubunType.Key1TotalKamokuMaeuke:    // 前受
                        return caption + "前受";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 期間の合計の見出しを取得
        /// </summary>
        public string KikanTotalCaption
        {
            get
            {
                // 区分が科目毎以外はスペースで埋める
                var caption = IsFirstRow ? "【期 間  合 計】" : string.Empty.PadLeftSpace("【期 間  合 計】".GetStringWidth());

                // The period total uses a fixed label instead of a key label, and is padded the
                // same way on continuation rows.
                switch (DataKubun)
                {
                    case DataKubunType.KikanTotal:                           // 合計
                        return "合計";
                    case DataKubunType.KikanTotalKamokuUriage:               // 売掛
                        return caption + "売掛";
                    case DataKubunType.KikanTotalKamokuKariuke:              // 仮受
                        return caption + "仮受";
                    case DataKubunType.KikanTotalKamokuMaeuke:               // 前受
                        return caption + "前受";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 入金種別毎の合計の見出しを取得
        /// </summary>
        public virtual string SyubetsuTotalCaption
        {
            get
            {
                // On a first row the caption starts with the total word or KamokuName, followed by
                // four spaces. On any other row DataKubun is not checked and only the type name is
                // printed. A first row whose DataKubun is outside the payment-type totals yields
                // an empty caption.
                var ret = string.Empty;

                if (IsFirstRow)
                {
                    switch (DataKubun)
                    {
                        case DataKubunType.SyubetsuTotal:                           // 合計
                            ret += "合計    ";
                            break;
                        case DataKubunType.SyubetsuTotalKamokuUriage:               // 売掛
                        case DataKubunType.SyubetsuTotalKamokuKariuke:              // 仮受
                        case DataKubunType.SyubetsuTotalKamokuMaeuke:               // 前受
                            ret += KamokuName + "    ";
                            break;
                        default:
                            return string.Empty;
                    }
                }

                // 文字長を取る
                const int length = 6;
                // Type names are padded to 6 so the columns align. Gokei prints a fixed total
                // label instead of a SysInfo name, and an unknown type yields an empty caption
                // even when a prefix was built.
                switch (Syubetsu)
                {
                    case SyubetsuType.Genkin:
                        return ret + Condition.SysInfo.NyukinSyubetsuGenkinMei.PadRightSpace(length);
                    case SyubetsuType.Kogite:
                        return ret + Condition.SysInfo.NyukinSyubetsuKogiteMei.PadRightSpace(length);
                    case SyubetsuType.Furikomi:
                        return ret + Condition.SysInfo.NyukinSyubetsuFurikomiMei.PadRightSpace(length);
                    case SyubetsuType.Tegata:
                        return ret + Condition.SysInfo.NyukinSyubetsuTegataMei.PadRightSpace(length);
                    case SyubetsuType.Sosai:
                        return ret + Condition.SysInfo.NyukinSyubetsuSosaiMei.PadRightSpace(length);
                    case SyubetsuType.Nebiki:
                        return ret + Condition.SysInfo.NyukinSyubetsuNebikiMei.PadRightSpace(length);
                    case SyubetsuType.Sonota:
                        return ret + Condition.SysInfo.NyukinSyubetsuSonotaMei.PadRightSpace(length);
                    case SyubetsuType.Densai:
                        return ret + Condition.SysInfo.NyukinSyubetsuDensaiMei.PadRightSpace(length);
                    case SyubetsuType.Gokei:
                        return ret + "合  計";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// 行の高さタイプを取得します。
        /// </summary>
        protected virtual RowHeightType RowHeight
        {
            get
            {
                //プロジェクト部分が存在し、3行目に表示するべき情報が存在する場合は、3行になる。
                if (DisplayProject && (DisplayTesuryoKoza || DisplayTegata || DisplayDensai) && DisplayTekiyo)
                {
                    // Three lines are needed only when project, a payment detail line and a note
                    // are all present, which fills all three Tekiyos entries; otherwise the fixed
                    // layout of two lines is used.
                    return RowHeightType.ThreeLine;
                }
                //存在しない場合は、２行目になる。
                else
                {
                    return RowHeightType.TwoLine;
                }
            }
        }

        /// <summary>
        /// 行タイプを取得または設定します。
        /// </summary>
        public virtual string RowType
        {
            get
            {
                // Maps the record kind to a layout name. Detail rows further split by height and
                // by whether a fee column is needed, and each total group maps to a single layout.
                switch (DataKubun)
                {
                    case DataKubunType.Header2:
                        return RowTypeNames.RowKey2;
                    case DataKubunType.Default:
                        // The fee layout is used only in whole-amount mode for a transfer with a
                        // nonzero fee.
                        var IsTesuryo = DisplayTesuryoKoza && Condition.KingakuDisplayType == PaymentsDisplayType.Zentai && Tesuryo != 0;

                        if (RowHeight == RowHeightType.ThreeLine)
                        {
                            if (!IsTesuryo)
                            {
                                return RowTypeNames.RowDefault_3Line;
                            }
                            return RowTypeNames.RowDefaultTesuryo_3Line;
                        }
                        else
                        {
                            if (!IsTesuryo)
                            {
                                return RowTypeNames.RowDefault;
                            }
                            return RowTypeNames.RowDefaultTesuryo;
                        }
                    case DataKubunType.Key2Total:
                    case DataKubunType.Key2TotalKamokuUriage:
                    case DataKubunType.Key2TotalKamokuKariuke:
                    case DataKubunType.Key2TotalKamokuMaeuke:
                        return RowTypeNames.RowKey2Total;

                    case DataKubunType.Key1Total:
                    case DataKubunType.Key1TotalKamokuUriage:
                    case DataKubunType.Key1TotalKamokuKariuke:
                    case DataKubunType.Key1TotalKamokuMaeuke:
                        return RowTypeNames.RowKey1Total;

                    case DataKubunType.KikanTotal:
                    case DataKubunType.KikanTotalKamokuUriage:
                    case DataKubunType.KikanTotalKamokuKariuke:
                    case DataKubunType.KikanTotalKamokuMaeuke:
                        return RowTypeNames.RowKikanTotal;

                    case DataKubunType.SyubetsuTotal:
                    case DataKubunType.SyubetsuTotalKamokuUriage:
                    case DataKubunType.SyubetsuTotalKamokuKariuke:
                    case DataKubunType.SyubetsuTotalKamokuMaeuke:
                        return RowTypeNames.RowSyubetsugotoGokeiBody;
                }

                // Any DataKubun not handled above, including header kinds other than Header2,
                // throws instead of falling back to a default layout.
                throw new Exception("未対応のDataKubunTypeが指定されました。");
            }

            // The empty setter ignores assignments, so the layout name is always derived from the
            // record.
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// ブックマークのコードを取得します。
        /// </summary>
        public string BookMarkCode
        {
            get
            {
                // Bookmarks group the output by the first key, using its code and name 1.
                return Key1Code;
            }
        }

        /// <summary>
        /// ブックマークの名1を取得します。
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                return Key1Mei1;
            }
        }

        /// <summary>
        /// ブックマークの名2を取得します。
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                // No second name is supplied, so bookmarks show code and name 1 only.
                return "";
            }
        }

        #region 定数
        /// <summary>
        /// 行高さタイプの種類を表す列挙です。
        /// </summary>
        public enum RowHeightType
        {
            /// <summary>
            /// TwoLine is the default height, and ThreeLine is chosen only by the RowHeight rule.
            /// </summary>
            TwoLine,
            ThreeLine
        }

        /// <summary>
        /// 行タイプを表す名前の定数を定義します。
        /// </summary>
        public static class RowTypeNames
        {
            public const string Header = nameof(Header);
            public const string RowKey2 = nameof(RowKey2);
            public const string RowDefault = nameof(RowDefault);
            public const string RowDefaultTesuryo = nameof(RowDefaultTesuryo);
            public const string RowDefault_3Line = nameof(RowDefault_3Line);
            public const string RowDefaultTesuryo_3Line = nameof(RowDefaultTesuryo_3Line);
            public const string RowKey2Total = nameof(RowKey2Total);
            public const string RowKey1Total = nameof(RowKey1Total);
            public const string RowKikanTotal = nameof(RowKikanTotal);
            /// <summary>
            /// This value differs from the constant's identifier, so a layout must refer to the
            /// string "RowSyubetsuGokei".
            /// </summary>
            public const string RowSyubetsugotoGokei = "RowSyubetsuGokei";
            public const string RowSyubetsugotoGokeiHeader = nameof(RowSyubetsugotoGokeiHeader);
            public const string RowSyubetsugotoGokeiBody = nameof(RowSyubetsugotoGokeiBody);
            public const string RowBlank = nameof(RowBlank);
            public const string RowTotalLine = nameof(RowTotalLine);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定したBEH6300エンティティを使用し、OutputEntityクラスの新しいインスタンスを初期化します。
        /// </summary>
        public OutputEntity(BEH6300 target, BEH6300Condition condition)
        {
            // A null source, as passed by Header, skips the copy, so the inherited fields keep
            // their defaults.
            if (target != null)
            {
                target.CopyTo(this);
            }

            Condition = condition;
        }

        public bool SameTotalType(DataKubunType dataKubunType)
        {
            // Finds every total group containing the current DataKubun and reports whether the
            // argument falls in one of them. For example, a current value of Key1TotalKamokuUriage
            // with Key1Total gives true, and with Key2Total gives false. Detail rows belong to no
            // group, so they always give false.
            return (
                    from totals in new[]
                    {
                        Key2Totals, Key1Totals, KikanTotals, SyubetsuTotals
                    }
                    where totals.Contains(DataKubun)
                    select totals.Contains(dataKubunType)
            ).Any(same => same);
        }
        #endregion

        /// <summary>
        /// マイナス色で描画する指定をする時trueで返す 
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public bool GetUseMinusColor(string itemName)
        {
            // itemName is matched against amount property names, and a negative amount requests
            // the minus color. Any other name gives false.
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
                case "Nyukingaku":
                    return Nyukingaku < 0;
                default:
                    return false;
            }
        }
    }
}

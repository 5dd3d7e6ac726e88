/*
 * Holds the parameters for a budget balance calculation: calculation mode, period, input mode, the
 * slip or request being shown or edited, account, sub-account and tax class lookups, company info
 * and a department aggregation condition. The static Validate methods check one item each and pass
 * the matching caption constant into their exception, so each message names its item.
 * Validate_Calc and Validate_DrCrCalc run different sets of these checks, gather every failure
 * into one text and store it for GetInvalidMessage. Clone gives the copy its own slips, requests
 * and dictionary instances rather than leaving them to the base clone.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 集計条件を表現するエンティティです。
    /// </summary>
    [Serializable()]
    public class BEBudgetBalanceCondition : BusinessEntityBase
    {
        /// <summary>
        /// Starts with empty lookup dictionaries rather than null, so the null checks on KmkDict,
        /// HojoDict and TaxClassDict in both validation runs pass unless a caller later assigns
        /// null. IsCalculate starts true, and MgrBuCondition starts as a new instance that
        /// ValidateMgrBuCondition then inspects.
        /// </summary>
        public BEBudgetBalanceCondition()
        {
            this.KmkDict = new Dictionary<int, BEKmk>();
            this.HojoDict = new Dictionary<int, BEHojo>();
            this.TaxClassDict = new Dictionary<int, BETaxClass>();

            this.IsCalculate = true;
            this.MgrBuCondition = new MgrBuCondition();
        }

        #region プロパティ

        /// <summary>
        /// 集計方法を設定または取得します。
        /// </summary>
        public BudgetBalanceCalcMode CalcMode { get; set; }
        /// <summary>
        /// The Caption constants beside the properties are the item names the validators pass into
        /// their exceptions; CalcModeCaption, for example, is used by ValidateCalcMode.
        /// </summary>
        public const string CalcModeCaption = "計算方法";

        /// <summary>
        /// 現在修正中の伝票情報を設定または取得します。
        /// </summary>
        public BEInputSlip ModifiedSlip { get; set; }
        public const string ModifiedSlipCaption = "修正伝票";

        /// <summary>
        /// 現在表示している伝票情報を設定または取得します。
        /// </summary>
        public BEInputSlip SelectedSlip { get; set; }
        public const string SelectedSlipCaption = "表示伝票";

        /// <summary>
        /// 現在修正中の伺書情報を設定または取得します。
        /// </summary>
        public BEInputRequest ModifiedRequest { get; set; }
        public const string ModifiedRequestCaption = "修正伺書";

        /// <summary>
        /// 現在表示している伺書情報を設定または取得します。
        /// </summary>
        public BEInputRequest SelectedRequest { get; set; }
        public const string SelectedRequestCaption = "表示伺書";

        /// <summary>
        /// 選択行を設定または取得します。
        /// </summary>
        public int SelectedLine { get; set; }
        public const string SelectedLineCaption = "選択行";

        /// <summary>
        /// 当初補正設定を設定または取得します。
        /// </summary>
        public PriorityBudget PriorityBudget { get; set; }
        public const string PriorityBudgetCaption = "表示予算";

        /// <summary>
        /// 集計期間を設定または取得します。
        /// </summary>
        public BudgetCalcDate CalcDate { get; set; }
        public const string CalcDateCaption = "計算期間";

        /// <summary>
        /// 入力状態設定を設定または取得します。
        /// </summary>
        public InputMode InputMode { get; set; }
        public const string InputModeCaption = "入力状態";

        /// <summary>
        /// 部門等別集計フラグを設定または取得します。
        /// </summary>
        public bool AllowMgr { get; set; }
        /// <summary>
        /// A static readonly field rather than a const, because its text is built with
        /// string.Format from TermTool.会計 when the type is initialised.
        /// </summary>
        public static readonly string AllowMgrCaption = string.Format("{0}別集計を許可する",
            TermTool.会計);

        /// <summary>
        /// 表示額に税込みの金額を選択するか設定または取得します。
        /// </summary>
        public bool IsInTax { get; set; }
        public const string IsInTaxCaption = "税込出力";

        /// <summary>
        /// 集計対象伝票に表示中の伝票を含めるか設定または取得します。
        /// </summary>
        public bool IsInSlip { get; set; }
        public const string IsInSlipCaption = "表示中伝票を含める";

        /// <summary>
        /// 集計条件が"集計を行うか"を設定または取得します。
        /// </summary>
        public bool IsCalculate { get; set; }
        public const string IsCalculateCaption = "集計を行うか";

        /// <summary>
        /// 科目辞書を取得設定します。
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, BEKmk> KmkDict { get; set; }
        /// <summary>
        /// KmkDict and the other members marked XmlIgnore are left out of XML serialization;
        /// XmlSerializer cannot handle Dictionary types.
        /// </summary>
        public const string KmkDictCaption = "科目辞書";

        /// <summary>
        /// 補助中小科目辞書を取得設定します。
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, BEHojo> HojoDict { get; set; }
        public const string HojoDictCaption = "補助・中・小科目辞書";

        /// <summary>
        /// 仮払消費税科目を取得設定します。
        /// </summary>
        [XmlIgnore]
        public BEKmk KaribaraiZei { get; set; }
        public const string KaribaraiZeiCaption = "仮払消費税科目";

        /// <summary>
        /// 仮受消費税科目を取得設定します。
        /// </summary>
        [XmlIgnore]
        public BEKmk KariukeZei { get; set; }
        public const string KariukeZeiCaption = "仮受消費税科目";

        /// <summary>
        /// 消費税区分辞書を取得設定します。
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, BETaxClass> TaxClassDict { get; set; }
        public const string TaxClassDictionaryCaption = "税区分辞書";

        /// <summary>
        /// 法人基本情報を取得設定します。
        /// </summary>
        [XmlIgnore]
        public BEComp Comp { get; set; }
        public const string CompCaption = "法人基本情報";

        /// <summary>
        /// 部門集計条件を取得設定します。
        /// </summary>
        public MgrBuCondition MgrBuCondition { get; set; }
        /// <summary>
        /// Takes its text from MgrBuCondition.Caption, so both name the item the same way; it is
        /// static readonly because its value comes from another type's member.
        /// </summary>
        public static readonly string MgrBuConditionCaption = TORMETO.Acc.BusinessEntity.MgrBuCondition.Caption;

        /// <summary>
        /// 伺書初期設定を取得設定します。
        /// </summary>
        public BEUkagaiSetting UkagaiSetting { get; set; }
        public const string UkagaiSettingCaption = "伺書初期設定";

        /// <summary>
        /// デバッガーモードを取得設定します。
        /// </summary>
        public DebuggerMode DebuggerMode { get; set; }
        public const string DebuggerModeCaption = "デバッガーモード";

        /// <summary>
        /// Main account checked by ValidateKmk, in Validate_Calc only: it must be set, must not be
        /// a Level1 or Level2 heading, and must allow initial or supplementary budget.
        /// </summary>
        public BEKmk Kmk { get; set; }
        public const string KmkCaption = "主科目";

        /// <summary>
        /// Optional middle sub-account; ValidateCyu accepts null and only rejects a BEHojo whose
        /// HojoType is not Cyu.
        /// </summary>
        public BEHojo Cyu { get; set; }
        public const string CyuCaption = "中科目";

        /// <summary>
        /// Optional small sub-account; ValidateSho accepts null and only rejects a BEHojo whose
        /// HojoType is not Sho.
        /// </summary>
        public BEHojo Sho { get; set; }
        public const string ShoCaption = "小科目";

        #endregion プロパティ

        #region private

        /// <summary>
        /// Starts empty and is assigned only by Validate_Calc or Validate_DrCrCalc when they find
        /// at least one error; GetInvalidMessage returns it as it stands.
        /// </summary>
        private String m_InvalidMessage = string.Empty;
        /// <summary>
        /// An instance method, unlike the static validators, because whether the setting is
        /// required depends on this.CalcMode. With Request, a null setting fails; with any other
        /// mode, the check passes whatever the value. Only Validate_DrCrCalc calls it.
        /// </summary>
        private bool ValidateUkagaiSetting(BEUkagaiSetting beUkagaiSetting, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // CalcModeのケースによってcheck
                if (this.CalcMode == BudgetBalanceCalcMode.Request)
                {
                    // 伺書集計情報の時のみチェック
                    EntityValidator.CheckNull(beUkagaiSetting, UkagaiSettingCaption, tag);
                }
            });
        }

        #endregion private

        #region 公開メソッド

        /// <summary>
        /// 検証エラーメッセージを返却します。
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの内容を検証します。
        /// </summary>
        public bool Validate()
        {
            // Always true; the item checks are run by Validate_Calc and Validate_DrCrCalc instead.
            return true;
        }

        /// <summary>
        /// 予算集計に関するパラメータが指定されているか検証を行います。
        /// </summary>
        /// <returns></returns>
        public Boolean Validate_Calc()
        {
            // Each check runs in its own try so every failing item adds a line and the user sees
            // all problems at once, not just the first. Only TormetoBEException is caught; any
            // other exception leaves the method.
            StringBuilder sb = new StringBuilder(); // エラーメッセージ格納

            try
            {
                // This run covers the selected line, input mode, period, lookups, tax accounts,
                // company, department condition and the three accounts. Unlike Validate_DrCrCalc,
                // it skips CalcMode, PriorityBudget and UkagaiSetting. Each check receives the
                // value itself as its tag.
                ValidateSelectedLine(this.SelectedLine, true, this.SelectedLine);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateInputMode(this.InputMode, true, this.InputMode);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateCalcDate(this.CalcDate, true, this.CalcDate);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                // KmkDict, HojoDict and TaxClassDict are only checked for null, so an empty
                // dictionary, as left by the constructor, passes.
                ValidateKmkDict(this.KmkDict, true, this.KmkDict);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateHojoDict(this.HojoDict, true, this.HojoDict);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                // Besides being non-null, the two tax accounts must carry SpecialMode TaxPaid and
                // TaxReceived respectively.
                ValidateKaribaraiZei(this.KaribaraiZei, true, this.KaribaraiZei);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateKariukeZei(this.KariukeZei, true, this.KariukeZei);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateTaxClassDictionary(this.TaxClassDict, true, this.TaxClassDict);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateComp(this.Comp, true, this.Comp);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                // Only this run checks the department condition; Validate_DrCrCalc leaves
                // MgrBuCondition unchecked.
                ValidateMgrBuCondition(this.MgrBuCondition, true, this.MgrBuCondition);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateKmk(this.Kmk, true, this.Kmk);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateCyu(this.Cyu, true, this.Cyu);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateSho(this.Sho, true, this.Sho);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }


            // Messages come out one per line in the order the checks ran. With no errors the
            // method returns true and leaves m_InvalidMessage as it was.
            if (sb.Length > 0)
            {
                // エラーメッセージを格納
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 入力状態集計に関するパラメータが指定されているか検証を行う。
        /// </summary>
        /// <returns></returns>
        public Boolean Validate_DrCrCalc()
        {
            StringBuilder sb = new StringBuilder(); // エラーメッセージ格納

            try
            {
                // Compared with Validate_Calc, this run adds CalcMode, PriorityBudget and
                // UkagaiSetting and drops MgrBuCondition, Kmk, Cyu and Sho.
                ValidateCalcMode(this.CalcMode, true, this.CalcMode);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateSelectedLine(this.SelectedLine, true, this.SelectedLine);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                // PriorityBudget is checked as an enum value of its own type, the same way
                // CalcMode is checked.
                ValidatePriorityBudget(this.PriorityBudget, true, this.PriorityBudget);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateCalcDate(this.CalcDate, true, this.CalcDate);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateInputMode(this.InputMode, true, this.InputMode);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }


            try
            {
                ValidateKmkDict(this.KmkDict, true, this.KmkDict);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateHojoDict(this.HojoDict, true, this.HojoDict);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateKaribaraiZei(this.KaribaraiZei, true, this.KaribaraiZei);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                ValidateKariukeZei(this.KariukeZei, true, this.KariukeZei);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateTaxClassDictionary(this.TaxClassDict, true, this.TaxClassDict);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            try
            {
                ValidateComp(this.Comp, true, this.Comp);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }
            try
            {
                // UkagaiSetting is required only when CalcMode is Request, so this entry reports a
                // null setting only in that mode.
                ValidateUkagaiSetting(this.UkagaiSetting, true, this.UkagaiSetting);
            }
            catch (TormetoBEException ce)
            {
                sb.AppendLine(ce.Message);
            }

            if (sb.Length > 0)
            {
                // エラーメッセージを格納
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to the base copy and adds nothing of its own, so the separate handling of
        /// slips, requests and dictionaries in Clone does not apply here.
        /// </summary>
        public void CopyTo(BEBudgetBalanceCondition obj)
        {
            base.CopyTo(obj);
        }

        public override object Clone()
        {
            // Saves the eight members the base clone must not handle, then nulls them on this
            // object so base.Clone copies everything else without them.
            BEInputSlip selectedSlip = this.SelectedSlip;
            BEInputSlip modifiedSlip = this.ModifiedSlip;
            BEInputRequest selectedRequest = this.SelectedRequest;
            BEInputRequest modifiedRequest = this.ModifiedRequest;
            var kmkDict = this.KmkDict;
            var hojoDict = this.HojoDict;
            var taxClassDict = this.TaxClassDict;
            var ukagaiSetting = this.UkagaiSetting;

            this.SelectedSlip = null;
            this.ModifiedSlip = null;
            this.SelectedRequest = null;
            this.ModifiedRequest = null;
            this.KmkDict = null;
            this.HojoDict = null;
            this.TaxClassDict = null;
            this.UkagaiSetting = null;
            // base.Clone sees the nulled members, so the clone starts with null for all eight and
            // is given its values below.
            var clonedObj = (BEBudgetBalanceCondition)base.Clone();
            // Slips and requests are rebuilt through CloneSlip and CloneRequest, so edits to the
            // clone's headers and lines leave this object's untouched.
            clonedObj.SelectedSlip = CloneSlip(selectedSlip);
            clonedObj.ModifiedSlip = CloneSlip(modifiedSlip);
            clonedObj.SelectedRequest = CloneRequest(selectedRequest);
            clonedObj.ModifiedRequest = CloneRequest(modifiedRequest);
            // new Dictionary(dict) copies the entries into a fresh dictionary, so keys added or
            // removed on the clone do not affect this object; the BEKmk, BEHojo and BETaxClass
            // values are still the same instances.
            clonedObj.KmkDict = (kmkDict == null ? null : new Dictionary<int, BEKmk>(kmkDict));
            clonedObj.HojoDict = (hojoDict == null ? null : new Dictionary<int, BEHojo>(hojoDict));
            clonedObj.TaxClassDict = (taxClassDict == null ? null : new Dictionary<int, BETaxClass>(taxClassDict));
            // UkagaiSetting is shared by reference, not copied.
            clonedObj.UkagaiSetting = ukagaiSetting;

            // Puts the saved references back so this object ends the call as it began.
            this.SelectedSlip = selectedSlip;
            this.ModifiedSlip = modifiedSlip;
            this.SelectedRequest = selectedRequest;
            this.ModifiedRequest = modifiedRequest;
            this.KmkDict = kmkDict;
            this.HojoDict = hojoDict;
            this.TaxClassDict = taxClassDict;
            this.UkagaiSetting = ukagaiSetting;

            return clonedObj;
        }

        /// <summary>
        /// Null stays null. Otherwise a new BEInputSlip receives a serializer copy of the header
        /// and a field-by-field copy of the lines, and no other slip property is set.
        /// </summary>
        private BEInputSlip CloneSlip(BEInputSlip source)
        {
            if (source == null)
            {
                return null;
            }

            return new BEInputSlip()
            {
                Header = (BEInputSlipHeader)source.Header.CloneBySerializer(),
                DataList = this.CloneDataList<BEInputSlipData>(source.DataList)
            };
        }

        /// <summary>
        /// Same scheme as CloneSlip, for a request header and its lines.
        /// </summary>
        private BEInputRequest CloneRequest(BEInputRequest source)
        {
            if (source == null)
            {
                return null;
            }

            return new BEInputRequest()
            {
                Header = (BEInputRequestHeader)source.Header.CloneBySerializer(),
                DataList = this.CloneDataList<BEInputRequestData>(source.DataList)
            };
        }

        /// <summary>
        /// Copies each line by creating a fresh T and copying only the properties the constraint
        /// interfaces declare: keys, departments, accounts and sub-accounts, tax classes, tax
        /// money, money, tax calc modes and the Shikin ids. Properties outside those interfaces are
        /// not carried over, so a property added to one of them needs a line here as well.
        /// </summary>
        private List<T> CloneDataList<T>(List<T> sources) where T : class, IDrCrBu, IDrCrKmkAndHojo, IDrCrTaxClass, IDrCrTaxMoney, IDrCrMoney, IDrCrTaxCalcMode, IDrCrShikin, ISlipDataUniqueKey
        {
            // A null list gives null, not an empty list.
            if (sources == null)
            {
                return null;
            }

            var result = new List<T>();
            sources.ForEach(source =>
            {
                // A null entry stays null so the copy keeps the same count and line positions; for
                // example, [a, null, b] becomes [a', null, b'].
                if (source == null)
                {
                    result.Add(null);
                    return;
                }

                // The instance comes from InstanceFactory<T>.Create because T has no new()
                // constraint.
                var newData = InstanceFactory<T>.Create();
                newData.HeaderId = source.HeaderId;
                newData.LineNumber = source.LineNumber;
                newData.DrBuId = source.DrBuId;
                newData.CrBuId = source.CrBuId;
                newData.DrKmkId = source.DrKmkId;
                newData.DrHojoId = source.DrHojoId;
                newData.DrShoId = source.DrShoId;
                newData.CrKmkId = source.CrKmkId;
                newData.CrHojoId = source.CrHojoId;
                newData.CrShoId = source.CrShoId;
                newData.DrTaxClassId = source.DrTaxClassId;
                newData.CrTaxClassId = source.CrTaxClassId;
                newData.DrTaxMoney = source.DrTaxMoney;
                newData.CrTaxMoney = source.CrTaxMoney;
                newData.DrMoney = source.DrMoney;
                newData.CrMoney = source.CrMoney;
                newData.DrTaxCalcMode = source.DrTaxCalcMode;
                newData.CrTaxCalcMode = source.CrTaxCalcMode;
                newData.ShikinReplaceClass = source.ShikinReplaceClass;
                newData.DrShikinKmkId = source.DrShikinKmkId;
                newData.DrShikinCyuId = source.DrShikinCyuId;
                newData.DrShikinShoId = source.DrShikinShoId;
                newData.DrTaxShikinKmkId = source.DrTaxShikinKmkId;
                newData.DrTaxShikinCyuId = source.DrTaxShikinCyuId;
                newData.DrTaxShikinShoId = source.DrTaxShikinShoId;
                newData.CrShikinKmkId = source.CrShikinKmkId;
                newData.CrShikinCyuId = source.CrShikinCyuId;
                newData.CrShikinShoId = source.CrShikinShoId;
                newData.CrTaxShikinKmkId = source.CrTaxShikinKmkId;
                newData.CrTaxShikinCyuId = source.CrTaxShikinCyuId;
                newData.CrTaxShikinShoId = source.CrTaxShikinShoId;
                result.Add(newData);
            });
            return result;
        }
        #endregion 公開メソッド

        #region 公開静的メソッド

        /// <summary>
        /// 集計方法を検証します。
        /// </summary>
        /// <param name="calcMode"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateCalcMode(BudgetBalanceCalcMode calcMode, Boolean throwOnError, object tag)
        {
            // Every static validator wraps its check in ValidateItemHelper with the caller's
            // throwOnError. Here CheckEnum is given the enum type, so the value is checked against
            // BudgetBalanceCalcMode.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(calcMode, typeof(BudgetBalanceCalcMode), CalcModeCaption, tag));
        }

        /// <summary>
        /// 選択行を検証します。
        /// </summary>
        /// <param name="selectedLine"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateSelectedLine(int selectedLine, Boolean throwOnError, object tag)
        {
            // Compares the selected line with the bound 1 through CheckGreater, with the caption
            // naming the item in any error.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckGreater(selectedLine, 1, SelectedLineCaption, tag));
        }

        /// <summary>
        /// 当初補正設定を検証します。
        /// </summary>
        /// <param name="priorityBudget"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidatePriorityBudget(PriorityBudget priorityBudget, Boolean throwOnError, object tag)
        {
            // The same enum check as ValidateCalcMode, against PriorityBudget.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(priorityBudget, typeof(PriorityBudget), PriorityBudgetCaption, tag));
        }

        /// <summary>
        /// 集計期間を検証します。
        /// </summary>
        /// <param name="calcDate"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateCalcDate(BudgetCalcDate calcDate, Boolean throwOnError, object tag)
        {
            // The same enum check, against BudgetCalcDate.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(calcDate, typeof(BudgetCalcDate), CalcDateCaption, tag));
        }

        /// <summary>
        /// 入力状態設定を検証します。
        /// </summary>
        /// <param name="inputMode"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateInputMode(InputMode inputMode, Boolean throwOnError, object tag)
        {
            // The same enum check, against InputMode.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(inputMode, typeof(InputMode), InputModeCaption, tag));
        }

        /// <summary>
        /// 科目辞書を検証します。
        /// </summary>
        /// <param name="kmkDict"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateKmkDict(Dictionary<int, BEKmk> kmkDict, Boolean throwOnError, object tag)
        {
            // Null check only; the dictionary's contents are not examined.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckNull(kmkDict, KmkDictCaption, tag));
        }

        /// <summary>
        /// 補助・中・小科目辞書を検証します。
        /// </summary>
        /// <param name="hojoDict"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateHojoDict(Dictionary<int, BEHojo> hojoDict, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckNull(hojoDict, HojoDictCaption, tag));
        }

        /// <summary>
        /// 仮払消費税科目を検証します。
        /// </summary>
        /// <param name="karibaraiZei"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateKaribaraiZei(BEKmk karibaraiZei, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check comes first because the next line reads SpecialMode from the
                // account.
                EntityValidator.CheckNull(karibaraiZei, KaribaraiZeiCaption, tag);
                if (karibaraiZei.SpecialMode != KmkSpecialMode.TaxPaid)
                {
                    // Any account not marked TaxPaid fails, with the caption as the item name.
                    throw new TormetoBEEnumException(KaribaraiZeiCaption, "仮払消費税科目ではありません。", tag);
                }
            });
        }

        /// <summary>
        /// 仮受消費税科目を検証します。
        /// </summary>
        /// <param name="kariukeZei"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateKariukeZei(BEKmk kariukeZei, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(kariukeZei, KariukeZeiCaption, tag);
                // Mirrors ValidateKaribaraiZei but requires TaxReceived.
                if (kariukeZei.SpecialMode != KmkSpecialMode.TaxReceived)
                {
                    throw new TormetoBEEnumException(KariukeZeiCaption, "仮受消費税科目ではありません。", tag);
                }
            });
        }

        /// <summary>
        /// 消費税区分辞書を検証します。
        /// </summary>
        /// <param name="taxClassDictionary"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateTaxClassDictionary(Dictionary<int, BETaxClass> taxClassDictionary, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckNull(taxClassDictionary, TaxClassDictionaryCaption, tag));
        }

        /// <summary>
        /// 法人基本情報を検証します。
        /// </summary>
        /// <param name="comp"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateComp(BEComp comp, Boolean throwOnError, object tag)
        {
            // Null check only; the company entity's own fields are not examined.
            return ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckNull(comp, CompCaption, tag));
        }

        /// <summary>
        /// 部門等集計条件を検証します。
        /// </summary>
        /// <param name="mgrBuCondition"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Runs the null check first, then the condition's own Validate, then the two
                    // rules below that belong to this class.
                    EntityValidator.CheckNull(mgrBuCondition, MgrBuConditionCaption, tag);
                    mgrBuCondition.Validate();

                    // 部門等集計設定分類なしのみ使用可
                    if (mgrBuCondition.Type == MgrBuConditionType.BuGroup ||
                        mgrBuCondition.Type == MgrBuConditionType.MgrGroup)
                    {
                        // BuGroup and MgrGroup types are refused; the message names the type
                        // through TermTool.GetEnumFieldText.
                        throw new TormetoBEException(MgrBuConditionCaption,
                            string.Format("{0}を指定できません。", TermTool.GetEnumFieldText(mgrBuCondition.Type)),
                            tag);
                    }

                    // 部門等別集計設定IDが指定されていない場合はエラーを返却する
                    if (mgrBuCondition.Id == 0)
                    {
                        // An Id of 0 counts as not chosen; for example, a condition with an
                        // allowed type but Id 0 still fails here.
                        throw new TormetoBEException(MgrBuConditionCaption,
                            string.Format("{0}のIDを指定してください。", MgrBuConditionCaption),
                            tag);
                    }
                });
        }

        /// <summary>
        /// 主科目を検証します。
        /// </summary>
        /// <param name="kmk"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateKmk(BEKmk kmk, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // The null check comes first because the following lines read KmkGroupLevel
                    // and the expansion flags.
                    EntityValidator.CheckNull(kmk, BEBudgetBalanceCondition.KmkCaption, tag);
                    // 見出し科目以外を対象とします
                    if (kmk.KmkGroupLevel == KmkGroupLevel.Level1 || kmk.KmkGroupLevel == KmkGroupLevel.Level2)
                    {
                        // Level1 and Level2 accounts are refused as headings; accounts at other
                        // levels go on to the budget check.
                        throw new TormetoBEException(BEBudgetBalanceCondition.KmkCaption, "見出し科目を設定できません。", tag);
                    }

                    // 予算使用可能な科目か
                    if (!kmk.IsExpansionType(KmkExpansionFlags.当初予算使用可) &&
                        !kmk.IsExpansionType(KmkExpansionFlags.補正予算使用可))
                    {
                        // The account passes if either budget flag is set; for example, one
                        // allowed only for the supplementary budget still passes.
                        throw new TormetoBEException(KmkCaption, "予算に使用できない科目です。", tag);
                    }
                });
        }

        /// <summary>
        /// 中科目を検証します。
        /// </summary>
        /// <param name="cyu"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateCyu(BEHojo cyu, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // A null sub-account passes. Only a value whose HojoType is not Cyu fails,
                    // such as a Sho entry placed in Cyu.
                    if (cyu != null && cyu.HojoType != HojoType.Cyu)
                    {
                        throw new TormetoBEException(BEBudgetBalanceCondition.CyuCaption,
                            string.Format("{0}に不正な補助種類の{1}指定されています。", BEBudgetBalanceCondition.CyuCaption, "補助中小科目"),
                            tag);
                    }
                });
        }

        /// <summary>
        /// 小科目を検証します。
        /// </summary>
        /// <param name="sho"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static Boolean ValidateSho(BEHojo sho, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                () =>
                {
                    // Mirrors ValidateCyu: null passes, and only a value whose HojoType is not Sho
                    // fails.
                    if (sho != null && sho.HojoType != HojoType.Sho)
                    {
                        throw new TormetoBEException(BEBudgetBalanceCondition.ShoCaption,
                            string.Format("{0}に不正な補助種類の{1}指定されています。", BEBudgetBalanceCondition.ShoCaption, "補助中小科目"),
                            tag);
                    }
                });
        }
        #endregion 公開静的メソッド
    }
}

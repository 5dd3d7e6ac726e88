/*
 * Keeps the rows of an allocation-destination journal grid consistent. It spreads the source
 * amount into per-row percentages, works out each row's consumption tax with the rounding found
 * through the master hierarchy, checks each code typed into a master column, and picks the next
 * cell to focus. Validators resolve codes through Controller.JournalMasters and store the hit with
 * the SetMaster* methods. Later steps read those stored ids back through GetKmkId, GetHojoId and
 * GetShoId, so a subject must be validated before its hojo or cyu, and a cyu before its sho. Cells
 * on the side named by Controller.AllocationSourceDrCrMode only accept subjects listed in
 * Controller.KmkIdHashSet. GetDrCrMode and GetDrCrDefine turn a cell name into a side and the side
 * into its column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Acc;
using TORMETO.ClientTemplates;
using TORMETO.Acc.PrintHandlers;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.AccClientCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClientProxy.InputEntity;
using TORMETO.Acc.ClTools.N200Move;
using TORMETO.EBTool;

namespace TORMETO.Acc.Client.Journal.N210
{
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        ///  入力補助元データから入力行の各行の合計金額・合計消費税額の和が入力補助元データの金額より多くならないよう比率を計算して行に設定する。
        /// </summary>
        /// <param name="totalMoney">入力補助元データの合計金額</param>
        private void CalcParcentage(decimal totalMoney)
        {

            // ※ 先に比率を出しておいて、最後に行に設定するようにしている。 
            // ※ 最も比率が高かった行に100から比率の和を引いた誤差を足す(誤差修正)。

            // 比率を合計して100にするための誤差がある場合はこのフィールドに行を記憶しておく
            int topDataLineNumber = -1;
            // 行に設定する比率
            var parcentageDictionary = new Dictionary<int, decimal>();

            // money is declared outside the ForEach lambda and shared with it. It is overwritten
            // at the start of each row's pass, so no row's amount leaks into the next.
            decimal money = 0M;
            // Sums every row's percentage so the shortfall from 100 can be added to the row with
            // the largest share after the loop. Ties keep the earlier row, because the swap needs
            // a strictly larger value. For example, three rows that come back at 33.33 each sum to
            // 99.99, so the first row becomes 33.34. A total of 0, or one above 100, is left
            // uncorrected, and an empty list never touches the -1 key.
            decimal totalParcentage = 0M;

            // 入力補助元の貸借区分が無い場合はこの処理を行わない
            DrCrMode allocationSourceDrCrMode = Controller.AllocationSourceDrCrMode;
            // Returning here also keeps GetDrCrDefine below from throwing, since it accepts only
            // Dr or Cr.
            if (allocationSourceDrCrMode == DrCrMode.None)
                return;

            // 入力行を一つ一つ回す
            m_DataList.ForEach(delegate(BEInputSlipAllocationData data)
            {
                // Takes the amount from the side the source sits on. The tax mode is asked for by
                // side only, so every row uses the same mode. With Out, a row of 1000 with tax 100
                // gets a base of 1100. Rows are keyed by LineNumber - 1, so two rows sharing a
                // LineNumber make Dictionary.Add throw.
                switch (allocationSourceDrCrMode)
                {
                    case DrCrMode.Cr:
                        money = data.CrMoney;
                        //　貸方が対象で税込の場合は行と消費税を合計した値を比率の計算元金額にする
                        if (Controller.GetAllocationSourceTaxCalcMode(allocationSourceDrCrMode) == TaxCalcMode.Out)
                            money += data.CrTaxMoney;
                        break;
                    case DrCrMode.Dr:
                        money = data.DrMoney;
                        //　借方が対象で税込の場合は行と消費税を合計した値を比率の計算元金額にする
                        if (Controller.GetAllocationSourceTaxCalcMode(allocationSourceDrCrMode) == TaxCalcMode.Out)
                            money += data.DrTaxMoney;
                        break;
                    default:
                        // No cell is written until the loop ends, so throwing here leaves every
                        // percentage cell as it was.
                        throw new TormetoException("想定していない貸借区分です。");
                }
                // 行の比率 = 行の金額 ÷ 元金額 × 100
                decimal parcentage = JournalCommonTools.CalcParcentageByMoney(totalMoney, money);

                // 行に設定する比率をリストに追加
                parcentageDictionary.Add(data.LineNumber - 1, parcentage);

                // 比率を全て足して100になるかどうか見たいので記録していく
                totalParcentage += parcentage;
                // 初期値(-1)であるか記録してある比率が行の比率よりも小さい場合
                // 最も比率が高い行（topDataLineNumber）を差し替える
                topDataLineNumber = ((topDataLineNumber == -1) || (parcentageDictionary[topDataLineNumber] < parcentage))
                    ? data.LineNumber - 1 : topDataLineNumber;
            });


            // 全ての比率を足して100に満たない場合
            //　元金額を行金額で分け切れていない場合
            //　行合計金額などが元金額になるまで誤差を調整する
            if (totalParcentage != decimal.Zero && totalParcentage < 100M)
            {
                // 最も比率が高い行に100から比率の和を引いた誤差を足す
                parcentageDictionary[topDataLineNumber] += (100M - totalParcentage);
            }

            // 借方欄にデータがあるか貸方欄にデータがあるかで値を設定する場所を変える
            IDrCrDefine drCrDefine = GetDrCrDefine(allocationSourceDrCrMode);

            // 比率を設定する行を一行ずつ回す
            foreach (var targetLine in parcentageDictionary.Keys)
            {
                // 比率が0%なら"%"を空にして詰める
                if (parcentageDictionary[targetLine] == decimal.Zero)
                {
                    // 比率が0%のとき、"%"を付けない
                    SetCellValue(targetLine, drCrDefine.BodyPercentName, string.Empty);
                    SetCellValue(targetLine, drCrDefine.PercentSymbolName, string.Empty);
                }
                else
                {
                    // Nonzero shares, including the row that took the rounding shortfall, go into
                    // the percent column of the source side together with the % sign.
                    SetCellValue(targetLine, drCrDefine.BodyPercentName, parcentageDictionary[targetLine]);
                    SetCellValue(targetLine, drCrDefine.PercentSymbolName, "%");
                }
            }
        }


        /// <summary>
        /// 消費税額計算処理
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        private void CalcTax(int row, DrCrMode drCrMode)
        {
            // Treats the money as tax-exclusive. It writes the result to the cells and then
            // recomputes the totals.
            CalcTax(row, drCrMode, false);
        }


        /// <summary>
        /// 消費税額計算処理
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="forTaxIncludedMoney">消費税込の金額を消費税計算金額として利用する場合true</param>
        private void CalcTax(int row, DrCrMode drCrMode, bool forTaxIncludedMoney, bool isSetCellValue = true)
        {
            // A negative row means there is no row to work on, so nothing is reset or written.
            // Past this point the stored tax is zeroed first, so every early exit below leaves it
            // at zero.
            if (row < 0) return;

            // 計算のために保存している消費税抜きの金額をリセット
            SetTaxOrgMoney(row, drCrMode, 0M);

            // 表示していない欄は内部的にデータを持たないので、フィールドから科目IDを取得
            int kmkId = this.GetKmkId(row, drCrMode);
            // 消費税を計算する金額を画面から取得
            decimal money = GetMoney(row, drCrMode);

            // リストから消費税区分オブジェクトを取得
            var targetTaxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(row, drCrMode));

            // 消費税区分がなければフィールドと表示欄を空にして終わる
            if (targetTaxClass == null)
            {
                // With isSetCellValue, the tax is cleared together with its mode (Unspecified) and
                // the totals are recomputed. Otherwise only the amount is zeroed, through the
                // overload without a mode, and the totals are left as they are.
                if(isSetCellValue)
                {
                    SetTaxMoney(row, drCrMode, 0, TaxCalcMode.Unspecified);
                    // 合計金額と合計消費税額を計算
                    CalcTotalMoney();
                } else
                {
                    SetTaxMoney(row, drCrMode, 0);
                }

                return;
            }

            // 行の貸借区分・科目から消費税計算区分を取得
            var calcMode = Controller.GetAllocationSourceTaxCalcMode(drCrMode);
            // 消費税計算端数取得
            TaxRoundType taxRound = TaxRoundType.NoSet;

            // 科目が無いか消費税科目の場合は消費税額を0にする
            BEKmk kmkMaster = this.Controller.JournalMasters.GetKmk(kmkId, false);

            // A missing subject, or a subject that is itself a consumption-tax subject, never
            // carries tax. It is cleared through the same two paths as a missing tax class.
            if (kmkMaster == null || JournalCommonTools.IsConsumptionTaxKmk(kmkMaster))
            {
                if (isSetCellValue)
                {
                    SetTaxMoney(row, drCrMode, 0, TaxCalcMode.Unspecified);
                    // 合計金額と合計消費税額を計算
                    CalcTotalMoney();
                } else
                {
                    SetTaxMoney(row, drCrMode, 0);
                }
                return;
            }
            // Rounding comes from the most specific master that sets it for this row's subject,
            // hojo and sho, falling back to the company setting.
            taxRound = GetTaxRoundType(row, drCrMode);

            // 消費税
            decimal taxMoney = 0;


            // Tax stays 0 when there is no subject id, the money is zero, or the side's mode is
            // Unspecified. That zero is still stored and written below.
            if (!(kmkId == 0
                || money == 0M
                || calcMode == TaxCalcMode.Unspecified))
            {
                // 消費税額計算
                if (forTaxIncludedMoney && calcMode == TaxCalcMode.Out)
                {
                    // 税込金額を消費税額計算に利用する場合
                    taxMoney = JournalCommonTools.CalcTaxMoney(money, targetTaxClass, TaxCalcMode.In,
                        taxRound, Controller.Comp);
                    // Splits a tax-included figure: the tax is worked out as if money were gross
                    // (In), and the money cell gets the remainder. If CalcTaxMoney gives 100 for
                    // 1100, the cell becomes 1000 and the tax 100. Under In the other branch
                    // already treats money as gross, so the flag only changes Out.
                    SetMoney(row, drCrMode, money - taxMoney, isSetCellValue);
                }
                else
                {
                    // 本体のみの金額を消費税額計算する場合
                    taxMoney = JournalCommonTools.CalcTaxMoney(money, targetTaxClass, calcMode, taxRound,
                        Controller.Comp);
                }

            }

            // 計算のために税込金額から計算した消費税を保存
            SetTaxOrgMoney(row, drCrMode, taxMoney);

            // 税種別・消費税額を計算値で設定
            if(isSetCellValue) {
                // Writes the tax with the mode it was computed under, then recomputes the totals.
                // The other path writes only the amount and leaves the totals unchanged.
                SetTaxMoney(row, drCrMode, taxMoney, calcMode);
                // 合計金額と合計消費税額を計算
                CalcTotalMoney();
            } else
            {
                SetTaxMoney(row, drCrMode, taxMoney);
            }
        }


        /// <summary>
        /// Walks from the most specific master to the least: sho, hojo, subject, then company. Each
        /// level returns its own TaxRoundMode unless that is NoSet. With no subject, the company
        /// setting is returned at once.
        /// </summary>
        private TaxRoundType GetTaxRoundType(int row, DrCrMode drCrMode)
        {
            var kmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row, drCrMode), false);

            if (kmk == null)
            {
                return Controller.Comp.TaxRoundMode;
            }

            // A subject with neither hojo nor cyu children answers for itself, without looking at
            // the hojo id stored on the row.
            if (kmk.HojoCount == 0 && kmk.CyuCount == 0)
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // The row's stored hojo id is used. If no hojo is found, the subject level decides.
            var hojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));

            if (hojo == null)
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // A hojo with no sho children ends the walk at the hojo level.
            if (hojo.ShoCount == 0)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            // 超補助
            var sho = this.Controller.JournalMasters.GetHojo(GetShoId(row, drCrMode));

            // The sho is found through GetHojo with the row's sho id. If none is set, the hojo
            // level decides.
            if (sho == null)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            // For example, a sho set to NoSet under a hojo with its own setting yields the hojo's
            // setting. If both are NoSet, the subject's setting is used, and failing that the
            // company's.
            return GetTaxRoundTypeSho(sho, hojo, kmk);
        }

        /// <summary>
        /// 科目マスターから消費税端数取得
        /// </summary>
        /// <param name="kmk"></param>
        /// <returns></returns>
        private TaxRoundType GetTaxRoundTypeKmk(BEKmk kmk)
        {
            // NoSet on the subject falls back to the company-wide mode, the last step of the
            // chain.
            if (kmk != null && kmk.TaxRoundMode != TaxRoundType.NoSet)
            {
                return kmk.TaxRoundMode;
            }
            return Controller.Comp.TaxRoundMode;
        }

        /// <summary>
        /// 補助マスターから消費税端数取得
        /// </summary>
        /// <param name="hojo"></param>
        /// <param name="kmk"></param>
        /// <returns></returns>
        private TaxRoundType GetTaxRoundTypeHojo(BEHojo hojo, BEKmk kmk)
        {
            // NoSet, or no hojo at all, passes the decision down to the subject.
            if (hojo != null && hojo.TaxRoundMode != TaxRoundType.NoSet)
            {
                return hojo.TaxRoundMode;
            }
            return GetTaxRoundTypeKmk(kmk);
        }

        /// <summary>
        /// 超補助マスターから消費税端数取得
        /// </summary>
        /// <param name="sho"></param>
        /// <param name="hojo"></param>
        /// <param name="kmk"></param>
        /// <returns></returns>
        private TaxRoundType GetTaxRoundTypeSho(BEHojo sho, BEHojo hojo, BEKmk kmk)
        {
            // NoSet, or no sho at all, passes the decision to the hojo and then to the subject.
            if (sho != null && sho.TaxRoundMode != TaxRoundType.NoSet)
            {
                return sho.TaxRoundMode;
            }
            return GetTaxRoundTypeHojo(hojo, kmk);
        }

        /// <summary>
        /// 科目をチェックして科目に関するデータをセットする。
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">科目欄セル名</param>
        /// <param name="code">入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateKmk(int row, string cellName, string code)
        {
            BEKmk targetKmk = null;
            var drCrMode = GetDrCrMode(cellName);

            // An empty code fails without clearing the subject already stored on the row.
            if (!string.IsNullOrEmpty(code))
            {
                // 科目マスターから科目を取得
                targetKmk = Controller.JournalMasters.GetKmk(code, true);

                // An unknown code fails. On the allocation source side the subject must also be
                // one of the source's subjects in KmkIdHashSet, while the other side accepts any
                // subject found.
                if (targetKmk == null
                    || ((drCrMode == Controller.AllocationSourceDrCrMode)
                    // 入力されている科目は、元行のいずれかの科目であるかどうか
                    && !Controller.KmkIdHashSet.Contains(targetKmk.Id)))
                    return false;
            }
            else
                return false;

            // 科目情報をホールド
            SetMasterKmk(row, drCrMode, targetKmk, true);

            return true;
        }


        /// <summary>
        /// 補助をチェックして補助に関するデータをセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">補助欄セル名</param>
        /// <param name="code">入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateHojo(int row, string cellName, string code)
        {
            // 入力値が空ならエラー
            if (string.IsNullOrEmpty(code))
                return false;

            // 科目欄セルから貸借区分の取得
            DrCrMode drCrMode = GetDrCrMode(cellName);

            // フィールドから科目IDを取得
            int kmkId = this.GetKmkId(row, drCrMode);
            // 科目マスターから科目を取得
            if (kmkId == 0)
                return false;
            // Needs the subject stored on the row by ValidateKmk, and a zero id has already failed
            // above. The hojo is searched under that subject. On the source side the subject id,
            // not the hojo, is checked against KmkIdHashSet.
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);

            // 科目IDと入力値で科目マスターから補助を取得
            BEHojo targetHojo = Controller.JournalMasters.GetHojo(code, kmk.Id);

            // 補助が取得できなかったか、入力行のいずれかの貸借科目との貸借科目であるかどうか
            if (targetHojo == null
                || ((GetDrCrMode(cellName) == Controller.AllocationSourceDrCrMode)
                    && !Controller.KmkIdHashSet.Contains(kmk.Id)))
                return false;

            // 補助情報をホールド
            SetMasterHojo(row, drCrMode, targetHojo, false);

            return true;
        }


        /// <summary>
        /// 中分類をチェックして中分類に関するデータをセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">中分類欄セル名</param>
        /// <param name="code">入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateCyu(int row, string cellName, string code)
        {
            // 入力値が空ならエラー
            if (string.IsNullOrEmpty(code))
                return false;

            // 科目欄セルから貸借区分の取得
            DrCrMode drCrMode = GetDrCrMode(cellName);

            // フィールドから科目IDを取得
            int kmkId = GetKmkId(row, drCrMode);
            // フィールドに科目IDがなかったらエラー
            if (kmkId == 0)
                return false;
            // Same lookup as ValidateHojo, but the hit must be of type Cyu, so a plain hojo code
            // fails here.
            BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);

            // 科目IDと入力値(補助コード)で補助マスターから中分類を取得
            BEHojo targetHojo = Controller.JournalMasters.GetHojo(code, kmk.Id);

            // 補助が取得できなかったか、開始補助が取得できないか
            // 入力行のいずれかの貸借科目との貸借科目であるかどうか
            if (targetHojo == null || targetHojo.HojoType != HojoType.Cyu
                || ((GetDrCrMode(cellName) == Controller.AllocationSourceDrCrMode)
                    && !Controller.KmkIdHashSet.Contains(kmk.Id)))
                return false;

            // 補助情報をホールド
            SetMasterHojo(row, drCrMode, targetHojo, true);

            return true;
        }


        /// <summary>
        /// 超補助をチェックして超補助に関するデータをセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">超補助欄セル名</param>
        /// <param name="code">入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateSho(int row, string cellName, string code)
        {
            // 入力値が空ならエラー
            if (string.IsNullOrEmpty(code))
                return false;

            // 科目欄セルから貸借区分の取得
            DrCrMode drCrMode = GetDrCrMode(cellName);

            // フィールドから補助IDを取得
            int hojoId = GetHojoId(row, drCrMode);

            // 補助IDで補助マスターから補助を取得
            BEHojo hojo = Controller.JournalMasters.GetHojo(hojoId);
            // The parent is the hojo stored on the row, so a cyu must have been validated first. A
            // parent that is not a Cyu rejects every sho code.
            if (hojo == null || hojo.HojoType != HojoType.Cyu)
                return false;

            // 補助IDと入力値で補助マスターから超補助を取得
            BEHojo targetSho = Controller.JournalMasters.GetSho(code, hojo.Id);

            // 超補助が取得できないか、開始補助が取得できないか
            // 入力行のいずれかの貸借科目との貸借科目であるかどうか
            if (targetSho == null || targetSho.HojoType != HojoType.Sho
                || ((GetDrCrMode(cellName) == Controller.AllocationSourceDrCrMode)
                    && !Controller.KmkIdHashSet.Contains(targetSho.KmkId)))
                return false;

            // 補助情報をホールド
            SetMasterSho(row, drCrMode, targetSho);

            return true;
        }


        /// <summary>
        /// 消費税区分をチェックして消費税区分をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">消費税区分セル名</param>
        /// <param name="code">入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateTaxClass(int row, string cellName, string code)
        {
            // Unlike the other validators, an empty code is valid here: it stores a null tax class
            // for this side. Only a non-empty code that no tax class matches fails.
            DrCrMode drCrMode = GetDrCrMode(cellName);
            // 消費税区分マスターから取得
            BETaxClass targetTaxClass = null;
            if (!string.IsNullOrEmpty(code))
            {
                targetTaxClass = this.Controller.JournalMasters.GetTaxClass(code);
                if (targetTaxClass == null)
                    return false;
            }

            // 消費税区分情報をホールド
            SetMasterTaxClass(row, drCrMode, targetTaxClass);

            return true;
        }


        /// <summary>
        /// 管理区分をチェックして管理区分情報をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="code">管理区分入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateMgr(int row, string code)
        {
            // 管理区分マスターからレコードの取得
            BEMgr mgr = null;
            // A management class is required, so an empty code fails. The lookup also matches
            // records that have a deletion date.
            if (!string.IsNullOrEmpty(code))
            {
                // 削除日を含む管理区分も取得できるようにする
                // バリデートの段階でエラーでなくすために
                mgr = this.Controller.JournalMasters.GetMgr(code, true);
                if (mgr == null)
                    return false;
            }
            else
                return false;

            // 管理区分情報をホールド
            SetMasterMgr(row, mgr);

            return true;
        }

        /// <summary>
        /// 部コードをチェックし部に関するデータをセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">部欄セル名(MainBuCodeまたはBuCode)</param>
        /// <param name="code">部コード</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateBu(int row, string cellName, string code)
        {
            BEBu Bu = null;
            // The row's stored management class id is passed to the lookup, so the result depends
            // on the management class validated earlier on this row. An empty code fails.
            if (!string.IsNullOrEmpty(code))
            {
                // 削除日を含む部も取得できるようにする
                // バリデートの段階でエラーでなくすために
                Bu = this.Controller.JournalMasters.GetBu(code, true, GetMgrId(row));
                if (Bu == null)
                    return false;
            }
            else
                return false;

            // cellName is passed on unchanged. IsMainBu tells the main bu cells (MainBuCode,
            // MainBuText) from the others.
            SetMasterBu(row, cellName, Bu);

            return true;
        }


        /// <summary>
        /// 摘要をチェックして摘要をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="code">摘要入力値</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateRem(int row, string code)
        {
            // 入力した摘要コードの摘要データを摘要マスターから取得
            // 入力されていない時はnullが返ってくる
            BERem Rem = this.Controller.JournalMasters.GetRem(code);

            // This always succeeds. An empty or unknown code leaves the remark cells as they are.
            if (Rem != null)
            {
                // 摘要をセルにセットする
                SetMasterRem(row, Rem);
            }

            return true;
        }


        /// <summary>
        /// 伝票番号をチェックして伝票番号をセットする
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="number">伝票No.</param>
        /// <returns>バリデートに成功したら true</returns>
        private bool ValidateJournalNumber(int row, string number)
        {
            // Fails whenever journal numbering is turned off for the company, whatever the input.
            if (Controller.Comp.JournalNumberMode == JournalNumberMode.NotUse)
            {
                return false;
            }
            int intTmp = 0;
            // Empty input, text that int.TryParse rejects, and zero all fail. A signed value such
            // as -3 parses as nonzero and is accepted.
            if (string.IsNullOrEmpty(number))
            {
                return false;
            }

            // 数値変換できない、もしくは0だったら
            if (!int.TryParse(number, out intTmp) || intTmp == 0)
            {
                return false;
            }

            // 伝票番号の表示
            SetJournalNumber(row, intTmp);

            return true;
        }
        #region 共通処理メソッド定義

        /// <summary>
        /// セル名から借方か貸方か判定
        /// </summary>
        /// <param name="cellName">セル名</param>
        private DrCrMode GetDrCrMode(string cellName)
        {
            // Main bu cells count as the debit side. Any name in neither list, such as MgrCode or
            // RemText, gives None, which GetDrCrDefine rejects.
            if (cellName == "DrKmkCode" || cellName == "DrKmkText"
                || cellName == "DrHojoCode" || cellName == "DrHojoText" || cellName == "DrCyuCode"
                || cellName == "DrShoCode" || cellName == "DrShoText"
                || cellName == "DrTaxClassCode" || cellName == "DrTaxClassName"
                || cellName == "DrMoney" || cellName == "DrTaxMoney" || cellName == "DrTaxCalcMode"
                || cellName == "DrPercent"
                || cellName == "MainBuCode" || cellName == "MainBuText")
            {
                return DrCrMode.Dr;
            }

            if (cellName == "CrKmkCode" || cellName == "CrKmkText"
                || cellName == "CrHojoCode" || cellName == "CrHojoText" || cellName == "CrCyuCode"
                || cellName == "CrShoCode" || cellName == "CrShoText"
                || cellName == "CrTaxClassCode" || cellName == "CrTaxClassName"
                || cellName == "CrMoney" || cellName == "CrTaxMoney" || cellName == "CrTaxCalcMode"
                || cellName == "CrPercent")
            {
                return DrCrMode.Cr;
            }
            return DrCrMode.None;
        }

        /// <summary>
        /// 借貸におけるクラスを返す(共通処理)
        /// </summary>
        /// <param name="drcr"></param>
        /// <returns></returns>
        private IDrCrDefine GetDrCrDefine(DrCrMode drcr)
        {
            // Dr and Cr map to the two sets of column names. None or any other value throws, so
            // only side-specific cells should reach this.
            switch (drcr)
            {
                case DrCrMode.Dr:
                    return m_DrDefine;
                case DrCrMode.Cr:
                    return m_CrDefine;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }


        /// <summary>
        /// 部計設定かをチェックする。
        /// </summary>
        /// <param name="cellName">セル名</param>
        private bool IsMainBu(string cellName)
        {
            return (cellName == "MainBuCode" || cellName == "MainBuText");
        }

        /// <summary>
        /// 指定された行の明細貼付がモード的に可能かどうか
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>貼付可能ならTrue</returns>
        private bool IsLinePasteEnabled(int row)
        {
            // 入力モードが修正、訂正の場合、行のコピー・貼付の利用は不可
            if (!Controller.ModifiableEntity)
                return false;

            // 貼付先の行に入力されているデータがあるか
            return
                0 <= row &&
                m_DataList != null &&
                m_DataList.Count >= row &&
                Controller.JournalMasters.GetMgr(GetMgrId(row), false) == null;
        }

        /// <summary>
        /// オンライン再入力対応
        /// 指定した行（セル）直前の値を返す
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cellName">列のセル名</param>
        /// <returns>行の条件変更前の値</returns>
        private string GetOnLineValue(int row, string cellName)
        {
            // No row means there is nothing to inherit.
            if (row < 0) return string.Empty;

            object value = null;

            // Subject code: row 0 takes the allocation source's subject for this side, and later
            // rows copy the same cell one row up in TableAllocationDestination.
            if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                var drCrModeLocal = GetDrCrMode(cellName);

                if (row == 0)
                {
                    var kmk = Controller.JournalMasters.GetKmk(Controller.GetAllocationSourceKmkId(drCrModeLocal), false);
                    value = (kmk != null) ? kmk.Code : string.Empty;
                }
                else
                {
                     value = TableAllocationDestination.GetCellValue(row - 1, cellName);
                }
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode" || cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                // Hojo and cyu cells share one rule. Row 0 takes the source's hojo for the side,
                // and later rows copy the cell one row up.
                if (row == 0)
                {
                    var hojo = Controller.JournalMasters.GetHojo(Controller.GetAllocationSourceHojoId(GetDrCrMode(cellName)));
                    value = (hojo != null) ? hojo.Code : string.Empty;
                }
                else
                {
                     value = TableAllocationDestination.GetCellValue(row - 1, cellName);
                }
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                if (row == 0)
                {
                    // The sho code is resolved through GetHojo with the source's sho id, as
                    // GetTaxRoundType does for a row.
                    var sho = Controller.JournalMasters.GetHojo(Controller.GetAllocationSourceShoId(GetDrCrMode(cellName)));
                    value = (sho != null) ? sho.Code : string.Empty;
                }
                else
                {
                     value = TableAllocationDestination.GetCellValue(row - 1, cellName);
                }
            }
            else
            {
                // Other columns have no source value, so row 0 gets an empty string.
                if (row == 0) return string.Empty;
                // コード欄のみ対象とする
                if (cellName == "MgrCode")
                {
                     value = TableAllocationDestination.GetCellValue(row - 1, cellName);
                }
                else if (cellName == "MainBuCode" || cellName == "MatchBuCode")
                {
                    var preRowMgr = Controller.JournalMasters.GetMgr(GetMgrId(row - 1), false);
                    var currentRowMgr = Controller.JournalMasters.GetMgr(GetMgrId(row), false);
                    // Bu codes are carried down only when both rows have a management class and
                    // the two compare equal. Otherwise the result is empty, so a bu is not
                    // inherited across a change of management class.
                    if (currentRowMgr == null || preRowMgr == null || currentRowMgr != preRowMgr) return string.Empty;
                    value = TableAllocationDestination.GetCellValue(row - 1, cellName);

                }
                else if (cellName == "RemText")
                {
                     value = TableAllocationDestination.GetCellValue(row - 1, cellName);
                }
            }

            // Columns not handled above leave value null and give an empty string, as does an
            // empty cell.
            return (value != null) ? value.ToString() : string.Empty;
        }

        /// <summary>
        /// 次に入力フォーカスするセルの名前を返す
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="focusedCellName">フォーカスを持っているセルの名前</param>
        /// <param name="direction">方向。カーソルがセルの右から左へ動いた時はfalse</param>
        /// <returns></returns>
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {
            // Stays empty when no rule matches, for example forward from RemCode or backward from
            // DrKmkCode.
            var nextFocusCellName = string.Empty;

            // 貸借科目が消費税区分を入力できるか?に依存するのでその情報を取得する

            // 借方科目を取得
            BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(row, DrCrMode.Dr), true);
            // 貸方科目を取得
            BEKmk kmk2 = Controller.JournalMasters.GetKmk(GetKmkId(row, DrCrMode.Cr), true);

            // 借方科目の消費税区分(借方の情報を取得)入力可能かどうか
            bool IsTaxClassEnabledDr = IsTaxClassEnabled(kmk, DrCrMode.Dr);
            // 貸方科目の消費税区分(貸方の情報を取得)入力可能かどうか
            bool IsTaxClassEnabledCr = IsTaxClassEnabled(kmk2, DrCrMode.Cr);

            // Forward order: the debit subject and its children, then tax class or remark, then
            // remark or match bu, then the credit subject and its children, then tax class, then
            // credit money, then MgrCode.
            if (direction)
            {
                if (focusedCellName == "MgrCode")
                {
                    // Focus leaves MgrCode by this rule only when the row's management class has
                    // exactly one bu. With none or several, the result stays empty.
                    var targetBuList = Controller.GetBuListByMgrId(GetMgrId(row));
                    // 仕訳の管理区分に対応する部が無しではなく、1件の場合
                    // 部欄に自動で表示した時部は入力必須項目のため、部へ進むようにコントロールを行う（tabで前行の管理欄へ移動できないように）
                    if (targetBuList != null && targetBuList.Count == 1)
                    {
                        if (this.IsJournalNumberCellEnabled(row))
                        {
                            nextFocusCellName = "JournalNum";
                        }
                        else
                        {
                            nextFocusCellName = "RatioBu";
                        }
                    }
                }
                // 「借方科目」の場合の処理
                if (focusedCellName == "DrKmkCode")
                {
                    // 借方科目の子情報を見て次の入力セルのセル名を取得
                    nextFocusCellName = GetNextCellName_Kmk(row, DrCrMode.Dr);
                }
                // 「貸方科目」の場合の処理
                if (focusedCellName == "CrKmkCode")
                {
                    // 貸方科目の子情報を見て次の入力セルのセル名を取得
                    nextFocusCellName = GetNextCellName_Kmk(row, DrCrMode.Cr);
                }
                //「借方補助」「借方中分類」の場合の処理
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    // 借方補助の子情報を見て次の入力セルのセル名を取得
                    nextFocusCellName = GetNextCellName_Hojo(row, DrCrMode.Dr);
                }
                //「貸方補助」「貸方中分類」の場合の処理
                else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    // 貸方補助の子情報を見て次の入力セルのセル名を取得
                    nextFocusCellName = GetNextCellName_Hojo(row, DrCrMode.Cr);
                }
                // 「借方超補助」の場合の処理
                else if (focusedCellName == "DrShoCode")
                    nextFocusCellName = GetNextCellName_TaxAndRem(kmk);
                // 「貸方超補助」の場合の処理
                else if (focusedCellName == "CrShoCode")
                    nextFocusCellName = GetNextCellName_TaxAndMoney(kmk2);
                // 「借方消費税区分」からの処理
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // Remarks go into the code cell or the text cell, depending on the setting for
                    // entering remarks by code.
                    if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }
                // 「貸方消費税区分」からの処理
                else if (focusedCellName == "CrTaxClassCode")
                    nextFocusCellName = "CrMoney";
                //「借方金額」
                else if (focusedCellName == "DrMoney")
                    nextFocusCellName = "DrKmkCode";
                // 「貸方金額」
                else if (focusedCellName == "CrMoney")
                    nextFocusCellName = "MgrCode";
                // 「摘要」の場合の処理
                else if (focusedCellName == "RemText")
                {
                    // With bu management, the match bu cell sits between the remark and the credit
                    // subject.
                    if (IsBuManage)
                    {
                        nextFocusCellName = "MatchBuCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                }
            }
            else
            {
                // CrKmkCode
                if (focusedCellName == "CrKmkCode")
                {
                    // 部管理ありの場合
                    if (IsBuManage)
                    {
                        // 部欄ありなら部欄へ。
                        nextFocusCellName = "MatchBuCode";
                    }
                    else
                    {
                        // Backward from the credit subject without bu management, focus goes to
                        // whichever remark cell the setting uses.
                        if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            nextFocusCellName = "RemCode";
                        }
                        else
                        {
                            nextFocusCellName = "RemText";
                        }
                    }
                }
                // Backward from a child column, focus goes to its parent: hojo or cyu to subject,
                // sho to cyu.
                if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    nextFocusCellName = "DrKmkCode";
                }
                if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    nextFocusCellName = "CrKmkCode";
                }
                if (focusedCellName == "DrShoCode")
                {
                    nextFocusCellName = "DrCyuCode";
                }
                if (focusedCellName == "CrShoCode")
                {
                    nextFocusCellName = "CrCyuCode";
                }
                if (focusedCellName == "DrTaxClassCode")
                {
                    // Backward from a tax class, focus lands on the deepest column the subject
                    // uses: sho if the row's hojo has sho, else cyu, else hojo, else the subject.
                    // Any count above 0 counts here, while the forward helpers pass over a column
                    // whose count is exactly 1.
                    if (kmk != null && kmk.CyuCount > 0)
                    {
                        // 補助
                        var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            nextFocusCellName = "DrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrCyuCode";
                        }
                    }
                    else if (kmk != null && kmk.HojoCount > 0)
                    {
                        nextFocusCellName = "DrHojoCode";
                    }
                    else
                    {
                        nextFocusCellName = "DrKmkCode";
                    }
                }
                if (focusedCellName == "CrTaxClassCode")
                {
                    if (kmk2 != null && kmk2.CyuCount > 0)
                    {
                        // 補助
                        var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            nextFocusCellName = "CrShoCode";
                        }
                        else
                        {
                            nextFocusCellName = "CrCyuCode";
                        }
                    }
                    else if (kmk2 != null && kmk2.HojoCount > 0)
                    {
                        nextFocusCellName = "CrHojoCode";
                    }
                    else
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                }
                if (focusedCellName == "MatchBuCode")
                {
                    if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextFocusCellName = "RemCode";
                    }
                    else
                    {
                        nextFocusCellName = "RemText";
                    }
                }


                // KmkRem
                if (focusedCellName == "RemCode")
                {
                    // 消費税区分入力可能ならば
                    // 消費税区分が入力不能される場合は、戻らないように制御
                    if (IsTaxClassEnabledDr == true && !(this.Controller.RefAndInputSetting.IsSkipTaxClass && !this.Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        // 借方消費税区分へ移動
                        nextFocusCellName = "DrTaxClassCode";
                    }
                    else
                    {
                        // Reached when the tax class cannot take focus. That happens when it is
                        // disabled for the subject, or when IsSkipTaxClass is true and
                        // OnlyForwardSkipTaxClass is false. IsSkipTaxClass false, or both flags
                        // true, would have gone to the tax class instead.
                        if (kmk != null && kmk.CyuCount > 0)
                        {
                            // 補助
                            var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                nextFocusCellName = "DrShoCode";
                            }
                            else
                            {
                                nextFocusCellName = "DrCyuCode";
                            }
                        }
                        else if (kmk != null && kmk.HojoCount > 0)
                        {
                            nextFocusCellName = "DrHojoCode";
                        }
                        else
                        {
                            nextFocusCellName = "DrKmkCode";
                        }
                    }
                }
                if (focusedCellName == "RemText")
                {
                    // When remarks are entered by code, RemText has no backward rule and the
                    // result stays empty.
                    if (!this.Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        // 消費税区分入力可能ならば
                        // 消費税区分が入力不能される場合は、戻らないように制御
                        if (IsTaxClassEnabledDr == true && !(this.Controller.RefAndInputSetting.IsSkipTaxClass && !this.Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                        {
                            // 借方消費税区分へ移動
                            nextFocusCellName = "DrTaxClassCode";
                        }
                        else
                        {
                            if (kmk != null && kmk.CyuCount > 0)
                            {
                                // 補助
                                var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Dr));
                                if (hojo != null && hojo.ShoCount > 0)
                                {
                                    nextFocusCellName = "DrShoCode";
                                }
                                else
                                {
                                    nextFocusCellName = "DrCyuCode";
                                }
                            }
                            else if (kmk != null && kmk.HojoCount > 0)
                            {
                                nextFocusCellName = "DrHojoCode";
                            }
                            else
                            {
                                nextFocusCellName = "DrKmkCode";
                            }
                        }
                    }
                }
                // Credit money steps back like the debit remark, but on the credit side, using
                // kmk2 and the credit hojo.
                if (focusedCellName == "CrMoney")
                {
                    // 消費税区分入力可能ならば
                    // 消費税区分が入力不能される場合は、戻らないように制御
                    if (IsTaxClassEnabledCr == true && !(this.Controller.RefAndInputSetting.IsSkipTaxClass && !this.Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        // 貸方消費税区分へ移動
                        nextFocusCellName = "CrTaxClassCode";
                    }
                    else
                    {
                        if (kmk2 != null && kmk2.CyuCount > 0)
                        {
                            // 補助
                            var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, DrCrMode.Cr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                nextFocusCellName = "CrShoCode";
                            }
                            else
                            {
                                nextFocusCellName = "CrCyuCode";
                            }
                        }
                        else if (kmk2 != null && kmk2.HojoCount > 0)
                        {
                            nextFocusCellName = "CrHojoCode";
                        }
                        else
                        {
                            nextFocusCellName = "CrKmkCode";
                        }
                    }
                }
                // Journal number steps back to the main bu when bu is managed, otherwise to
                // MgrCode.
                if (focusedCellName == "JournalNum")
                {
                    if (IsBuManage)
                    {
                        nextFocusCellName = "MainBuCode";
                    }
                    else
                    {
                        nextFocusCellName = "MgrCode";
                    }
                }
            }
            return nextFocusCellName;
        }


        /// <summary>
        /// 科目欄の次に入力フォーカスするセルの名前を返す
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <returns>入力フォーカスするセルの名前</returns>
        private string GetNextCellName_Kmk(int row, DrCrMode drCrMode)
        {
            var drCrDefine = GetDrCrDefine(drCrMode);
            // 科目は入力されていなかった場合
            BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(row, drCrMode), false);
            // With no subject set, the debit side goes on to RemText only when remarks are not
            // entered by code. Otherwise the result is empty.
            if (kmk == null)
            {
                // 摘要をコードで入力しない設定で、借方だった場合はRemTextを返却
                if (drCrMode == DrCrMode.Dr && Controller.RefAndInputSetting.IsInputRemByCode == false)
                {
                    return "RemText";
                }
                return string.Empty;
            }

            // 科目が補助科目なら「補助欄名」を
            if (kmk.HojoCount > 1)
            {
                // Only a count above 1 sends focus to the hojo column. A subject with a single
                // hojo is passed over, and the same holds for cyu below.
                return drCrDefine.BodyHojoCodeName;
            }

            // 科目が中分類科目なら「中分類欄名」を
            if (kmk.CyuCount > 1)
            {
                return drCrDefine.BodyCyuCodeName;
            }

            // 科目が中分類科目である場合はBEHojo情報を取得し「超補助欄名」を
            if (kmk.CyuCount == 1)
            {
                // 補助
                var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));

                // With exactly one cyu, the row's stored hojo decides: focus goes to sho only if
                // it has more than one. CyuCount 1 with ShoCount 1 goes straight on to tax.
                if (hojo != null && hojo.ShoCount > 1)
                {
                    return drCrDefine.BodyShoCodeName;
                }
            }

            // The debit side continues to tax class or remark, and the credit side to tax class or
            // money, through the two helpers.
            if (drCrMode == DrCrMode.Dr)
            {
                return GetNextCellName_TaxAndRem(kmk);
            }

            return GetNextCellName_TaxAndMoney(kmk);
        }

        /// <summary>
        /// 補助欄の次に入力フォーカスするセルの名前を返す
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="drCrMode">貸借区分</param>
        /// <returns>入力フォーカスするセルへの名前</returns>
        private string GetNextCellName_Hojo(int row, DrCrMode drCrMode)
        {
            var drCrDefine = GetDrCrDefine(drCrMode);
            // The hojo is the one stored on the row, so this runs after ValidateHojo or
            // ValidateCyu has stored it.
            BEHojo targetHojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));
            // 補助科目は入力されていなかった場合
            if (targetHojo == null)
            {
                // 摘要をコードで入力しない設定で、借方だった場合は摘要欄へ
                if (drCrMode == DrCrMode.Dr && Controller.RefAndInputSetting.IsInputRemByCode == false)
                {
                    return "RemText";
                }
                return "";
            }
            // 補助科目が中分類で超補助を持つなら「超補助欄名」を返す
            if (targetHojo.HojoType == HojoType.Cyu &&
                targetHojo.ShoCount > 1)
            {
                // Only a cyu with more than one sho sends focus to sho. A plain hojo, or a cyu
                // with 0 or 1 sho, moves on through its subject.
                return drCrDefine.BodyShoCodeName;
            }

            // 補助科目は入力されているが補助科目等により次に入力するセルが無い
            // 科目マスターから取得する
            BEKmk kmk = Controller.JournalMasters.GetKmk(targetHojo.KmkId, false);

            // The subject here is taken from the hojo's KmkId, not from the row's subject field.
            if (drCrMode == DrCrMode.Dr)
            {
                return GetNextCellName_TaxAndRem(kmk);
            }

            return GetNextCellName_TaxAndMoney(kmk);
        }

        #endregion
    }
}

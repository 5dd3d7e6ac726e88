/*
 * Static helpers for journal slips. They build numeric class codes from a date and a journal type,
 * pick the tax account Id for a tax code, and split a list into up to five blocks. They also
 * gather hojo and sho Ids from debit/credit rows, trim summary text and compute tax amounts. Tax
 * computation runs CalcTaxMoney, then RequiredCalcTaxMoney (which screens the mode, tax class and
 * account), then GetTaxRoundType (sho, hojo, kmk, then company rounding), then TaxTool.Calculate.
 * The methods share no state and work only on their arguments and the master container passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳伝票機能で使用する BusinessEntity クラスのヘルパー メソッドを提供します。
    /// </summary>
    public static class BEJournalTool
    {
        /// <summary>
        /// 仕訳ワークの日付処理分類コードを取得します。
        /// </summary>
        /// <param name="date">日付。</param>
        /// <param name="type">伝票タイプ。</param>
        /// <returns>仕訳ワークの日付処理分類コード。</returns>
        public static int GetDateClass(this IntDate date, JournalClass type) { return (int)type + (int)date * 100; }

        /// <summary>
        /// 仕訳ワークの月処理分類コードを取得します。
        /// </summary>
        /// <param name="date">日付。</param>
        /// <param name="type">伝票タイプ。</param>
        /// <returns>仕訳ワークの月処理分類コード。</returns>
        public static int GetMonthClass(IntDate date, JournalClass type) { return (int)type + (int)(date) / 100 * 100 * 100; }

        /// <summary>
        /// 科目の税項目IDを取得する。
        /// </summary>
        /// <param name="KaribaraiZei">借払消費税勘定科目</param>
        /// <param name="KariukeZei">仮受消費税勘定勘定科目</param>
        /// <param name="taxCode">期間中消費税コード</param>
        /// <returns>科目の税項目ID</returns>
        public static int GetTaxKmkId(BEKmk KaribaraiZei, BEKmk KariukeZei, string taxCode)
        {
            // -1 is returned only when either account is null. A null or empty tax code, or a code
            // whose first character is in neither set, yields 0, so callers can tell missing
            // accounts apart from having no tax account.
            int taxKmkId = -1;
            if (KaribaraiZei == null || KariukeZei == null)
            {
                return taxKmkId;
            }
            if (string.IsNullOrEmpty(taxCode))
            {
                return 0;
            }

            string strExemptCode = "BCDE";
            string str21TransitionalCode = "QRSTUVｳｴｵｶｷｸｹﾃﾄ";

            // Only the first character decides the result, and the rest of the code is ignored. It
            // is upper-cased, so a code starting with "b" becomes "B", is found in the first set
            // and maps to the KariukeZei Id.
            string exemptCode = taxCode[0].ToString().ToUpper();

            if (strExemptCode.Contains(exemptCode))
            {
                taxKmkId = KariukeZei.Id;
            }
            else if (str21TransitionalCode.Contains(exemptCode))
            {
                taxKmkId = KaribaraiZei.Id;
            }
            else
            {
                taxKmkId = 0;
            }

            return taxKmkId;
        }

        /// <summary>
        /// リストを5等分にして、分割したリストを格納したリストを返します。
        /// </summary>
        /// <typeparam name="T">リストの型</typeparam>
        /// <param name="targets">分割元リスト</param>
        /// <returns>分割して格納したリストを格納したリスト</returns>
        public static List<List<T>> CreateDelimitsBlock<T>(List<T> targets)
        {
            int recCount = targets.Count();
            // Block size is the count divided by five, rounded up. For 12 items the size is 3 and
            // blocks start at 0, 3, 6 and 9, giving four blocks, not five. For 0 items the size is
            // 0 and the loop breaks at once, returning an empty list.
            int oneBlock = (int)Math.Ceiling((decimal)recCount / 5);
            int fromBlock = 0;
            int readCountForm = oneBlock;

            List<List<T>> arrayJournalList = new List<List<T>>();
            for (int i = 0; i < 5; i++)
            {
                fromBlock = i * oneBlock;
                // Shrinks the last block to what remains. For 11 items (size 3) the block at 9
                // gets 2. At i = 4 the start, 12, is past the end, so the next check breaks before
                // GetRange is reached with a negative count.
                if (fromBlock + oneBlock >= recCount)
                {
                    readCountForm = recCount - fromBlock;
                }
                if (fromBlock >= recCount)
                {
                    break;
                }
                List<T> journalList = targets.GetRange(fromBlock, readCountForm);
                arrayJournalList.Add(journalList);
            }
            return arrayJournalList;
        }
        #region << 補助IDの取得メソッド >>
        /// <summary>
        /// 伝票の借方・貸方から補助IDリストを返す。
        /// 引数には、借方 科目ID/補助ID/内訳ID - 貸方 科目ID/補助ID/内訳ID の科目情報が必要。
        /// </summary>
        public static HashSet<int> CreateSlipHojoIdSet<T>(List<T> dataList) where T : IDrCrKmkAndHojo
        {
            // The HashSet keeps each Id once however many rows repeat it, and debit and credit
            // hojo and sho Ids all go into the same set.
            HashSet<int> hojoIdSet = new HashSet<int>();
            dataList.ForEach(drCrKmkAndHojo =>
            {
                hojoIdSet.Add(drCrKmkAndHojo.DrHojoId);
                hojoIdSet.Add(drCrKmkAndHojo.CrHojoId);
                hojoIdSet.Add(drCrKmkAndHojo.DrShoId);
                hojoIdSet.Add(drCrKmkAndHojo.CrShoId);
            });
            // 0 is treated as an unset Id and removed after collecting, so rows with no set Ids
            // give an empty set.
            hojoIdSet.Remove(0);
            return hojoIdSet;
        }

        /// <summary>
        /// 仕訳に必須である補助IDリストを返す
        /// </summary>
        /// <param name="dataList">補助ID取得をしたいリストデータ</param>
        /// <returns>補助IDリスト</returns>
        public static HashSet<int> CreateJournalHojoIdSet<T>(List<T> dataList) where T : IJournalKmkAndHojo
        {
            HashSet<int> hojoIdSet = new HashSet<int>();
            dataList.ForEach(drCrKmkAndHojo =>
            {
                hojoIdSet.Add(drCrKmkAndHojo.HojoId);
                hojoIdSet.Add(drCrKmkAndHojo.ShoId);
                hojoIdSet.Add(drCrKmkAndHojo.MatchHojoId);
                hojoIdSet.Add(drCrKmkAndHojo.MatchShoId);
            });

            // Same rule as above: duplicates across HojoId, ShoId and the Match Ids collapse, and
            // 0 is dropped as unset.
            hojoIdSet.Remove(0);

            return hojoIdSet;
        }

        /// <summary>
        /// 仕訳に必須である補助情報（科目、補助、内訳ID）のリストを作成する
        /// </summary>
        /// <param name="dataList">補助取得をしたいリストデータ</param>
        /// <returns>補助情報（科目、補助、内訳ID）リスト</returns>
        public static List<KmkIdInfo> CreateKmkIdInfoList<T>(List<T> dataList) where T : IDrCrKmkAndHojo
        {
            List<KmkIdInfo> kmkIdInfoList = new List<KmkIdInfo>();
            dataList.ForEach(data =>
            {
                // Each row adds two entries, debit first then credit, so the result has twice as
                // many entries as rows. Unlike the Id sets, nothing is deduplicated and entries
                // with 0 Ids are kept.
                kmkIdInfoList.Add(new KmkIdInfo { KmkId = data.DrKmkId, HojoId = data.DrHojoId, ShoId = data.DrShoId });
                kmkIdInfoList.Add(new KmkIdInfo { KmkId = data.CrKmkId, HojoId = data.CrHojoId, ShoId = data.CrShoId });
            });

            return kmkIdInfoList;
        }

        #endregion
        #region << 摘要の調整メソッド >>
        /// <summary>
        /// 摘要を伝票用に調整する
        /// </summary>
        /// <param name="remText">処理したい摘要</param>
        /// <returns>仕上がりの摘要</returns>
        /// <remarks>256 バイトまでに調整する</remarks>
        public static string AdjustRemTextLength(string remText)
        {
            return AdjustRemTextLength(remText, 256);
        }
        /// <summary>
        /// 摘要を引数で設定したバイトの分調整してかえす。
        /// </summary>
        /// <param name="remText">処理したい摘要</param>
        /// <param name="length">調整サイズ</param>
        /// <returns>仕上がりの摘要</returns>
        public static string AdjustRemTextLength(string remText, int length)
        {
            // Both the length check and the cut go through StringTool, so they use the same
            // measure. Longer text is cut from position 0 to the limit.
            if (StringTool.GetStringLength(remText) <= length)
            {
                return remText;
            }
            return StringTool.GetSubString(remText, 0, length);
        }
        #endregion
        #region << 税計算メソッド >>

        /// <summary>
        /// 税額計算を行います。
        /// </summary>
        /// <param name="taxClassId">計算に使用する税クラス</param>
        /// <param name="money">計算の元となる金額</param>
        /// <param name="taxCalcMode">税額計算モード</param>
        /// <param name="kmkId">税額計算を適用する科目の科目ID</param>
        /// <param name="hojoId">税額計算を適用する科目の補助ID</param>
        /// <param name="shoId">税額計算を適用する科目の内訳ID</param>
        /// <param name="journalMasterContainer">伝票系のマスタコンテナ</param>
        /// <returns>税明細金額</returns>
        /// <remarks>
        /// 端数処理モードは内訳、補助、科目、会社の順に優先して決定される。
        /// 税額計算が不要な場合は 0 を返す。
        /// </remarks>
        public static decimal CalcTaxMoney(int taxClassId, decimal money, TaxCalcMode taxCalcMode, int kmkId, int hojoId, int shoId, IInputSlipRefMasterContainer journalMasterContainer)
        {
            // This check must come first: it confirms the tax class exists in the container before
            // GetTaxClass is called. It returns false for modes and accounts that take no computed
            // tax.
            if (!RequiredCalcTaxMoney(taxClassId, kmkId, taxCalcMode, journalMasterContainer))
            {
                return decimal.Zero;
            }

            var taxClass = journalMasterContainer.GetTaxClass(taxClassId);

            // The sho Id is looked up through GetHojo just like the hojo Id. GetTaxRoundType then
            // takes the first of the four levels that does not defer to the company.
            TaxRoundType taxRoundMode = GetTaxRoundType(journalMasterContainer.Comp, journalMasterContainer.GetKmk(kmkId), journalMasterContainer.GetHojo(hojoId), journalMasterContainer.GetHojo(shoId));

            decimal taxMoney;
            // 既存制度への対応可能であれば
            if (journalMasterContainer.Comp.FromExemptAccountMode == FromExemptAccountMode.Auto)
            {
                // In Auto mode the tax class's InvoiceTransitionalApplicableDeductionRate goes to
                // TaxTool.Calculate as an extra argument. Otherwise only the amount, rate, mode
                // and rounding are passed.
                taxMoney = TaxTool.Calculate(money, taxClass.Rate, taxCalcMode, taxRoundMode, taxClass.InvoiceTransitionalApplicableDeductionRate);
            }
            else
            {
                taxMoney = TaxTool.Calculate(money, taxClass.Rate, taxCalcMode, taxRoundMode);
            }

            return taxMoney;
        }

        public static bool RequiredCalcTaxMoney(int taxClassId, int kmkId, TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer journalMasterContainer)
        {
            // NeedsCalcTaxMoneyMode is evaluated first, so an undefined mode throws before any Id
            // check. A 0 tax class or account Id means none is set, and a tax class missing from
            // the container also skips the calculation.
            if (!NeedsCalcTaxMoneyMode(taxCalcMode)
                || taxClassId == 0 || !journalMasterContainer.ContaintsTaxClass(taxClassId)
                || kmkId == 0)
            {
                return false;
            }
            // 納税額届出だけは特別処理なので計算しない
            // ユーザに税額は自由に入力してもらいたい。
            BEKmk kmk = journalMasterContainer.GetKmk(kmkId);
            // An account that cannot be found counts as needing no calculation rather than raising
            // an error.
            if (kmk == null || kmk.SpecialMode == KmkSpecialMode.TaxPaid || kmk.SpecialMode == KmkSpecialMode.TaxReceived)
            {
                return false;
            }

            return true;
        }

        private static bool NeedsCalcTaxMoneyMode(TaxCalcMode taxCalcMode)
        {
            // Only InclusiveTax and TaxFromTax lead to a computed amount. Any value outside the
            // four listed, such as a cast integer, falls through to the argument exception.
            switch (taxCalcMode)
            {
                case TaxCalcMode.InclusiveTax:
                case TaxCalcMode.TaxFromTax:
                    return true;

                case TaxCalcMode.ExclusiveTax:
                case TaxCalcMode.OnlyTax:
                    return false;
            }
            throw AccExceptionFactory.CreateArgumentException("taxCalcMode");
        }

        /// <summary>
        /// 内訳、補助、科目、会社の優先順位で、端数処理モードを取得する
        /// </summary>
        /// <param name="comp">会社情報</param>
        /// <param name="kmk">端数処理モード適用対象の科目情報</param>
        /// <param name="hojo">端数処理モード適用対象の補助情報</param>
        /// <param name="sho">端数処理モード適用対象の内訳情報</param>
        /// <returns>適用する端数処理モードを返す</returns>
        /// <remarks>
        /// 内訳、補助、科目の順に、会社設定に従う以外の端数処理モードが設定されていればそれを使用し、
        /// いずれにも設定されていなければ会社の端数処理モードを使用する。
        /// </remarks>
        public static TaxRoundType GetTaxRoundType(BEComp comp, BEKmk kmk, BEHojoSimple hojo, BEHojoSimple sho)
        {
            // A null level is skipped the same way as CarryOverCompTaxTiming. Example: sho null,
            // hojo set to CarryOverCompTaxTiming and kmk set to another mode gives the kmk mode.
            // comp is read only when all three defer.
            if (sho != null && sho.TaxRoundMode != TaxRoundType.CarryOverCompTaxTiming)
            {
                return sho.TaxRoundMode;
            }
            if (hojo != null && hojo.TaxRoundMode != TaxRoundType.CarryOverCompTaxTiming)
            {
                return hojo.TaxRoundMode;
            }
            if (kmk != null && kmk.TaxRoundMode != TaxRoundType.CarryOverCompTaxTiming)
            {
                return kmk.TaxRoundMode;
            }
            return comp.TaxRoundMode;
        }
        #endregion
    }
}

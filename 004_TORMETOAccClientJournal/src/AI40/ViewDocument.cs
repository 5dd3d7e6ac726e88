/*
 * Holds the screen state for transferring journal headers and their slip rows.
 * SetCurrentHeaderList rebuilds TransferImplementHeaderList, pairing each header with a check
 * flag, and the index-based methods then read or change those entries. Assigning InputSlipDataList
 * recomputes ExistsLockMaster, and the total properties sum debit (MainElements) and credit
 * (MatchElements) amounts over the slip rows or the dialog rows. The kmk, hojo, sho, bu and mgr
 * dictionaries are exposed again through the SelectedTerm properties, which return the same
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40 {
  /// <summary>
  /// 伝票データクラス
  /// </summary>
  /// <br>Note       : 伝票データクラス</br>
  internal sealed class ViewDocument : ReportViewDocument<List<BEJournalBookDetail>> {
    /// <summary>伝票計上対象データリスト</summary>
    public List<BEDealReceivedJournal> SelectedJournalDialogInputSlipDataList;

    /// <summary>伝票計上対象データリスト</summary>
    private List<BEDealReceivedJournal> _InputSlipDataList;

    /// <summary>科目辞書</summary>
    public Dictionary<int, BEKmk> KmkDict { get; set; }
    /// <summary>補助科目辞書</summary>
    public Dictionary<int, BEHojoSimple> HojoDict { get; set; }
    /// <summary>枝番辞書</summary>
    public Dictionary<int, BEHojoSimple> ShoDict { get; set; }
    /// <summary>部門辞書</summary>
    public Dictionary<int, BEBu> BuDict { get; set; }
    /// <summary>管理辞書</summary>
    public Dictionary<int, BEMgr> MgrDict { get; set; }

    /// <summary>伝票ヘッダオブジェクト</summary>
    public BEInputSlipHeader InputSlipHeader;

    /// <summary>
    /// HasNoExecuteData becomes true as soon as this list holds one entry; the constructor starts
    /// it empty.
    /// </summary>
    public List<TORMETO.Acc.BusinessEntity.BEDealData> NoExecuteDetailList;

    /// <summary>
    /// 伝票データクラスコンストラクタ
    /// </summary>
    /// <br>Note       : 伝票データクラスコンストラクタ</br>
    public ViewDocument() {
      // Created first because DataRowCount, CurrentHeaderList and the index methods read this list
      // without a null check.
      this.TransferImplementHeaderList = new List<BETransferImplementHeader>();
      this.InputSlipHeader = new BEInputSlipHeader();
      // A new header starts with JournalClass.Normal.
      InputSlipHeader.JournalClass = JournalClass.Normal;
      this.NoExecuteDetailList = new List<TORMETO.Acc.BusinessEntity.BEDealData>();
      this.SelectedJournalListViewDataList = new List<BEDealData>();
      this.SelectedJournalDialogInputSlipDataList = new List<BEDealReceivedJournal>();
      // Assigned through the property, not the field, so the setter runs and sets
      // ExistsLockMaster, which is false for this empty list.
      this.InputSlipDataList = new List<BEDealReceivedJournal>();
      this.KmkDict = new Dictionary<int, BEKmk>();
      this.HojoDict = new Dictionary<int, BEHojoSimple>();
      this.ShoDict = new Dictionary<int, BEHojoSimple>();
      this.BuDict = new Dictionary<int, BEBu>();
      this.MgrDict = new Dictionary<int, BEMgr>();
    }

    #region 再印刷実行用プロパティ
    /// <summary>対象データ件数</summary>
    public override int DataRowCount {
      get {
        // Counts every wrapped header, whether it is checked or not.
        return this.TransferImplementHeaderList.Count;
      }
    }
    #endregion

    /// <summary>未実行データが存在するかどうか</summary>
    public bool HasNoExecuteData {
      get { return (this.NoExecuteDetailList.Count > 0); }
    }

    /// <summary>対象伝票オブジェクト</summary>
    public BEInputSlip InputSlip { get; set; }

    /// <summary>
    /// 当期対象約定ヘッダリスト
    /// </summary>
    public List<BETransferImplementHeader> TransferImplementHeaderList { get; set; }

    /// <summary>
    /// リスト表示用データを取得する
    /// </summary>
    public List<BEDealData> SelectedJournalListViewDataList { get; set; }
    /// <summary>
    /// 当期対象科目辞書を取得する
    /// </summary>
    public Dictionary<int, BEKmk> SelectedTermKmkDict { get { return this.KmkDict; } }
    /// <summary>
    /// 当期対象補助科目辞書を取得する
    /// </summary>
    public Dictionary<int, BEHojoSimple> SelectedTermHojoDict { get { return this.HojoDict; } }
    /// <summary>
    /// 当期対象枝番辞書を取得する
    /// </summary>
    public Dictionary<int, BEHojoSimple> SelectedTermShoDict { get { return this.ShoDict; } }
    /// <summary>
    /// 当期対象部門辞書を取得する
    /// </summary>
    public Dictionary<int, BEBu> SelectedTermBuDict { get { return this.BuDict; } }

    /// <summary>
    /// 当期の約定対象ヘッダリストを取得する
    /// </summary>
    public List<BEDealData> CurrentHeaderList
    {
      // Builds a new list of the headers in their current order on each call, so adding to or
      // removing from the result leaves TransferImplementHeaderList unchanged.
      get { return this.TransferImplementHeaderList.Select(headerInfo => headerInfo.BEHeader).ToList(); }
    }

    /// <summary>
    /// 指定されたインデックス位置のヘッダデータを取得する
    /// </summary>
    /// <param name="index">対象インデックス位置</param>
    /// <returns>指定されたインデックス位置のヘッダデータ</returns>
    public BEDealData GetSelectedHeader(int index)
    {
      // The List indexer throws ArgumentOutOfRangeException unless 0 <= index < Count.
      return this.TransferImplementHeaderList[index].BEHeader;
    }

    /// <summary>
    /// Returns null only when the list is empty; on a non-empty list, an index outside the range
    /// still throws from the indexer.
    /// </summary>
    public BEDealData GetSelectedHeaderOrNull(int index)
    {
      BEDealData result = null;
      if (TransferImplementHeaderList.Count > 0) 
      { 
        result = TransferImplementHeaderList[index].BEHeader;
      }
      return result;
    }

    /// <summary>
    /// 指定するヘッダデータとチェックボックスの辞書から、当期約定ヘッダ情報を作成する
    /// </summary>
    /// <param name="headerList">対象ヘッダリスト</param>
    /// <param name="isCheckedDictionary">対象ヘッダのIdをキーにしたチェック可否の辞書</param>
    public void SetCurrentHeaderList(List<BEDealData> headerList, Dictionary<int, bool> isCheckedDictionary)
    {
      // Clearing first means a second call replaces the entries rather than appending duplicates.
      this.ClearData();

      // A header whose Id is in the dictionary takes the stored check value; otherwise it is
      // checked only when its State is Unexecuted. IsExistFlag records whether the Id was found.
      // For example, with {5:false}, an Unexecuted header 5 becomes unchecked with IsExistFlag
      // true, and an Unexecuted header 7 becomes checked with IsExistFlag false.
      headerList.ForEach(header => this.TransferImplementHeaderList.Add(new BETransferImplementHeader()
        {
          BEHeader = header,
          Checked = isCheckedDictionary.ContainsKey(header.Id)
                    ? isCheckedDictionary[header.Id]
                    : header.State == TransferState.Unexecuted,
          IsExistFlag = isCheckedDictionary.ContainsKey(header.Id)
        }));
    }

    /// <summary>
    /// データクラスメンバ変数初期化メソッド
    /// </summary>
    private void ClearData()
    {
      this.TransferImplementHeaderList.Clear();
    }

    /// <summary>
    /// 指定インデックス位置のチェック状態を設定する
    /// </summary>
    /// <param name="index">対象インデックス</param>
    /// <param name="isCheck">チェック状態</param>
    public void SetChecked(int index, bool isCheck)
    {
      // Writes into the wrapped entry in place; an index outside the list throws.
      this.TransferImplementHeaderList[index].Checked = isCheck;
    }

    /// <summary>
    /// 指定インデックス位置のチェック状態を取得する
    /// </summary>
    /// <param name="index">対象インデックス</param>
    /// <returns>対象インデックス位置のチェック状態</returns>
    public bool GetChecked(int index)
    {
      return this.TransferImplementHeaderList[index].Checked;
    }

    /// <summary>
    /// 対象の仕訳データが消費税関連の仕訳かどうか
    /// </summary>
    /// <param name="programId">プログラムID</param>
    /// <param name="index">対象Index位置</param>
    /// <returns>消費税関連の仕訳か</returns>
    /// <remarks>戻り値がtrueになるのは、以下の条件の場合とする</remarks>
    /// <remarks>「消費税同時計上」に自動取込の税計上行が行内に存在している行</remarks>
    public bool IsAutoTaxRow(string programId, int index) {
      // Throws when InputSlipDataList is null, before any index test.
      ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, InputSlipDataList);

      // An index equal to Count, or a negative one, gives false instead of an exception.
      if(InputSlipDataList.Count == index || index < 0) {
        return false;
      }
      // Only an index past Count throws. With 3 rows, index 3 returns false and index 4 throws.
      if(InputSlipDataList.Count < index) {
        throw AccExceptionFactory.CreateArgumentOutOfRangeException("index");
      }
      BEDealReceivedJournal journal = InputSlipDataList[index];
      ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, journal);

      // The row is judged by ReportController.IsAutoTaxRow, which takes the program id together
      // with the row.
      return ReportController.IsAutoTaxRow(programId, journal);
    }

    /// <summary>
    /// マスタのLockStatusの存在を取得する
    /// </summary>
    public bool ExistsLockMaster { get; private set; }

    /// <summary>
    /// True when at least one row has a department or account lock type other than
    /// MasterLockType.None; a null or empty list gives false.
    /// </summary>
    private bool ExistsLockMasterInDataList(List<BEDealReceivedJournal> inputSlipDataList)
    {
      bool result = false;
      if(inputSlipDataList != null) {
        result = inputSlipDataList.Any(data => data.BuLockType != MasterLockType.None || data.KmkLockType != MasterLockType.None);
      }
      return result;
    }

    public List<BEDealReceivedJournal> InputSlipDataList
    {
      get
      {
        return this._InputSlipDataList;
      }
      set
      {
        this._InputSlipDataList = value;
        // Recomputed only when a whole list is assigned, so adding rows to the current list or
        // editing them leaves ExistsLockMaster as it was.
        this.ExistsLockMaster = this.ExistsLockMasterInDataList(this._InputSlipDataList);
      }
    }

    /// <summary>
    /// 合計金額プロパティ【借方】
    /// </summary>
    public decimal DrTotalMoney
    {
      get { 
        // Debit side sums MainElements. Under ExcTax the tax is added, so Money 1000 with TaxMoney
        // 100 counts as 1100; any other mode counts 1000. A null list throws from Sum.
        decimal drMoney = 0;
        //借方集計（消費税集計が外税の場合は本体＋消費税=合計額となる以下Summitで計算）
        drMoney = InputSlipDataList.Sum<BEDealReceivedJournal>(
          (BEDealReceivedJournal target) =>
            target.MainElements.TaxCalcMode == TaxCalcMode.ExcTax
            ? target.MainElements.Money + target.MainElements.TaxMoney
            : target.MainElements.Money);
        return drMoney;
      }
    }

    /// <summary>
    /// 合計金額プロパティ【貸方】
    /// </summary>
    public decimal CrTotalMoney
    {
      get
      {
        // Credit side applies the same tax rule to MatchElements.
        decimal crMoney = 0;
        //貸方集計（消費税集計が外税の場合は本体＋消費税=合計額となる以下Summitで計算）
        crMoney = InputSlipDataList.Sum<BEDealReceivedJournal>(
          (BEDealReceivedJournal target) =>
            target.MatchElements.TaxCalcMode == TaxCalcMode.ExcTax
            ? target.MatchElements.Money + target.MatchElements.TaxMoney
            : target.MatchElements.Money);
        return crMoney;
      }
    }

    /// <summary>
    /// 合計金額差額プロパティ
    /// </summary>
    public decimal TotalDifferenceMoney
    {
      // Each read recomputes both sums. The result is positive when debit exceeds credit and zero
      // when balanced.
      get { return this.DrTotalMoney - this.CrTotalMoney; }
    }

    /// <summary>
    /// 合計金額プロパティ【借方】
    /// </summary>
    public decimal SelectedJournalDialogDrTotalMoney
    {
      get
      {
        // Same debit rule, applied to the dialog's own list, which is independent of
        // InputSlipDataList.
        decimal drMoney = 0;
        //借方集計（消費税集計が外税の場合は本体＋消費税=合計額となる以下Summitで計算）
        drMoney = SelectedJournalDialogInputSlipDataList.Sum<BEDealReceivedJournal>(
          (BEDealReceivedJournal target) =>
            target.MainElements.TaxCalcMode == TaxCalcMode.ExcTax
            ? target.MainElements.Money + target.MainElements.TaxMoney
            : target.MainElements.Money);
        return drMoney;
      }
    }

    /// <summary>
    /// 合計金額プロパティ【貸方】
    /// </summary>
    public decimal SelectedJournalDialogCrTotalMoney
    {
      get
      {
        // Credit total for the dialog rows, using MatchElements and the same ExcTax rule.
        decimal crMoney = 0;
        //貸方集計（消費税集計が外税の場合は本体＋消費税=合計額となる以下Summitで計算）
        crMoney = SelectedJournalDialogInputSlipDataList.Sum<BEDealReceivedJournal>(
          (BEDealReceivedJournal target) =>
            target.MatchElements.TaxCalcMode == TaxCalcMode.ExcTax
            ? target.MatchElements.Money + target.MatchElements.TaxMoney
            : target.MatchElements.Money);
        return crMoney;
      }
    }

    /// <summary>
    /// 合計金額差額プロパティ
    /// </summary>
    public decimal SelectedJournalDialogTotalDifferenceMoney
    {
      // Difference for the dialog rows only; this is debit minus credit, with the same sign
      // meaning as TotalDifferenceMoney.
      get { return this.SelectedJournalDialogDrTotalMoney - this.SelectedJournalDialogCrTotalMoney; }
    }

    /// <summary>
    /// 仕訳データの対象行インデックスを取得する
    /// </summary>
    /// <param name="journalHeaderId">約定ヘッダの識別ID</param>
    /// <param name="lineNumber">対象行番号</param>
    /// <returns>対象データ配列のIndex</returns>
    public int GetTargetDataIndex(int journalHeaderId, int lineNumber)
    {
      // First looks for the row with both the given header id and the given line number.
      int result = this.InputSlipDataList
                       .FindIndex(item => item.DealDataId == journalHeaderId && item.LineNumber == lineNumber);
      if (result >= 0)
      {
        return result;
      }

      // Falls back to the first row of that header whatever its line number, and returns -1 when
      // the header has no rows. For example, with rows (10,1) and (10,2), asking for (10,5)
      // returns 0.
      return this.InputSlipDataList.FindIndex(item => item.DealDataId == journalHeaderId);
    }
  }
}

/*
 * Lays out an H7600 report by overriding the hooks of PelrinixReportOutputDocumentBase. SetRowType
 * picks a layout row name for each record. NeedToNextPage and OnBeforeRecordOutput decide page
 * breaks, OnAfterRecordOutput inserts extra rows after a record, OnBeginPage sets PDF bookmarks,
 * and OnBeginItemPrint rewrites or blanks each named item's value and format. Several hooks read
 * the first condition in context.Header, cast context.Record to H7600OutputEntityHinmei and peek
 * at the previous or next record. The before- and after-output hooks rely on the AnyRowTypes list
 * that SetRowType fills, and two fields carry the last bookmarked values from page to page.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using static TORMETO.Pelrinix.BusinessEntity.BE7600Line;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
  /// <summary>
  /// Row-level decisions (layout name, page break, inserted rows) are made per record, while value
  /// formatting is made per item inside OnBeginItemPrint.
  /// </summary>
  public class ReportOutputDocumentHinmei : PelrinixReportOutputDocumentBase<BEH7600Condition>
  {
    /// <summary>
    /// Last denku written to BookMark1; starts at -1 so the first PDF page sets a bookmark for any
    /// non-negative denku value.
    /// </summary>
    short m_BookMarkDenku = -1;
    /// <summary>
    /// Last code written to BookMark2; null at start and after each denku change, so the
    /// second-level bookmark is rewritten under every new first-level one.
    /// </summary>
    string m_BookMarkCode;

    /// <summary>
    /// ページ先頭の出力タイミングにイベントを上げます。
    /// </summary>
    /// <param name="context">作成途中のドキュメント情報</param>
    protected override void OnBeginPage(DocumentContext context)
    {
      //// パラメータの取得
      List<BEH7600Condition> condition = context.Header as List<BEH7600Condition>;
      H7600OutputEntityHinmei dataRow = context.Record as H7600OutputEntityHinmei;
      // Without both the condition list and a typed record there is nothing to bookmark, so the
      // page is left as is.
      if (condition == null || dataRow == null)
        return;

      // Bookmarks are only set for PDF output; other output types skip the whole block.
      if (context.OutputType == OutputType.Pdf)
      {
        // Bookmark情報のセット
        if (condition[0].Key1 != KomokuID.None)
        {
          // Compared as int because the field is stored as short; a differing denku starts a new
          // first-level bookmark.
          if ((int)dataRow.denku != this.m_BookMarkDenku)
          {
            string DenkuMei = Define.EditDenkuForBookmark(dataRow.denku);
            context.BookMark1 = DenkuMei.Trim();
            this.m_BookMarkDenku = (short)dataRow.denku;
            // Clearing the code makes the next check always differ, so a row with the same code as
            // the previous section still gets its own BookMark2 under the new BookMark1.
            this.m_BookMarkCode = null;
          }
          if (dataRow.BookMarkCode != this.m_BookMarkCode)
          {
            string Code = string.Empty;
            // Blank_Bumon codes are formatted as department group codes using BumonKeta; every
            // other key item goes through EditCode with both name fields.
            if (condition[0].Key1 == KomokuID.Blank_Bumon)
              Code = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, dataRow.BookMarkCode, dataRow.BookMarkMei1);
            else
              Code = KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo, dataRow.BookMarkCode, dataRow.BookMarkMei1, dataRow.BookMarkMei2);
            context.BookMark2 = Code.Trim();
            // Remembered so later pages with the same code leave BookMark2 unset.
            this.m_BookMarkCode = dataRow.BookMarkCode;
          }
        }
        else if ((int)dataRow.denku != this.m_BookMarkDenku)
        {
          string DenkuMei = Define.EditDenkuForBookmark(dataRow.denku);
          context.BookMark1 = DenkuMei.Trim();
          this.m_BookMarkDenku = (short)dataRow.denku;
        }
      }
    }

    /// <summary>
    /// 行種別をセットします。
    /// </summary>
    /// <param name="context">作成途中のドキュメント情報</param>
    protected override void SetRowType(DocumentContext context)
    {
      // パラメータの取得
      List<BEH7600Condition> condition = context.Header as List<BEH7600Condition>;
      // Unlike OnBeginPage, there is no null check here: Header must be a non-empty condition list
      // and Record must be this entity type.
      H7600OutputEntityHinmei dataRow = context.Record as H7600OutputEntityHinmei;
      H7600OutputEntityHinmei prevEntity = context.PeekPreviousRecord() as H7600OutputEntityHinmei;

      // AnyRowTypes is rebuilt on every call so layouts from an earlier pass do not pile up;
      // OnBeforeRecordOutput and OnAfterRecordOutput both read this list.
      dataRow.AnyRowTypes.Clear();

      switch (dataRow.DataKubun)
      {
        // Date separator rows always use the header layout.
        case DataKubunType.日付区切:
          dataRow.RowType = "RowDefault_Hedar";
          break;
        case DataKubunType.明細:
          // Detail rows get one of ten layouts from MasterKubun and ZeiKubun; for example 歩引き with
          // 非課税 gives RowDefault4, and 金額手入力 splits only on whether Suryo is zero, ignoring the
          // tax kind.
          if (dataRow.MasterKubun == MasterType.通常 && (dataRow.ZeiKubun == ZeiType.外税 || dataRow.ZeiKubun == ZeiType.内税))
          {
            dataRow.RowType = "RowDefault1";
          }
          else if (dataRow.MasterKubun == MasterType.通常 && (dataRow.ZeiKubun == ZeiType.非課税 || dataRow.ZeiKubun == ZeiType.免税))
          {
            dataRow.RowType = "RowDefault2";
          }
          else if (dataRow.MasterKubun == MasterType.歩引き && (dataRow.ZeiKubun == ZeiType.外税 || dataRow.ZeiKubun == ZeiType.内税))
          {
            dataRow.RowType = "RowDefault3";
          }
          else if (dataRow.MasterKubun == MasterType.歩引き && (dataRow.ZeiKubun == ZeiType.非課税 || dataRow.ZeiKubun == ZeiType.免税))
          {
            dataRow.RowType = "RowDefault4";
          }
          else if (dataRow.MasterKubun == MasterType.マスター割引 && (dataRow.ZeiKubun == ZeiType.外税 || dataRow.ZeiKubun == ZeiType.内税))
          {
            dataRow.RowType = "RowDefault5";
          }
          else if (dataRow.MasterKubun == MasterType.マスター割引 && (dataRow.ZeiKubun == ZeiType.非課税 || dataRow.ZeiKubun == ZeiType.免税))
          {
            dataRow.RowType = "RowDefault6";
          }
          else if (dataRow.MasterKubun == MasterType.総額手入力 && (dataRow.ZeiKubun == ZeiType.外税 || dataRow.ZeiKubun == ZeiType.内税))
          {
            dataRow.RowType = "RowDefault7";
          }
          else if (dataRow.MasterKubun == MasterType.総額手入力 && (dataRow.ZeiKubun == ZeiType.非課税 || dataRow.ZeiKubun == ZeiType.免税))
          {
            dataRow.RowType = "RowDefault8";
          }
          else if (dataRow.MasterKubun == MasterType.金額手入力 && dataRow.Suryo == 0)
          {
            dataRow.RowType = "RowDefault9";
          }
          else if (dataRow.MasterKubun == MasterType.金額手入力 && dataRow.Suryo != 0)
          {
            dataRow.RowType = "RowDefault10";
          }
          else if (dataRow.DataKubun == DataKubunType.明細)
          {
            if (dataRow.ChoseigakuFlag == ChoseigakuType.調整 || dataRow.UchiZeiChoseigakuFlag == ChoseigakuType.調整)
            {
              // Consecutive adjustment rows alternate layouts using the previous record's RowType;
              // three in a row get Cyosei1, Cyosei2, Cyosei1. With no previous record the
              // null-conditional yields null, giving Cyosei1.
              if (prevEntity?.RowType == "RowDefaultSyohizeiCyosei1")
              {
                dataRow.RowType = "RowDefaultSyohizeiCyosei2";
              }
              else
              {
                dataRow.RowType = "RowDefaultSyohizeiCyosei1";
              }
            }
          }

          // 商品名2カスタマイズの場合
          if (condition[0].IsSyohinMei2 && !string.IsNullOrEmpty(dataRow.SyohinMei2))
            dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");

          // 規格またはカラーまたはサイズ列
          if (HasKikakuRow(condition[0], dataRow))
            dataRow.AnyRowTypes.Add("RowDefault_KikakuKataban");

          break;
        // Breakdown rows use their own layout; subtotal and total kinds fall through the switch
        // with RowType unchanged.
        case DataKubunType.明細内訳:
          dataRow.RowType = "RowUchiwake";
          break;
      }
    }

    /// <summary>
    /// 規格列の有り無し判定
    /// </summary>
    protected bool HasKikakuRow(BEH7600Condition condition, H7600OutputEntityHinmei dataRow)
    {
      // True when any one of the three enabled attributes has text; one shared line carries spec,
      // color and size together.
      if (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban))
        return true;
      if (condition.IsColor && !string.IsNullOrEmpty(dataRow.Color))
        return true;
      if (condition.IsSize && !string.IsNullOrEmpty(dataRow.Size))
        return true;
      return false;
    }

    /// <summary>
    /// 改ページ判定の実装を行います
    /// </summary>
    /// <param name="context">作成途中のドキュメント情報</param>
    /// <returns>改ページする場合はtrue｡それ以外はfalse｡</returns>
    protected override bool NeedToNextPage(DocumentContext context)
    {
      H7600OutputEntityHinmei dataRow = context.Record as H7600OutputEntityHinmei;
      H7600OutputEntityHinmei targetRow = context.PeekNextRecord() as H7600OutputEntityHinmei;
      // At the last record PeekNextRecord gives null and no break is forced here.
      if (dataRow != null && targetRow != null)
      {
        // 部門が異なる場合は改ページする
        if (dataRow.denku != targetRow.denku)
          return true;

        // キー項目が異なり ※次行が内訳行ではない場合は改ページする
        if (dataRow.Key1Code != targetRow.Key1Code && targetRow.DataKubun != DataKubunType.明細内訳)
          return true;
      }

      return false;
    }

    /// <summary>
    /// 1行印字前のイベント発生
    /// </summary>
    protected override void OnBeforeRecordOutput(DocumentContext context)
    {
      // Base handling runs first, so the checks below can override NextPage after it.
      base.OnBeforeRecordOutput(context);

      H7600OutputEntityHinmei dataRow = context.Record as H7600OutputEntityHinmei;
      if (dataRow == null)
        return;

      switch (dataRow.DataKubun)
      {
        case DataKubunType.明細:   // 明細
          // A copy is made so adding RowType does not change the record's own AnyRowTypes, which
          // OnAfterRecordOutput later iterates to insert rows.
          List<string> anyRowTypes = new List<string>(dataRow.AnyRowTypes);
          anyRowTypes.Add(dataRow.RowType);
          // The main layout and all its extra layouts must fit together; if they don't, the whole
          // group moves to the next page instead of splitting.
          if (!context.IsPrintAbleRow(anyRowTypes))
            context.NextPage = true;
          break;
        case DataKubunType.単位小計:
        case DataKubunType.単位小計_S:
        case DataKubunType.日計:      // 日計
        case DataKubunType.日計_S:
        case DataKubunType.期間小計:  // 期間小計
        case DataKubunType.期間小計_S:
          // Subtotal and total rows check their own PrintableRowNames and break the page only when
          // those don't fit.
          if (context.IsPrintAbleRow(dataRow.PrintableRowNames))
            break;
          context.NextPage = true;
          break;
      }
    }

    /// <summary>
    /// 1行印字後のイベント発生
    /// </summary>
    protected override void OnAfterRecordOutput(DocumentContext context)
    {
      //// パラメータの取得
      List<BEH7600Condition> condition = context.Header as List<BEH7600Condition>;
      H7600OutputEntityHinmei dataRow = context.Record as H7600OutputEntityHinmei;
      H7600OutputEntityHinmei targetRow = context.PeekNextRecord() as H7600OutputEntityHinmei;
      // At the last record no rows are inserted at all, neither blanks nor the extra layouts from
      // AnyRowTypes.
      if (targetRow == null)
        return;

      // A blank row separates a non-breakdown row from the first breakdown row after it; it is
      // inserted before the extra layouts in call order.
      if (dataRow.DataKubun != DataKubunType.明細内訳 && targetRow != null && targetRow.DataKubun == DataKubunType.明細内訳)
      {
        // 空行出力
        this.InsertRow(new H7600OutputEntityHinmei(dataRow) { RowType = "RowBlank" });
      }

      switch (dataRow.DataKubun)
      {
        case DataKubunType.明細: // 明細
          // Each extra layout becomes its own inserted row built from the current record, so item
          // printing for names like SyohinMei2 and KikakuKataban reads the same data.
          dataRow.AnyRowTypes.ForEach(type =>
          {
            this.InsertRow(new H7600OutputEntityHinmei(dataRow) { RowType = type });
          });
          // 空行出力
          if (dataRow.HeaderId != targetRow.HeaderId && targetRow.DataKubun == DataKubunType.日付区切)
          {
            this.InsertRow(new H7600OutputEntityHinmei(dataRow) { RowType = "RowBlank" });
          }
          break;
        case DataKubunType.単位小計:
        case DataKubunType.単位小計_S:
        case DataKubunType.日計:      // 日計
        case DataKubunType.日計_S:
          // 空行出力
          if (targetRow.DataKubun == DataKubunType.日付区切)
          {
            this.InsertRow(new H7600OutputEntityHinmei(dataRow) { RowType = "RowBlank" });
          }
          break;
      }
    }

    /// <summary>
    /// 要素印刷の直前のイベント発生
    /// </summary>
    /// <param name="context">作成途中のドキュメント情報</param>
    protected override void OnBeginItemPrint(DocumentContext context)
    {
      base.OnBeginItemPrint(context);

      // Items without a name are left with the value the base gave them.
      if (string.IsNullOrEmpty(context.Item.Name))
        return;

      // パラメータの取得
      List<BEH7600Condition> condition = context.Header as List<BEH7600Condition>;
      H7600OutputEntityHinmei dataRow = context.Record as H7600OutputEntityHinmei;
      H7600OutputEntityHinmei prevEntity = context.PeekPreviousRecord() as H7600OutputEntityHinmei;

      string caption = string.Empty;

      switch (context.Item.OutputClass)
      {
        case OutputClass.Text:
          switch (context.Item.Name)
          {
            case "SubTitle":
              // Denku values not listed leave the item's value unchanged.
              switch (dataRow.denku)
              {
                case Denku.Kake:
                  context.Item.Value = "掛  売";
                  break;
                case Denku.Genkin:
                  context.Item.Value = "現  収";
                  break;
                case Denku.Card:
                  context.Item.Value = "カード";
                  break;
                case Denku.Sonota:
                  context.Item.Value = "その他";
                  break;
                case Denku.Credit:
                  context.Item.Value = "ｸﾚｼﾞｯﾄ";
                  break;
              }
              break;
            case "Key1Title":
              if (condition[0].Key1 != KomokuID.None)
              {
                // Printed as the key item's title, a full-width colon, then the formatted code and
                // name; nothing is set when no key item is chosen.
                string KomokuIdTitle = KomokuEdit.EditBunruiId(condition[0].Key1, condition[0].SysInfo, true);
                string Code = string.Empty;
                if (condition[0].Key1 == KomokuID.Blank_Bumon)
                  Code = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                else
                  Code = KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                context.Item.Value = KomokuIdTitle + @"：" + Code;
              }
              break;
            case "TitleOther":
              context.Item.Value = KomokuEdit.EditDateFromTo(condition[0].SysInfo.Nengo, condition[0].CalcDateFrom, condition[0].CalcDateTo);
              break;
            case "DenpyoHeaderCaption":
              int den = -1, dept = -1;
              // Column header widths follow the configured digit counts. With DenpyoNoKeta _8桁,
              // BumonKeta 3 and TantosyaKeta 4: den is 8, dept is raised to its minimum of 4, so
              // "伝票No" is padded to 6 characters, "部門" and "担当" to 2.
              switch (condition[0].SysInfo.DenpyoNoKeta)
              {
                case DenpyoNoKetaType._6桁:
                  den = 6;
                  break;
                case DenpyoNoKetaType._8桁:
                  den = 8;
                  break;
              }
              dept = (condition[0].SysInfo.BumonKeta >= 4) ? condition[0].SysInfo.BumonKeta : 4;
              context.Item.Value = "伝票No".PadLeft(den - 2) + " " + "部門".PadRight(dept - 2) + " " + "担当".PadRight(condition[0].SysInfo.TantosyaKeta - 2) + "     得 意 先";
              break;
            case "Irisu":
              context.Item.Value = condition[0].SysInfo.IrisuMei;
              break;
            case "Hakosu":
              context.Item.Value = condition[0].SysInfo.HakosuMei;
              break;
          }
          break;
        case OutputClass.Body:
          switch (context.Item.Name)
          {
            case "Ku":
              // Adjustment rows leave the classification column blank; other rows print Ku as a
              // short integer.
              if (dataRow.ChoseigakuFlag == BEH7600.ChoseigakuType.調整 || dataRow.UchiZeiChoseigakuFlag == ChoseigakuType.調整)
              {
                context.Item.Value = null; // 調整額の場合は未表示とする
              }
              else
              {
                context.Item.Value = Convert.ToInt16(dataRow.Ku);
              }
              break;
            case "TotalTitle":
              string buf = string.Empty;
              // The lower (non-_S) and upper (_S) rows of each total pair are mutually exclusive:
              // with a per-rate breakdown the label goes on the lower row, otherwise on the upper
              // row, so each total shows its label once.
              bool IsTaxEach = condition[0].IsZeiRitsu && condition[0].IsZeiRitsuBetsuUchiwake;

              switch (dataRow.DataKubun)
              {
                case DataKubunType.日計: // 下部
                  context.Item.Value = (IsTaxEach) ? "【日        計】" : string.Empty;
                  break;
                case DataKubunType.日計_S: // 上部
                  context.Item.Value = (IsTaxEach) ? string.Empty : "【日        計】";
                  break;
                case DataKubunType.期間小計: // 下部
                  context.Item.Value = (IsTaxEach) ? "【期 間  合 計】" : string.Empty;
                  break;
                case DataKubunType.期間小計_S: // 上部
                  context.Item.Value = (IsTaxEach) ? string.Empty : "【期 間  合 計】";
                  break;
              }
              break;
            case "Irisu":
              decimal num = 0;
              // Non-numeric or missing values are left as they are and get no digit format.
              if (context.Item.Value == null || !decimal.TryParse(context.Item.Value.ToString(), out num))
                return;
              SetDigitFormat(context, dataRow.IrisuKeta);
              // Zeroing OverflowLength together with the digit format is done for both Irisu and
              // Hakosu.
              context.Item.OverflowLength = 0;
              break;
            case "Hakosu":
              decimal num1 = 0;
              if (context.Item.Value == null || !decimal.TryParse(context.Item.Value.ToString(), out num1))
                return;
              SetDigitFormat(context, dataRow.HakosuKeta);
              context.Item.OverflowLength = 0;
              break;
            case "Suryo":
              if (dataRow.ChoseigakuFlag == BEH7600.ChoseigakuType.調整 || dataRow.UchiZeiChoseigakuFlag == ChoseigakuType.調整)
                context.Item.Value = null; // 調整額の場合は未表示とする
              else
                this.SetDigitFormat(context, dataRow.SuryoKeta);
              break;
            case "Tanka":
              if (dataRow.ChoseigakuFlag == BEH7600.ChoseigakuType.調整 || dataRow.UchiZeiChoseigakuFlag == ChoseigakuType.調整)
                context.Item.Value = null; // 調整額の場合は未表示とする
              else if (dataRow.Tanka == 0)
                context.Item.Value = null; // 明細内訳行の場合は不表示
              else
                this.SetDigitFormat(context, dataRow.TankaKeta);
              break;
            case "Tani":
              // Gross-entry rows with a quantity show a fixed unit label in place of the stored
              // unit.
              if (dataRow.MasterKubun == MasterType.総額手入力 && dataRow.Suryo != 0)
                context.Item.Value = "％ﾚｽ";
              break;
            case "kingaku":
              // A zero amount is blanked only for amount-entry rows, adjustment rows and 対象外 rows
              // carrying an out-of-period correction; other zero amounts keep their value.
              if (dataRow.kingaku == 0)
              {
                if (dataRow.MasterKubun == MasterType.金額手入力 || dataRow.ChoseigakuFlag == BEH7600.ChoseigakuType.調整 
                  || dataRow.UchiZeiChoseigakuFlag == ChoseigakuType.調整 || (dataRow.ZeiKubun == ZeiType.対象外 && dataRow.HoseiKikanGaiGokei != 0)
                  || (dataRow.ZeiKubun == ZeiType.対象外 && dataRow.UchiZeiHoseiKikanGaiGokei != 0))
                  context.Item.Value = null; // 額が""の場合は未表示とする
              }
              break;
            case "ZeiRitsu":
              string taxSign = string.Empty;
              // Lower total rows with a zero rate but a nonzero tax amount are labelled 非課税 and
              // lose their numeric format.
              if (dataRow.ZeiRitsu == 0 && dataRow.SotoZeigaku2 != 0)
              {
                if (dataRow.DataKubun == DataKubunType.単位小計 || dataRow.DataKubun == DataKubunType.日計
                    || dataRow.DataKubun == DataKubunType.期間小計)
                {
                  context.Item.Value = "非課税";
                  context.Item.Format = string.Empty;
                  return;
                }
              }
              // Because && binds tighter than ||, this reads: rate is zero, or this is a
              // non-detail row repeating the previous row's kind, rate and tax kind. Two daily
              // total rows in a row with the same rate and kind show the rate only on the first.
              if (dataRow.ZeiRitsu == 0 || dataRow.DataKubun != DataKubunType.明細 && dataRow.DataKubun == prevEntity.DataKubun && dataRow.ZeiRitsu == prevEntity.ZeiRitsu && dataRow.ZeiSyubetsu == prevEntity.ZeiSyubetsu)
              {
                context.Item.Value = null;
                return;
              }
              // Normal rates use a plain sign format; reduced rates append the mark configured in
              // SysInfo. Any other tax kind throws.
              switch (dataRow.ZeiSyubetsu)
              {
                // 2016/11/24 軽減税率対応
                case TaxKind.Normal:
                  taxSign = "Z.9　";
                  break;
                case TaxKind.Reduced:
                  taxSign = "Z.9" + condition[0].SysInfo.KeigenZeiritsuMark;
                  break;
                default:
                  throw new TormetoArgumentException("想定外のTaxKindが渡されました。");
              }
              context.Item.Value = StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat(taxSign), dataRow.ZeiRitsu);
              break;
            case "Syohizei":
              decimal syohizei = 0;
              // 対象外 rows show no tax; the other four kinds are each handled below.
              switch (dataRow.ZeiKubun)
              {
                case ZeiType.対象外:
                  context.Item.Value = null;
                  break;
                case ZeiType.外税:
                  switch (dataRow.DataKubun)
                  {
                    case DataKubunType.明細:
                      // For detail rows an adjustment shows the correction amount Hosei instead of
                      // the computed tax.
                      syohizei = (dataRow.ChoseigakuFlag == BEH7600.ChoseigakuType.調整) ?
                        dataRow.Hosei : dataRow.SotoZeigaku2;
                      break;
                    case DataKubunType.単位小計:
                    case DataKubunType.単位小計_S:
                    case DataKubunType.日計:
                    case DataKubunType.日計_S:
                    case DataKubunType.期間小計:
                    case DataKubunType.期間小計_S:
                      syohizei = dataRow.SotoZeigaku2;
                      if (dataRow.kingaku == 0 && syohizei == 0)
                      { // 金額が0で消費税額が0の場合は印刷しない
                        context.Item.Value = null;
                        return;
                      }
                      break;
                  }
                  context.Item.Value = syohizei;
                  // The angle-bracket format marks outside tax; inside tax below uses parentheses.
                  context.Item.Format = "<S,SSS,SSS,SS9>";

                  SetMinusColor(syohizei, context);
                  break;

                case ZeiType.内税:
                  switch (dataRow.DataKubun)
                  {
                    case DataKubunType.明細:
                      // Same rule as outside tax, using the inside-tax correction when flagged.
                      syohizei = (dataRow.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.調整) ?
                        dataRow.UchiZeiHosei : dataRow.UchiZeigaku2;
                      break;
                    case DataKubunType.単位小計:
                    case DataKubunType.単位小計_S:
                    case DataKubunType.日計:
                    case DataKubunType.日計_S:
                    case DataKubunType.期間小計:
                    case DataKubunType.期間小計_S:
                      syohizei = dataRow.UchiZeigaku2;
                      if (dataRow.kingaku == 0 && syohizei == 0)
                      { // 金額が0で消費税額が0の場合は印刷しない
                        context.Item.Value = null;
                        return;
                      }
                      break;
                  }
                  context.Item.Value = syohizei;
                  // Any DataKubun not listed above leaves syohizei at 0 and prints zero in this
                  // format.
                  context.Item.Format = "(S,SSS,SSS,SS9)";

                  SetMinusColor(syohizei, context);
                  break;

                case ZeiType.非課税:
                  switch (dataRow.DataKubun)
                  {
                    case DataKubunType.単位小計:
                    case DataKubunType.日計:		// 日計
                    case DataKubunType.期間小計:
                      // Lower total rows that still carry a computed tax amount print it with the
                      // outside-tax format instead of the 非課税 label.
                      if (dataRow.SotoZeigaku2 != 0)
                      { // 一旦消費税額を算出していれば税額をセット
                        context.Item.Value = dataRow.SotoZeigaku2;
                        context.Item.Format = "<S,SSS,SSS,SS9>";

                        SetMinusColor(dataRow.SotoZeigaku2, context);
                        return;
                      }
                      else if (dataRow.kingaku == 0)
                      { // 額が""の場合は未表示とする
                        context.Item.Value = null;
                        return;
                      }
                      break;
                    case DataKubunType.単位小計_S:
                    case DataKubunType.日計_S:
                    case DataKubunType.期間小計_S:
                      if (dataRow.kingaku == 0)
                      { // 額が""の場合は未表示とする
                        context.Item.Value = null;
                        return;
                      }
                      break;
                  }
                  // Detail rows and totals with a nonzero amount end here with the label.
                  context.Item.Value = "非課税";
                  break;

                case ZeiType.免税:
                  switch (dataRow.DataKubun)
                  {
                    case DataKubunType.明細:			// 明細行
                      // Tax-exempt detail rows keep whatever value the item already had.
                      return;
                    case DataKubunType.単位小計:
                    case DataKubunType.単位小計_S:
                    case DataKubunType.日計:
                    case DataKubunType.日計_S:
                    case DataKubunType.期間小計:
                    case DataKubunType.期間小計_S:
                      if (dataRow.kingaku == 0)
                      {
                        context.Item.Value = null;
                        return;
                      }
                      break;
                  }
                  context.Item.Value = "免税";
                  break;
              }
              break;
            case "Biko":
              // 明細行 ※調整行以外の場合
              decimal hoseiValue;
              var Hosei = GetHoseiValue(dataRow);
              // An empty display string means there is no correction to show, and the item is left
              // unchanged.
              if (Hosei.Item2 != string.Empty)
              {
                context.Item.Value = Hosei.Item2;
                hoseiValue = Hosei.Item1;
                SetMinusColor(hoseiValue, context);
              }
              else
              {
                return;
              }
              break;
            case "Hosei":
              // 調整行の場合
              var HoseiIndent = GetHoseiValue(dataRow);
              // Unlike Biko, an empty result blanks the item; the returned amount is then 0, so no
              // minus color is set.
              if (HoseiIndent.Item2 != string.Empty)
                context.Item.Value = HoseiIndent.Item2;
              else
                context.Item.Value = null;
              hoseiValue = HoseiIndent.Item1;
              SetMinusColor(hoseiValue, context);
              break;
            case "HoseiGokei":
              var Hosei2 = 0m;
              string Format = null;
              // The first nonzero of four totals is used, outside tax before inside tax and
              // in-period before out-of-period. In-period sums use braces and out-of-period sums
              // use square brackets, matching GetHoseiValue. If all four are zero the item is
              // blank.
              if (dataRow.HoseiKikanNaiGokei != 0)
              {
                Hosei2 = dataRow.HoseiKikanNaiGokei;
                Format = "{S,SSS,SSS,SS9}";
              }
              else if (dataRow.HoseiKikanGaiGokei != 0)
              {
                Hosei2 = dataRow.HoseiKikanGaiGokei;
                Format = "[S,SSS,SSS,SS9]";
              }
              else if (dataRow.UchiZeiHoseiKikanNaiGokei != 0)
              {
                Hosei2 = dataRow.UchiZeiHoseiKikanNaiGokei;
                Format = "{S,SSS,SSS,SS9}";
              }
              else if (dataRow.UchiZeiHoseiKikanGaiGokei != 0)
              {
                Hosei2 = dataRow.UchiZeiHoseiKikanGaiGokei;
                Format = "[S,SSS,SSS,SS9]";
              }
              else
              {
                context.Item.Value = null;
                return;
              }
              context.Item.Value = StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat(Format), Hosei2);
              SetMinusColor(Hosei2, context);
              return;
            case "Ararieki":
              if (!IsDisplayArarieki(dataRow))
                context.Item.Value = null;
              break;
            case "RiekiRitsu":
              if (!IsDisplayRiekiRitsu(dataRow))
                context.Item.Value = null;
              break;
            case "SyohinMei":
              // The name is cut to the configured display digits before the code is optionally put
              // in front.
              var syohinMei = KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei, condition[0].SyohinMeiDisplayDigits);
              if (condition[0].IsScd)
              {
                context.Item.Value = KomokuEdit.EditCode(KomokuID.cKomokuID_SyohinCode, condition[0].SysInfo, dataRow.SyohinCode, syohinMei);
              }
              else
              {
                context.Item.Value = syohinMei;
              }
              break;
            case "SyohinMei2":
              // スペース部分の挿入
              caption = "";
              // Indents by SyohinKeta + 2 spaces when codes are shown (SyohinKeta 6 gives 8
              // spaces), otherwise by none.
              caption = caption.PadLeft(condition[0].IsScd ? condition[0].SysInfo.SyohinKeta + 2 : 0);
              context.Item.Value = caption + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, condition[0].SyohinMei2DisplayDigits);
              break;
            case "KikakuKataban":
              caption = "";
              caption = caption.PadLeft(condition[0].IsScd ? condition[0].SysInfo.SyohinKeta + 2 : 0);
              // Spec, color and size are joined into one string, with only the spec cut to its
              // display digits.
              context.Item.Value = caption + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, condition[0].KikakuKatabanDisplayDigits), dataRow.Color, dataRow.Size, condition[0]);
              break;
          }
          break;
      }
    }

    /// <summary>
    /// 調整フラグによるの調整額表示処理
    /// </summary>
    /// <param name="outputEntity">表示情報</param>
    /// <returns>0:調整額 1:調整額の表示文字列</returns>
    private Tuple<decimal, string> GetHoseiValue(H7600OutputEntityHinmei outputEntity)
    {
      // Returns the amount with its display string; both are zero/empty when neither correction is
      // set.
      if (outputEntity.Hosei == 0m && outputEntity.UchiZeiHosei == 0m)
        return new Tuple<decimal, string>(0m, string.Empty);	// 調整額がない場合は"" 

      // The outside-tax correction wins when nonzero, and its flag is taken from the same side so
      // amount and flag always match.
      BEH7600.ChoseigakuType choseigakuFlag = (outputEntity.Hosei != 0) ? outputEntity.ChoseigakuFlag : outputEntity.UchiZeiChoseigakuFlag;
      decimal hosei = (outputEntity.Hosei != 0) ? outputEntity.Hosei : outputEntity.UchiZeiHosei;

      switch (choseigakuFlag)
      {
        case ChoseigakuType.調整しない:
          return new Tuple<decimal, string>(0m, string.Empty);
        // Amount-only corrections are hidden on detail rows but shown in square brackets on total
        // rows.
        case ChoseigakuType.金額のみ調整:
          if (outputEntity.DataKubun == BEH7600.DataKubunType.明細)
            return new Tuple<decimal, string>(0m, string.Empty);	// 明細の場合は""を返す

          return new Tuple<decimal, string>(hosei, StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat("[S,SSS,SSS,SS9]"), hosei));
        case ChoseigakuType.調整:
          // Full adjustments are shown in braces on any row kind.
          return new Tuple<decimal, string>(hosei, StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat("{S,SSS,SSS,SS9}"), hosei));
      }
      // Flag values outside the three cases throw.
      throw new TormetoArgumentException("想定外のBEH7600.ChoseigakuTypeが渡されました。");
    }

    /// <summary>
    /// 粗利益金額を表示するかどうかを返します
    /// </summary>
    /// <param name="dataRow">表示レコード情報</param>
    /// <returns>True:表示する False:表示しない</returns>
    private bool IsDisplayArarieki(H7600OutputEntityHinmei dataRow)
    {
      // A zero-amount adjustment row hides gross profit; a nonzero amount keeps it visible even
      // when flagged.
      if (dataRow.kingaku == 0)
      {
        // 表示する時(調整ありで調整を表示)の条件　JunUriageは金額計のみの値が入るためつかえない。
        //  （但し金額に数字がある場合、もしくは行区分がマスター割引区分・金額手入力区分の場合は非表示）
        //  （その他の場合は表示する）
        if (dataRow.ChoseigakuFlag == ChoseigakuType.調整 || dataRow.UchiZeiChoseigakuFlag == ChoseigakuType.調整)
        {
          return false;
        }
      }
      switch (dataRow.MasterKubun)
      {
        case MasterType.マスター割引: // マスター割引は粗利益金額表示なし
        case MasterType.金額手入力: // 金額手入力は粗利益金額表示なし
          // Master discount and amount-entry rows never show gross profit; every other master
          // kind, including total rows, does.
          return false;
      }
      return true;
    }

    /// <summary>
    /// 粗利率を表示するかを返します
    /// </summary>
    /// <param name="dataRow">表示レコード情報</param>
    /// <returns>True:表示する False:表示しない</returns>
    private bool IsDisplayRiekiRitsu(H7600OutputEntityHinmei dataRow)
    {
      // Detail rows and the six total kinds have separate rules; any other row kind never shows a
      // rate.
      switch (dataRow.DataKubun)
      {
        case DataKubunType.明細: // 明細行
          switch (dataRow.MasterKubun)
          {
            case MasterType.通常:
              // 通常品：粗利区分が固定の場合は表示しない。
              if (dataRow.Ku == Ku.Kotei)
              {
                return false;
              }
              break;
            case MasterType.マスター割引:
            case MasterType.総額手入力:
            case MasterType.金額手入力:
              return false;
          }
          if (dataRow.kingaku == 0)
          {
            return false;
          }
          // 粗利金額の符号が反対の場合(赤伝票区分と符号が一致していない)
          if (dataRow.Ararieki > 0 && dataRow.kingaku < 0)
          {
            return false;
          }
          // 調整対象行は表示しない
          if (dataRow.ChoseigakuFlag == ChoseigakuType.調整)
          {
            return false;
          }
          break;
        case DataKubunType.単位小計: // 単位小計行
        case DataKubunType.単位小計_S: // 単位小計行
        case DataKubunType.日計: // 日計行
        case DataKubunType.日計_S: // 日計行
        case DataKubunType.期間小計: // 期間小計行
        case DataKubunType.期間小計_S: // 期間小計行
          // 純売上０なら表示しない
          if (dataRow.JunUriage == 0)
          {
            return false;
          }
          // 粗利益金額の符号が反対の場合(赤伝票区分と符号が一致していない)
          if (dataRow.Ararieki > 0 && dataRow.JunUriage < 0)
          {
            return false;
          }
          break;
        default:
          return false;
      }
      return true;
    }

    /// <summary>
    /// マイナス金額表示項目にマイナス表示属性を設定
    /// </summary>
    /// <param name="value">判定する値</param>
    /// <param name="context">設定対象となるコンテキストオブジェクト</param>
    private static void SetMinusColor(decimal value, DocumentContext context)
    {
      // Only turns the minus color on; it is never set to false here.
      if (value < 0)
      {
        context.Item.UseMinusColor = true;
      }
    }
  }
}

/*
 * Turns a sequence of H6C00OutputEntity records into either a printed page layout or an Excel
 * sheet, with every record tagged by a DataKubun that decides how it is drawn. SetRowType picks
 * each record's main row template and lists any extra rows in entity.AnyRowTypes. The OnBeginItem
 * hooks then fill field values by item name, using options from the first BEH6C00Condition in
 * context.Header. For printed output, OnBeforeRecordOutput and OnAfterRecordOutput add total
 * lines, blank separators and the AnyRowTypes rows around each record, and NeedToNextPage forces
 * page breaks. Those printed-only hooks return early for Excel, so Excel gets one row per record.
 */
using System.Collections.Generic;
using System.Drawing;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.UITools;
using DataKubunType = TORMETO.Pelrinix.BusinessEntity.BEH6C00.DataKubunType;


namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    partial class H6C00OutputDocument : PelrinixReportOutputDocumentBase
        <BEH6C00Condition>
    {
        /// <summary>
        /// 部門グループの項目ID
        /// </summary>
        private const int BumonGroupKomokuId = 148;

    	/// <summary>
    	/// コンストラクタ
    	/// </summary>
    	public H6C00OutputDocument()
    		: base()
    	{
    	}
    	
    	#region 帳票ページ
    	protected override void OnBeginPage(DocumentContext context)
    	{
    		base.OnBeginPage(context);
    		
    		// The sheet name is set only for Excel; for printed output, the work done by
    		// base.OnBeginPage is all that happens.
    		if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
    		{
    			context.SheetName = "未入金売上明細表";
    		}
    	}
        #endregion
        
        #region 行種類
        /// <summary>
        /// 行種類決定
        /// </summary>
        /// <param name="context"></param>
        protected override void SetRowType(DocumentContext context)
        {
            //明細データバインド
            H6C00OutputEntity entity = context.Record as H6C00OutputEntity;

            // The 伝票 branch below only appends to AnyRowTypes, so clearing first stops extras from
            // a previous call on the same record from piling up. Every other branch leaves the
            // list empty.
            entity.AnyRowTypes.Clear();

            // Each DataKubun maps to one row template. Under Excel, the four subtotal kinds all
            // become RowKeyTotal. 得意先, 納入先, キー合計１, 範囲消費税 and 範囲 get the same template for both
            // outputs. A DataKubun not listed leaves RowType as it was.
            switch (entity.DataKubun)
            {
            #region データ区分

                case DataKubunType.得意先:
                    entity.RowType = RowType.RowKey2;
                    break;
                case DataKubunType.納入先:
                    entity.RowType = RowType.RowKey3;
                    break;
                case DataKubunType.伝票:
                    
					// Only element 0 of the header list is read, and only in the non-Excel path
					// below; the Excel branch breaks before any indexing.
					List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;
					
                    // For Excel, a 伝票 record is a single RowDefault row with no extras, so the
                    // SyohinMei2 and 規格 checks are skipped.
                    if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
                    {
                        entity.RowType = RowType.RowDefault;
                        break;
                    }
                    else if (entity.IsTopRowInDenpyo)   //改行なし外税
                    {
                        // The first record of a slip prints RowDefault and queues RowDefault2 as
                        // an extra; later records in the slip print only RowDefault2. Example: a
                        // three-record slip gives RowDefault + RowDefault2, then RowDefault2, then
                        // RowDefault2, before any optional rows.
                        entity.RowType = RowType.RowDefault;
                        entity.AnyRowTypes.Add(RowType.RowDefault2);
                    }
                    else
                    {
                        entity.RowType = RowType.RowDefault2;
                    }
                    
                    // Extras are appended in a fixed order: RowDefault2 (top record only), then
                    // the SyohinMei2 row, then the 規格 row. OnAfterRecordOutput inserts them in
                    // this list order. The SyohinMei2 row needs both the IsSyohinMei2 option and a
                    // non-empty value.
                    if (entityList[0].IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty(entity.SyohinMei2))
                    {
                        entity.AnyRowTypes.Add(RowType.RowDefault_SyohinMei2);
                    }

                    // RowDefault3 holds 規格/色/サイズ and is added only when HasKikakuRow finds at
                    // least one enabled attribute with data.
                    if (HasKikakuRow(entityList[0], entity))
                    {
                        entity.AnyRowTypes.Add(RowType.RowDefault3);
                    }
                    
                    break;
                // In printed output, the subtotal kinds each get their own template (RowDefault4,
                // RowDenTotal, RowKey3Total, RowKey2Total), while Excel uses RowKeyTotal for all
                // four.
                case DataKubunType.伝票計:

                    if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
                    {
                        entity.RowType = RowType.RowKeyTotal;
                    }
                    else
                    {
                        entity.RowType = RowType.RowDefault4;
                    }
                    break;
                case DataKubunType.得意先計:

                    if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
                    {
                        entity.RowType = RowType.RowKeyTotal;
                    }
                    else
                    {
                        entity.RowType = RowType.RowDenTotal;
                    }
                    break;
                case DataKubunType.納入先計:

                    if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
                    {
                        entity.RowType = RowType.RowKeyTotal;
                    }
                    else
                    {
                        entity.RowType = RowType.RowKey3Total;
                    }
                    break;
                case DataKubunType.得意先納入先計:

                    if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
                    {
                        entity.RowType = RowType.RowKeyTotal;
                    }
                    else
                    {
                        entity.RowType = RowType.RowKey2Total;
                    }
                    break;
                // キー合計１, 範囲消費税 and 範囲 have no Excel variant, so they use the same template for
                // both outputs.
                case DataKubunType.キー合計１:
                    
                    entity.RowType = RowType.RowKey1Total;
                    break;
                case DataKubunType.範囲消費税:
                    
                    entity.RowType = RowType.RowKikanZei;
                    break;
                case DataKubunType.範囲:
                    
                    entity.RowType = RowType.RowKikanTotal;
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Returns true when at least one of the three attributes is enabled in the condition and
        /// that attribute is non-empty on the row. Example: IsKikaku on with empty KikakuKataban,
        /// but IsColor on with a non-empty Color, gives true. If all three options are off, it
        /// returns false whatever the row holds.
        /// </summary>
        protected bool HasKikakuRow(BEH6C00Condition condition, H6C00OutputEntity dataRow)
        {
			if ((condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban)) ||
				(condition.IsColor && !string.IsNullOrEmpty(dataRow.Color)) ||
				(condition.IsSize && !string.IsNullOrEmpty(dataRow.Size)))
			{
				return true;
			}
			
			return false;
        }
        #endregion

        #region 帳票 表示
        /// <summary>
        /// 明細行出力の直前に呼び出される
        /// 帳票アイテムのプロパティを設定する。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base hook runs first; the branches below only overwrite Value for specific item
            // names and leave all other items as base set them.
            base.OnBeginItemCommon(context);

            // The three page captions come from the SysInfo display names in the first condition,
            // so they follow the system's configured wording and not fixed text.
            if (context.Item.OutputClass == OutputClass.Page)
            {
                if (context.Item.Name == "IrisuCaption")
                {
                    List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;

                    context.Item.Value = entityList[0].SysInfo.IrisuMei;
                }
                else if (context.Item.Name == "HakosuCaption")
                {
                    List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;

                    context.Item.Value = entityList[0].SysInfo.HakosuMei;
                }
                else if (context.Item.Name == "TaniCaption")
                {
                    List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;

                    context.Item.Value = entityList[0].SysInfo.TaniMei;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Record)
            {
                H6C00OutputEntity entity = context.Record as H6C00OutputEntity;

                #region 伝票マーク
                // The mark is written only when IsNyukinZumiAll is true; otherwise the item's
                // value is left as bound.
                if (context.Item.Name == H6C00GroupItemName.DenpyoMark)
                {
                    if (entity.IsNyukinZumiAll)
                    {
                        context.Item.Value = "済";
                    }
                }
                #endregion
                #region 明細マーク
                else if (context.Item.Name == H6C00GroupItemName.MeisaiMark)
                {
                    // Unlike DenpyoMark, this mark depends on the record's own NyukinSumiFlag, so
                    // a single line can show it even when the slip-level IsNyukinZumiAll is false.
                    if (entity.NyukinSumiFlag == OnOffType.オン)
                    {
                        context.Item.Value = "済";
                    }
                }
                #endregion
                #region 入数

                else if (context.Item.Name == H6C00GroupItemName.Irisu)
                {
                    // A 諸口 row with zero quantity shows neither 入数 nor 箱数; the early return skips
                    // the digit formatting.
                    if (entity.MasterKubun == MasterType.諸口 && entity.Suryo == 0)
                    {
                        context.Item.Value = null;
                        return;
                    }

                    // The digit format from IrisuKeta is applied only to a non-zero value; a zero
                    // keeps whatever formatting the item already had.
                    if (entity.Irisu != 0)
                    {
                        this.SetDigitFormat(context, entity.IrisuKeta);
                    }
                }
                #endregion
                #region 箱数

                else if (context.Item.Name == H6C00GroupItemName.Hakosu)
                {
                    if (entity.MasterKubun == MasterType.諸口 && entity.Suryo == 0)
                    {
                        context.Item.Value = null;
                        return;
                    }

                    if (entity.Hakosu != 0)
                    {
                        // Negative box counts switch on the minus colour before the HakosuKeta
                        // digit format is applied.
                        context.Item.UseMinusColor = entity.Hakosu < 0;
                        this.SetDigitFormat(context, entity.HakosuKeta);
                    }
                }
                #endregion
                #region 数量

                else if (context.Item.Name == H6C00GroupItemName.Suryo)
                {
                    // Quantity is shown for every 商品 row, and for 消費税 and 諸口 rows only when it is
                    // non-zero; any other case is blanked. Example: a 消費税 row with Suryo 0 prints
                    // nothing here, and with Suryo 2 it prints 2 formatted with SuryoKeta.
                    if ((entity.MasterKubun == MasterType.商品) ||
                        (entity.MasterKubun == MasterType.消費税 && entity.Suryo != 0) ||
                        (entity.MasterKubun == MasterType.諸口 && entity.Suryo != 0))
                    {
                        context.Item.UseMinusColor = entity.Suryo < 0;
                        this.SetDigitFormat(context, entity.SuryoKeta);
                        return;
                    }
                    else
                    {
                        context.Item.Value = null;
                        return;
                    }
                }
                #endregion
                #region 単位

                else if (context.Item.Name == H6C00GroupItemName.Tani)
                {
                    // The unit text is chosen by DataHelper.GetTani from the record, replacing
                    // whatever value was bound.
                    context.Item.Value = DataHelper.GetTani(entity);
                }
                #endregion
                #region 単価

                else if (context.Item.Name == H6C00GroupItemName.Tanka)
                {
                    // Unit price is formatted only for 商品 rows; every other MasterKubun is
                    // blanked.
                    if (entity.MasterKubun == MasterType.商品)
                    {
                        this.SetDigitFormat(context, entity.TankaKeta);
                        context.Item.UseMinusColor = entity.Tanka < 0;
                    }
                    else
                    {
                        context.Item.Value = null;
                        return;
                    }

                }
                #endregion
                #region 売上額

                else if (context.Item.Name == H6C00GroupItemName.Uriage)
                {
                    // 諸口 rows blank the sales amount here. OnBeginItemPrint and OnBeginItemExcel
                    // then see a null value and skip their amount recalculation.
                    if (entity.MasterKubun == MasterType.諸口)
                    {
                        context.Item.Value = null;
                        return;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 各フィールドのプロパティを、表示用に設定する。
        /// 明細行印刷用のプロパティを設定するタイミングで呼び出される。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Printed-only captions and fields. This runs alongside OnBeginItemCommon, whose
            // values such as a null Uriage are read again here.
            base.OnBeginItemPrint(context);

            if (context.Item.OutputClass == OutputClass.Page)
            {
                #region キー１見出し

                // When Key1 is None, the title keeps its bound value. Otherwise it becomes
                // "<classification name>：<code text>", and the bumon-group item id
                // (BumonGroupKomokuId) uses the BumonKeta format with only Key1Code and Key1Mei1.
                if (context.Item.Name == Caption.Key1Title)
                {
                    List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;
                    // For a page item, the current record supplies the Key1 code and names shown
                    // in the heading.
                    H6C00OutputEntity entity = context.Record as H6C00OutputEntity;

                    if (entityList[0].Key1 != KomokuID.None)
                    {
                        string bunruiName = KomokuEdit.EditBunruiId(entityList[0].Key1, entityList[0].SysInfo, true);
                        string editedCode = string.Empty;
                        if ((int)entityList[0].Key1 == BumonGroupKomokuId)
                        {
                            editedCode = KomokuEdit.EditFormBumonGroupCode(entityList[0].SysInfo.BumonKeta, entity.Key1Code, entity.Key1Mei1);
                        }
                        else
                        {
                            editedCode = KomokuEdit.EditCode(entityList[0].Key1, entityList[0].SysInfo, entity.Key1Code, entity.Key1Mei1, entity.Key1Mei2);
                        }

                        context.Item.Value = bunruiName + "：" + editedCode;
                        return;
                    }
                }
                #endregion
                #region その他見出し
                else if (context.Item.Name == Caption.TitleOther)
                {
					List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;

					// The period caption is built from the calculated date range and the
					// configured era setting (Nengo).
					context.Item.Value = KomokuEdit.EditDateFromTo(
						entityList[0].SysInfo.Nengo,
                        entityList[0].CalcDateFrom,
                        entityList[0].CalcDateTo);
                }
                #endregion
                #region 部門・担当・摘要
                else if (context.Item.Name == Caption.Bumon_Tanto_TekiyoCaption)
                {
                    List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;

                    // A label is passed only for an enabled option; a disabled one is passed as an
                    // empty string to EditBumonTantoTekiyo.
                    string bumon = (entityList[0].IsBumon) ? "部門" : string.Empty;
                    string tanto = (entityList[0].IsTanto) ? "担当" : string.Empty;
                    context.Item.Value = KomokuEdit.EditBumonTantoTekiyo(entityList[0].SysInfo, bumon, tanto, "摘  要");
                }
                #endregion
                #region 品目見出し
                else if (context.Item.Name == Caption.HinmeiCaption)
                {
                    List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;
					string blanks = "";
					
                    // When product codes are printed (IsScd), the caption is shifted right by
                    // SyohinKeta + 2 spaces. Example: SyohinKeta 6 gives 8 leading spaces; with
                    // IsScd off, PadLeft(0) leaves the empty string.
                    blanks = blanks.PadLeft(entityList[0].IsScd ? entityList[0].SysInfo.SyohinKeta + 2 : 0);

					context.Item.Value = blanks +  "商      品";
                }
                #endregion
            }
            else if (context.Item.OutputClass == OutputClass.Record)
            {
                List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;
                H6C00OutputEntity entity = context.Record as H6C00OutputEntity;

                #region 最終見出し
                // Uses the short form of the Key1 classification name (last argument false),
                // unlike the page title and the Excel total name, which pass true.
                if (context.Item.Name == H6C00GroupItemName.Key1TotalCaption)
                {
                    context.Item.Value = KomokuEdit.EditBunruiId(entityList[0].Key1, entityList[0].SysInfo, false);
                }
                #endregion
                #region キー２見出し
                else if (context.Item.Name == H6C00GroupItemName.Key2Title)
                {
                    // Customer headings start with ■ and delivery-destination headings with □, so
                    // the two levels can be told apart on the page.
                    context.Item.Value = "■" + KomokuEdit.EditCode(KomokuID.Tokuisaki, entityList[0].SysInfo,
                        entity.TokuisakiCode, entity.TokuisakiMei1, entity.TokuisakiMei2);
                }
                #endregion
                #region キー３見出し
                else if (context.Item.Name == H6C00GroupItemName.Key3Title)
                {
                    context.Item.Value = "□" + KomokuEdit.EditCode(KomokuID.Tokuisaki, entityList[0].SysInfo,
                        entity.NonyusakiCode, entity.NonyusakiMei2);
                }
                #endregion
                #region 部門・担当・摘要
                else if (context.Item.Name == H6C00GroupItemName.Bumon_Tanto_Tekiyo)
                {
                    // Only the codes for enabled options are shown; a disabled column is passed as
                    // empty so EditBumonTantoTekiyo receives the same shape of input as the
                    // caption.
                    string bumon = (entityList[0].IsBumon) ? entity.BumonCode : string.Empty;
                    string tanto = (entityList[0].IsTanto) ? entity.TantosyaCode : string.Empty;
                    context.Item.Value = KomokuEdit.EditBumonTantoTekiyo(entityList[0].SysInfo, bumon, tanto, entity.Tekiyo);
                }
                #endregion
                #region 請求日
                else if (context.Item.Name == H6C00GroupItemName.Seikyubi)
                {
                    // The billing date prints only on the first record of a 伝票, and only when it
                    // is set and differs from Uriagebi. Example: Uriagebi and Seikyubi both equal
                    // to the same date prints nothing; a later Seikyubi prints it.
                    if (entity.DataKubun != DataKubunType.伝票 || entity.IsTopRowInDenpyo == false
                        || entity.Seikyubi == IntDate.Empty || entity.Seikyubi == entity.Uriagebi)
                    {
                        context.Item.Value = null;
                        return;
                    }
                }
                #endregion
                #region 売上額
                else if (context.Item.Name == H6C00GroupItemName.Uriage)
                {
                    // A null value means the amount was blanked earlier (for example a 諸口 row) and
                    // is left null. For 得意先計 with IsGokeiKingaku off, the item is cancelled; this
                    // matches OnBeforeRecordOutput, which adds the total line only when
                    // IsGokeiKingaku is on.
                    if (context.Item.Value != null)
                    {
                        if (entity.DataKubun == DataKubunType.得意先計 && !entityList[0].IsGokeiKingaku)
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            // The displayed amount is recomputed by DataHelper.GetKingaku from the
                            // condition and the row, and its sign alone drives the minus colour.
                            decimal currKingaku = DataHelper.GetKingaku(entityList[0], entity);
                            context.Item.UseMinusColor = currKingaku < 0;
                            context.Item.Value = currKingaku;
                        }
                        return;
                    }
                }
                #endregion
                #region 識別マーク
                else if (context.Item.Name == H6C00GroupItemName.ShikibetsuMark)
                {
                    // 諸口 rows get no suffix; other rows take theirs from GetKingakuSuffix, which
                    // differs from the GetShikibetsuMark call used for Excel.
                    if (entity.MasterKubun == MasterType.諸口)
                    {
                        context.Item.Value = null;
                        return;
                    }
                    context.Item.Value = DataHelper.GetKingakuSuffix(entity);
                }
                #endregion
                #region 消費税
                else if (context.Item.Name == H6C00GroupItemName.TaxMei)
                {
					string blanks = "";
					
                    // Uses the same SyohinKeta + 2 padding as the product caption, so this text is
                    // indented like product names when codes are shown.
                    blanks = blanks.PadLeft(entityList[0].IsScd ? entityList[0].SysInfo.SyohinKeta + 2 : 0);
 					
                    context.Item.Value = blanks + "消費税等";
                    return;
                }
                #endregion
                #region 商品名/商品コード
                else if (context.Item.Name == H6C00GroupItemName.SyohinMei)
                {
                    // The name is first limited by SyohinMeiDisplayDigits and then, with IsScd on,
                    // combined with the product code by EditCode.
                    string syouhinmei = KomokuEdit.GetDisplayDigitText(entity.SyohinMei, entityList[0].SyohinMeiDisplayDigits);

                    if (entityList[0].IsScd)
                    {
                        context.Item.Value = KomokuEdit.EditCode(KomokuID.Syohin, entityList[0].SysInfo,
                            entity.SyohinCode, syouhinmei);
                    }
                    else
                    {
                        context.Item.Value = syouhinmei;
                    }
                }
                #endregion
                #region 商品名２
                else if (context.Item.Name == H6C00GroupItemName.SyohinMei2)
                {
					string blanks = "";
					
					blanks = blanks.PadLeft(entityList[0].IsScd ? entityList[0].SysInfo.SyohinKeta + 2 : 0);

					// SyohinMei2 gets the code-width padding plus its own digit limit
					// (SyohinMei2DisplayDigits), since it prints on its own row beneath the name.
					context.Item.Value = blanks + KomokuEdit.GetDisplayDigitText(entity.SyohinMei2, entityList[0].SyohinMei2DisplayDigits);
                }
                #endregion
                #region 規格色サイズ
                else if (context.Item.Name == H6C00GroupItemName.Kikaku_Color_Size)
                {
					string blanks = "";
					
					blanks = blanks.PadLeft(entityList[0].IsScd ? entityList[0].SysInfo.SyohinKeta + 2 : 0);

					// The 規格/色/サイズ text is built from the condition, so disabled attributes can be
					// left out, and it is padded like the other product sub-rows.
					context.Item.Value = blanks + KomokuEdit.EditKikakuColorSize(
                        entity.KikakuKataban, entity.Color, entity.Size, entityList[0]);
                }
                #endregion
            }
        }

        /// <summary>
        /// 各フィールドのプロパティを、表示用に設定する。
        /// Excel用のプロパティを設定するタイミングで呼び出される。
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Excel values are written as plain fields (codes, names, dates as int) and not as
            // combined print text.
            base.OnBeginItemExcel(context);

            //context.Item = その場で編集途中のフィールド

            if (context.Item.OutputClass == OutputClass.Page)
            {
            }
            else if (context.Item.OutputClass == OutputClass.Record)
            {
                // The Page branch above does nothing, so page items keep what OnBeginItemCommon
                // and the base set.
                List<BEH6C00Condition> entityList = context.Header as List<BEH6C00Condition>;
                H6C00OutputEntity entity = context.Record as H6C00OutputEntity;

                #region キー合計名
                // Uses the long form of the classification name (true), unlike the printed
                // Key1TotalCaption.
                if (context.Item.Name == H6C00GroupItemName.Key1TotalMei)
                {
					context.Item.Value = KomokuEdit.EditBunruiId(entityList[0].Key1, entityList[0].SysInfo, true);
                }
                #endregion
                #region キー２コード
                else if (context.Item.Name == H6C00GroupItemName.Key2Code)
                {
					context.Item.Value = entity.TokuisakiCode;
                }
                #endregion
                #region キー２名１
                else if (context.Item.Name == H6C00GroupItemName.Key2Mei1)
                {
					context.Item.Value = entity.TokuisakiMei1;
				}
				#endregion
				#region キー２名２
                else if (context.Item.Name == H6C00GroupItemName.Key2Mei2)
                {
					context.Item.Value = entity.TokuisakiMei2;
				}
				#endregion
				#region キー３コード
                else if (context.Item.Name == H6C00GroupItemName.Key3Code)
                {
					// 得意先納入先計 rows leave the delivery-destination code and name columns untouched.
					if (entity.DataKubun != DataKubunType.得意先納入先計)
					{
						context.Item.Value = entity.NonyusakiCode;
					}
                }
                #endregion
                #region キー３名２
                else if (context.Item.Name == H6C00GroupItemName.Key3Mei2)
                {
					if (entity.DataKubun != DataKubunType.得意先納入先計)
					{
						context.Item.Value = entity.NonyusakiMei2;
					}
                }
                #endregion

                #region データ区分
                else if (context.Item.Name == H6C00GroupItemName.DataKubun)
                {
                    // In the sheet, 伝票計 rows carry 得意先計's numeric DataKubun value; every other
                    // kind writes its own value.
                    if (entity.DataKubun == DataKubunType.伝票計)
                    {
                        context.Item.Value = (int)DataKubunType.得意先計;
                    }
                    else
                    {
                        context.Item.Value = (int)entity.DataKubun;
                    }
                }
                #endregion
				#region 売上日
                else if (context.Item.Name == H6C00GroupItemName.Uriagebi)
                {
					// The IntDate is written as its int form; Seikyubi below is written the same
					// way.
					context.Item.Value = (int)entity.Uriagebi;
				}
				#endregion
				#region 請求日
                else if (context.Item.Name == H6C00GroupItemName.Seikyubi)
                {
					// The billing date is written only when it is set and differs from the sales
					// date; otherwise the cell keeps its bound value.
					if (entity.Seikyubi != IntDate.Empty && entity.Uriagebi != entity.Seikyubi)
					{
						context.Item.Value = (int)entity.Seikyubi;
					}
                }
                #endregion
                #region 売上額
                else if (context.Item.Name == H6C00GroupItemName.Uriage)
                {
                    // Unlike the printed path, 得意先計 rows are never cancelled here; every non-null
                    // amount is recomputed with GetKingaku.
                    if (context.Item.Value != null)
                    {
                        decimal currKingaku = DataHelper.GetKingaku(entityList[0], entity);
                        context.Item.UseMinusColor = currKingaku < 0;
                        context.Item.Value = currKingaku;
                        return;
                    }
                }
                #endregion
                #region 識別マーク
                else if (context.Item.Name == H6C00GroupItemName.ShikibetsuMark)
                {
                    if (entity.MasterKubun == MasterType.諸口)
                    {
                        context.Item.Value = null;
                        return;
                    }
					context.Item.Value = DataHelper.GetShikibetsuMark(entity);
                }
                #endregion

                #region キー合計名称
                else if (context.Item.Name == H6C00GroupItemName.KeyTotalMei)
                {
                    string output = string.Empty;
                    // Labels by kind: 伝票計 → "消費税", 得意先計 → "伝  票", 納入先計 → "納入先", 得意先納入先計 → "得意先",
                    // each padded with trailing spaces. Any other kind writes the empty string.
                    switch (entity.DataKubun)
                    {
                        case DataKubunType.伝票計:
                            output = "消費税    ";
                            break;
                        case DataKubunType.得意先計:
                            output = "伝  票    ";
                            break;
                        case DataKubunType.納入先計:
                            output = "納入先    ";
                            break;
                        case DataKubunType.得意先納入先計:
                            output = "得意先    ";
                            break;
                    }

                    context.Item.Value = output;
                }
                #endregion
            }
        }
        #endregion
        
        /// <summary>
        /// 行が印刷される直前に呼び出される
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //Excel出力時は何もしない
            if (context.OutputType == BaseFramework.OutputType.Excel)
            {
                // Excel has no page fitting or inserted rows, so the rest of this hook applies to
                // printed output only.
                return;
            }

            H6C00OutputEntity entity = context.Record as H6C00OutputEntity;

            #region 伝票の場合
            if (entity.DataKubun == DataKubunType.伝票)
            {
                // The record's extra rows plus its own RowType are checked as one group. If they
                // do not all fit, NextPage is set and nothing else is done. Example: main row plus
                // RowDefault2 and RowDefault3 needs room for three rows.
                List<string> anyRowTypes = new List<string>(entity.AnyRowTypes);
                anyRowTypes.Add(entity.RowType);
                if (!context.IsPrintAbleRow(anyRowTypes))
                {
                    context.NextPage = true;
                    return;
                }
            }
            #endregion
            #region 得意先計の場合：合計行の挿入
            else if (entity.DataKubun == DataKubunType.得意先計)
            {
                List<BEH6C00Condition> lHeader = context.Header as List<BEH6C00Condition>;

                // The total line is inserted only when IsGokeiKingaku is on, matching the Uriage
                // cancellation for 得意先計 when it is off.
                if (lHeader[0].IsGokeiKingaku)
                {
                    this.InsertRow(
                        new H6C00OutputEntity(entity)
                        {
                            RowType = H6C00OutputDocument.RowType.RowTotalLine
                        });
                }
            }
            #endregion
            #region 納入先計, 範囲消費税, 得意先納入先計, キー合計１, 範囲の場合

            else if (
                entity.DataKubun == DataKubunType.納入先計
                || entity.DataKubun == DataKubunType.範囲消費税
                || entity.DataKubun == DataKubunType.得意先納入先計
                || entity.DataKubun == DataKubunType.キー合計１
                || entity.DataKubun == DataKubunType.範囲)
            {
                // These summary kinds always get a RowTotalLine row, built from the current
                // record, via InsertRow before the record prints.
                this.InsertRow(
                    new H6C00OutputEntity(entity)
                    {
                        RowType = H6C00OutputDocument.RowType.RowTotalLine
                    });
            }
            #endregion


        }

        /// <summary>
        /// 行が印刷された直後に呼び出される
        /// </summary>
        /// <param name="context"></param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //Excel出力時は何もしない
            if (context.OutputType == BaseFramework.OutputType.Excel)
            {
                return;
            }

            H6C00OutputEntity entity = context.Record as H6C00OutputEntity;
            // PeekNextRecord gives null at the end of the data, so every blank-row check below
            // tests nextEntity for null first.
            H6C00OutputEntity nextEntity = context.PeekNextRecord() as H6C00OutputEntity;

            #region 伝票の場合

            if (entity.DataKubun == DataKubunType.伝票)
            {
                // The extras queued by SetRowType are inserted in list order, each as a new entity
                // built from this record with its RowType set.
                entity.AnyRowTypes.ForEach
                (
                    type => this.InsertRow
                    (
                        new H6C00OutputEntity(entity) { RowType = type }
                    )
                );
                // A blank row separates two different slips. Example: DenpyoNo 101 followed by 102
                // inserts a blank; 101 followed by 101 or by a 伝票計 inserts none.
                if (nextEntity != null && nextEntity.DataKubun == DataKubunType.伝票 && entity.DenpyoNo != nextEntity.DenpyoNo)
                {
                    this.InsertRow(
                        new H6C00OutputEntity(entity)
                        {
                            RowType = H6C00OutputDocument.RowType.RowBlank
                        });
                }
            }
            #endregion
            #region 得意先の場合
            else if (entity.DataKubun == DataKubunType.得意先)
            {
                // A customer heading gets a blank row only when detail lines follow directly; if a
                // 納入先 heading follows, none is added here.
                if (nextEntity != null && nextEntity.DataKubun == DataKubunType.伝票)
                {
                    this.InsertRow(
                        new H6C00OutputEntity(entity)
                        {
                            RowType = H6C00OutputDocument.RowType.RowBlank
                        });
                }
            }
            #endregion
            #region 納入先の場合
            else if (entity.DataKubun == DataKubunType.納入先)
            {
                // A delivery-destination heading is always followed by a blank row.
                this.InsertRow(
                        new H6C00OutputEntity(entity)
                        {
                            RowType = H6C00OutputDocument.RowType.RowBlank
                        });
            }
            #endregion
            #region 得意先計の場合
            else if (entity.DataKubun == DataKubunType.得意先計)
            {
                // After a 得意先計, a blank row is added only when another slip or heading follows;
                // none is added before further totals or at the end.
                if (nextEntity != null &&
                (nextEntity.DataKubun == DataKubunType.伝票
                || nextEntity.DataKubun == DataKubunType.得意先
                || nextEntity.DataKubun == DataKubunType.納入先))
                {
                    this.InsertRow(
                            new H6C00OutputEntity(entity)
                            {
                                RowType = H6C00OutputDocument.RowType.RowBlank
                            });
                }
            }
            #endregion
            #region 得意先納入先計,納入先計の場合
            else if (entity.DataKubun == DataKubunType.得意先納入先計 || entity.DataKubun == DataKubunType.納入先計)
            {
                // These two totals get a trailing blank row only before a new 得意先 or 納入先 heading.
                if (nextEntity != null
                    && (nextEntity.DataKubun == DataKubunType.得意先
                    || nextEntity.DataKubun == DataKubunType.納入先))
                {
                    this.InsertRow(
                            new H6C00OutputEntity(entity)
                            {
                                RowType = H6C00OutputDocument.RowType.RowBlank
                            });
                }
            }
            #endregion
            #region 伝票計の場合
            else if (entity.DataKubun == DataKubunType.伝票計)
            {
                // After a 伝票計, a blank row is added only when another 伝票 follows.
                if (nextEntity != null && nextEntity.DataKubun == DataKubunType.伝票)
                {
                    this.InsertRow(
                            new H6C00OutputEntity(entity)
                            {
                                RowType = H6C00OutputDocument.RowType.RowBlank
                            });
                }
            }
            #endregion
        }



        /// <summary>
        /// Forces a new page after each キー合計１ unless the next record is a 範囲 total, so that total
        /// stays on the same page. At the last record, nextEntity is null and no break is forced.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            //Excel出力時は何もしない
            if (context.OutputType == BaseFramework.OutputType.Excel)
            {
                return false;
            }

            H6C00OutputEntity entity = context.Record as H6C00OutputEntity;
            H6C00OutputEntity nextEntity = context.PeekNextRecord() as H6C00OutputEntity;

            if (entity != null && nextEntity != null)
            {
                if (entity.DataKubun == DataKubunType.キー合計１ && nextEntity.DataKubun != DataKubunType.範囲)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The Excel code-column caption is the item's SysInfo name plus "コード". The bumon-group id
        /// has its own fixed name, since it goes through this literal branch and not through
        /// GetName.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string captionKey = string.Empty;
            if ((int)key == BumonGroupKomokuId)
            {
                captionKey = "部門グループ";
            }
            else
            {
                captionKey = sysInfo.GetName(key, false);
            }
            return captionKey + "コード";
        }

        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string codeCaption = string.Empty;
            string mei1Caption = string.Empty;

            if ((int)key == BumonGroupKomokuId)
            {
                codeCaption = "部門グループ";
            }
            else
            {
                codeCaption = sysInfo.GetName(key, false);
            }

            // Customer keys get "名１" because they also have a second name column; every other key
            // gets "名".
            if (key == KomokuID.Tokuisaki)
            {
                mei1Caption = codeCaption + "名１";
            }
            else
            {
                mei1Caption = codeCaption + "名";
            }

            return mei1Caption;
        }

        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The second-name caption has no bumon-group branch and always takes the name from
            // SysInfo.GetName.
            string captionKey = sysInfo.GetName(key, false);
            return captionKey + "名２";
        }
    }
}

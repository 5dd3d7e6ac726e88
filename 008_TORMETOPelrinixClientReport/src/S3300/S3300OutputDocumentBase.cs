/*
 * Base print document for the order summary report, driving per-record and per-item output through
 * framework hooks. SetRowType gives each record a main RowType by DataKubun. For detail records,
 * SetMeisaiRowType also lists extra row types in AnyRowTypes, which derived documents print as
 * separate rows. The item hooks fill titles, quantity fields and product sub-lines from the first
 * condition in context.Header and the current S3300OutputEntity. NeedToNextPage breaks pages after
 * key-1 totals, and the SetExcel caption methods build Excel column headers from the key kind.
 */
namespace TORMETO.Pelrinix.Client.Report.S3300
{
    using System;
    using System.Windows.Forms;

    using TORMETO.BaseFramework;
    using TORMETO.OutputTools;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Tools;
	using TORMETO.Pelrinix.UIParts;
	using System.Collections.Generic;

	/// <summary>
	/// 発注集計表用の印刷ドキュメントの基本クラスを提供します。
	/// </summary>
	internal class S3300OutputDocumentBase : PelrinixReportOutputDocumentBase<BES3300Condition>
    {
        #region ページ定義関連

        /// <summary>明細金額行のデザインで使用する行タイプ</summary>
        protected static class S3300RowType
        {
            /// <summary>キー2見出し行</summary>
            public const string RowKey2 = "RowKey2";

			/// <summary>キー2見出し３行行</summary>
			public const string RowKey2_3Line = "RowKey2_3Line";

			/// <summary>明細金額行</summary>
			public const string RowDefault = "RowDefault";

			/// <summary>明細金額行</summary>
			public const string RowDefault_Syohin = "RowDefault_Syohin";

			/// <summary>明細金額副行</summary>
			public const string RowDefault2 = "RowDefault2";

			/// <summary>明細金額行（３行行フォーマット）</summary>
			public const string RowDefault_3Line = "RowDefault_3Line";

            /// <summary>明細行_商品名２行：商品名１行と商品明細行の間に明細行をはさみ型で追加する</summary>
            public const string RowSyohinMei2 = "RowSyohinMei2";

			/// <summary>明細行_規格・カラー・サイズ行</summary>
			public const string RowKikakuKataban = "RowKikakuKataban";

			/// <summary>キー２小計行</summary>
			public const string RowKey2Total = "RowKey2Total";

			/// <summary>キー２小計３行行</summary>
			public const string RowKey2Total_3Line = "RowKey2Total_3Line";

			/// <summary>キー１小計行</summary>
			public const string RowKey1Total = "RowKey1Total";

			/// <summary>キー１小計３行行</summary>
			public const string RowKey1Total_3Line = "RowKey1Total_3Line";

			/// <summary>期間合計伝票行</summary>
			public const string RowKikanTotal = "RowKikanTotal";

			/// <summary>期間合計３行行</summary>
			public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";

            /// <summary>
            /// ブランク行
            /// </summary>
            public const string RowLine = "RowLine";
		}

        /// <summary>
        /// <see cref="S3300OutputDocumentBase"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public S3300OutputDocumentBase() : base()
        {
        }

		#endregion

		#region PrintDocumentのイベントのオーバーライドメソッド
		/// <summary>
		/// 各ページを印刷する直前に発生するイベントのオーバーライド
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginPage(DocumentContext context)
		{
			// The base page setup runs first; for Excel, the sheet name is then set on every page.
			base.OnBeginPage(context);

			if (context.OutputType == OutputType.Excel)
				context.SheetName = "発注集計表";
		}

		/// <summary>
		/// 行タイプを決める処理を行います。
		/// </summary>
		/// <param name="context">印刷情報</param>
		protected override void SetRowType(DocumentContext context)
        {
            // Clearing first means only the types SetMeisaiRowType adds in this call remain. Every
            // non-detail record therefore ends with an empty list and a single row type.
            S3300OutputEntity actual = (S3300OutputEntity)context.Record;

            // リストのクリア
            actual.AnyRowTypes.Clear();

            switch (actual.DataKubun)
            {
                case BES3300.DataKubunType.KeyCaption:
                    // キー２
                    actual.RowType = S3300RowType.RowKey2;
                    break;
                case BES3300.DataKubunType.Meisai:
                case BES3300.DataKubunType.MeisaiSyoGo:
                    // Detail rows depend on the extraction condition and on the record's contents,
                    // so their type is chosen in the virtual SetMeisaiRowType, which derived
                    // documents can override.
                    SetMeisaiRowType(context);

                    break;
                case BES3300.DataKubunType.KeyGoukei:
                    // キー２集計
                    actual.RowType = S3300RowType.RowKey2Total;
                    break;
                case BES3300.DataKubunType.Syugo:
                    // キー１集計
                    actual.RowType = S3300RowType.RowKey1Total;
                    break;
                case BES3300.DataKubunType.Kingaku:
                    // 期間合計
                    actual.RowType = S3300RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// 明細行の行タイプを設定します。
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            //抽出条件の取得
            BES3300Condition condition = (BES3300Condition)((List<BES3300Condition>)context.Header)[0];
            
            // 明細データ
            S3300OutputEntity actual = (S3300OutputEntity)context.Record;

            // Excel output stays at one row per record: RowDefault with no extra row types.
            if (context.OutputType == OutputType.Excel)
            {
                // EXCEL出力は単票
                actual.RowType = S3300RowType.RowDefault;
                return;
            }

			// 2795_Key3が商品で省略の場合はその行をいれない 
			if (condition.Key3 == KomokuID.Syohin)
			{
				//通常の金額行は出力しない
				actual.RowType = S3300RowType.RowDefault_Syohin;
				// Extra rows are added in this order, which is the order derived documents insert
				// them. Product name 2 comes first, when it is enabled and the record has one. One
				// combined kikaku/color/size row follows when any enabled one of the three has a
				// value.
				if (condition.IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty(actual.SyohinMei2))
				{
					//商品名・商品名2行
					actual.AnyRowTypes.Add(S3300RowType.RowSyohinMei2);
				}
				// Example: IsKikaku and IsSize are set, KikakuKataban is empty and Size is filled.
				// The Size test passes, so a single RowKikakuKataban is added.
				if ((condition.IsKikaku && !PelrinixStringTool.IsNullOrEmpty(actual.KikakuKataban))
					|| (condition.IsColor && !PelrinixStringTool.IsNullOrEmpty(actual.Color))
					|| (condition.IsSize && !PelrinixStringTool.IsNullOrEmpty(actual.Size))
				)
				{
					actual.AnyRowTypes.Add(S3300RowType.RowKikakuKataban);
				}
				//全部省略だったらブランク行だけいれる
				if (actual.AnyRowTypes.Count == 0)
				{
					//ブランク行をいれる
					actual.AnyRowTypes.Add("RowBlank");
				}
				// Returns with RowDefault_Syohin as the main type. A Key3 other than the product
				// gets RowDefault instead, with no extra rows.
				return;
			}
			else
				actual.RowType = S3300RowType.RowDefault;
        }
		
		/// <summary>ItemCommon共通
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			// Only items with a Name are edited; unnamed items keep what the base call produced.
			base.OnBeginItemCommon(context);

            //項目のnameが未設定のため外出しできない
			//タイトル系の処理は画面毎に
			if (!String.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.OutputClass == OutputClass.Text)
				{
                    // Header settings come from the first element of the condition list, so the
                    // list must hold at least one condition.
                    BESysInfo sysInfo = ((BES3300Condition)((List<BES3300Condition>)context.Header)[0]).SysInfo;
					//抽出条件の取得
					BES3300Condition condition = (BES3300Condition)((List<BES3300Condition>)context.Header)[0];
					if (context.Item.Name == "Key1Title")
					{
                        // When Key1 is NON, the Key1Title value is left untouched.
                        if (condition.Key1 != KomokuID.NON)
                        {
                            S3300OutputEntity record = (S3300OutputEntity)context.Record;

                            // The key name is padded with spaces to 10 display units. With a
                            // 6-unit name, 4 spaces are added before the colon; a longer name gets none.
                            string position = KomokuEdit.EditBunruiId(condition.Key1, sysInfo, true).TrimEnd();
                            string padding = new string(' ', Math.Max(0, 10 - StringTool.GetStringLength(position)));

                            string kigou = string.Empty;

                            // Department groups use their own code formatting with the department
                            // digit width; every other key goes through EditCode.
                            if (condition.Key1 == KomokuID.BumonGroup)
                            {
                                kigou = KomokuEdit.EditFormBumonGroupCode(sysInfo.BumonKeta, record.Key1Code, record.Key1Mei1);
                            }
                            else
                            {
                                // ３４３７変更 コード名称編集メソッドには科目コードではなくシステム科目コードを渡す
                                kigou = KomokuEdit.EditCode(condition.Key1, sysInfo, record.Key1Code, record.Key1Mei1, record.Key1Mei2);
                            }

                            // Builds name, padding, colon and code text. With a name of 10 units
                            // or fewer the colon always lands after display unit 10; longer names
                            // push it right.
                            context.Item.Value = position + padding + "：" + kigou;
                        }
					}
					else if (context.Item.Name == "TitleOther")
					{						
						// The amount label follows InKomiFlg: 含む gives 税込, and any other value
						// gives 税抜.
						string title = "【金額：" + (condition.InKomiFlg == InKomiFlg.含む ? "税込" : "税抜") + "】 ";

						// Date range priority: a set Noki range wins. Otherwise the calculation
						// range is shown, typed Hachubi when it is set and None when it is empty
						// too.
						if (condition.IsNokiDateEmpty)
						{
							if (condition.IsCalcDateEmpty)
							{
								context.Item.Value = title + TitleFormats.RangeDateString(TitleFormats.RangeDateType.None,
											sysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
							}
							else
							{
								context.Item.Value = title + TitleFormats.RangeDateString(TitleFormats.RangeDateType.Hachubi,
											sysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
							}
						}
						else
						{
							context.Item.Value = title + TitleFormats.RangeDateString(TitleFormats.RangeDateType.Noki,
										sysInfo.Nengo, condition.NokiDateFrom, condition.NokiDateTo);
						}
					}
					else if (context.Item.Name == "Key3Title")
					{
						// ３４３７変更 キーマスタ名称取得メソッドに第３キーにはユーザー科目コードではなく、
                        // システム科目コードを渡す
                        context.Item.Value = sysInfo.GetName(condition.Key3, false);
					}
					else if (context.Item.Name == "TitleAnother")
					{
						// TitleAnother always shows the calculation range typed Hachubi, whatever
						// the Noki range is.
						context.Item.Value = TitleFormats.RangeDateString(TitleFormats.RangeDateType.Hachubi,
												sysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
					}
				}
				else if (context.Item.OutputClass == OutputClass.Body)
				{
					// The three quantity columns get the record's MaxSuryoKeta digit format when
					// KanrigaiFlag is 1 or MasterKubun is INPUT_ONLY or NON. For any other master
					// type, Cancel hides the item.
					if (context.Item.Name == "Nyukasu"
						|| context.Item.Name == "Hachusu"
						|| context.Item.Name == "HachuZansu")
					{
						//発注数は管理外は空白、マスタ区分が-1（空白）、数量桁をセット
						S3300OutputEntity record = (S3300OutputEntity)context.Record;
						//管理外
						if (record.KanrigaiFlag == 1)
						{
							SetDigitFormat(context, record.MaxSuryoKeta);
						}
						else if ((record.MasterKubun == MasterType.INPUT_ONLY) || (record.MasterKubun == MasterType.NON))
						{
							//数量桁
							SetDigitFormat(context, record.MaxSuryoKeta);
						}
						else //アイテム非表示
						{
							context.Item.Cancel = true;
						}
					}
				}
			} //if (!String.IsNullOrEmpty(context.Item.Name))
		}

        /// <summary>
        /// Item印刷用
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
		{
			// Runs after the base print handling, so the values set here are the ones left on the
			// item.
			base.OnBeginItemPrint(context);

            if (!String.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass == OutputClass.Body)
			{
				S3300OutputEntity record = (S3300OutputEntity)context.Record;
				BES3300Condition condition = (BES3300Condition)((List<BES3300Condition>)context.Header)[0];

                // SyohinMei2 and Kikaku_Color_Size are filled only when Key3 is the product,
                // matching SetMeisaiRowType, which adds their row types only in that case.
                if (context.Item.Name == "SyohinMei2")
				{
					if (condition.Key3 == KomokuID.Syohin)
					{
                        //商品名２
                        string blank = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                        // With IsScd set, the text is indented by SyohinKeta + 2 spaces
                        // (SyohinKeta 13 gives 15 spaces). GetDisplayDigitText then applies
                        // SyohinMei2DisplayDigits to the name.
                        context.Item.Value = blank + KomokuEdit.GetDisplayDigitText(record.SyohinMei2, condition.SyohinMei2DisplayDigits);
                    }
                }
                
                else if (context.Item.Name == "Kikaku_Color_Size" && condition.Key3 == KomokuID.Syohin)
				{
					//規格・カラー・サイズ
                    string blank = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
                    // Uses the same indent rule; EditKikakuColorSize combines the three values
                    // using the condition's settings.
                    context.Item.Value = blank + KomokuEdit.EditKikakuColorSize(record.KikakuKataban, record.Color, record.Size, condition);
				}
            }
		}

        /// <summary>
        /// Excel時の項目印刷処理
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // Excel body items only. DataKubun is written as its integer value, and any key code
            // column whose key kind is TaxRate has its code passed through AdjustZeiritsuText.
            if (!String.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass != OutputClass.Text
                && context.Item.OutputClass == OutputClass.Body)
			{
				BES3300Condition condition = (BES3300Condition)((List<BES3300Condition>)context.Header)[0];
				//印刷レコードを取得
				S3300OutputEntity entity = (S3300OutputEntity)context.Record;

				//明細承継区分
				if (context.Item.Name == "DataKubun")
				{
					context.Item.Value = ((int)entity.DataKubun);
				}

				//コードに軽減税率マークを設定する場合消費税率かを判断
				if (context.Item.Name == "Key1Code" && (condition.Key1 == KomokuID.TaxRate))
				{
					// ３４３７変更　メソッドにシステム科目コードを渡す
					context.Item.Value = KomokuEdit.AdjustZeiritsuText(entity.Key1Code, condition.SysInfo, true);
				}
				// Each key column is tested against its own key kind; an item name can match at
				// most one of these tests.
				if (context.Item.Name == "Key2Code" && (condition.Key2 == KomokuID.TaxRate))
				{
					// ３４３７変更　メソッドにシステム科目コードを渡す
					context.Item.Value = KomokuEdit.AdjustZeiritsuText(entity.Key2Code, condition.SysInfo, true);
				}
				if (context.Item.Name == "Key3Code" && (condition.Key3 == KomokuID.TaxRate))
				{
					//ワークに作成済みの科目コード名を戻す
					// ３４３７変更　メソッドにシステム科目コードを渡す
					context.Item.Value = KomokuEdit.AdjustZeiritsuText(entity.Key3Code, condition.SysInfo, true);
				}
			}
        }

		/// <summary>
		/// 独自な改ページ条件があればPageging追加処理
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			//Excel時はスルー
			if (context.OutputType == OutputType.Excel)
				return false;

			S3300OutputEntity target = (S3300OutputEntity)context.Record;
			S3300OutputEntity next = (S3300OutputEntity)context.PeekNextRecord();

			// A key-1 total followed by anything other than a period total forces a page break. So
			// Syugo then Meisai breaks, while Syugo then Kingaku keeps the period total on the
			// same page. With no next record, no extra break is requested.
			if (target != null && next != null)
			{
				//明細集計(キー１集計)の時
				if (target.DataKubun == BES3300.DataKubunType.Syugo)
				{
					//その次が期間合計の時改頁しない
					if (next.DataKubun == BES3300.DataKubunType.Kingaku)
						return false;

					return true;
				}
			}
			return false;
		}
		#endregion

		#region Excel出力用ヘッダ項目名

		/// <summary>
		/// Excel出力用ヘッダキーコード項目名をセットします。
		/// </summary>
		/// <param name="key">対象キー</param>
		/// <param name="sysInfo">BESのシステム情報</param>
		/// <returns>キーコード名</returns>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			string caption = string.Empty;
			string name = string.Empty;

			// BumonGroup uses a fixed caption; every other key takes its name from sysInfo.
			if (key == KomokuID.BumonGroup)
			{
				caption = "部門グループ";

			}
			else
			{
				caption = sysInfo.GetName(key, false);
			}

			// The listed keys use the bare caption, and all others append コード. BumonGroup is not
			// listed, so it yields 部門グループコード.
			switch (key)
			{
				case KomokuID.Syain:
				case KomokuID.Tekiyo:
				case KomokuID.Torihikisaki:
				case KomokuID.Tokuisaki:
				case KomokuID.Siiresaki:
				case KomokuID.SyukeiSaki:
				case KomokuID.PockeBook:
				case KomokuID.TaxRate:
					name = caption;
					break;
				default:
					name = caption + "コード";
					break;
			}

			return name;
		}

		/// <summary>
		/// Excel出力用ヘッダ名称１項目名をセットします。
		/// </summary>
		/// <param name="key">対象キー</param>
		/// <param name="sysInfo">BESのシステム情報</param>
		/// <returns>キー名称名１</returns>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			string caption = string.Empty;
			string name = string.Empty;

			// Tekiyo and BumonGroup get fixed captions; other keys use their sysInfo names.
			if (key == KomokuID.Tekiyo)
			{
				caption = "摘要";
			}
			//ガイド名称取得
			else if (key == KomokuID.BumonGroup)
			{
				caption = "部門グループ";
			}
			else
				caption = sysInfo.GetName(key, false);

			// The first listed keys get an empty header, TenbetuBumetu and TekiyoKubun end in 名１,
			// TaxRate has a fixed mark header, and the rest end in 名. For example, Tekiyo falls to
			// the default and gives 摘要名.
			switch (key)
			{
				case KomokuID.Syain:
				case KomokuID.Torihikisaki:
				case KomokuID.Tokuisaki:
				case KomokuID.Siiresaki:
				case KomokuID.SyukeiSaki:
				case KomokuID.PockeBook:
					name = string.Empty;
					break;
				case KomokuID.TenbetuBumetu:
				case KomokuID.TekiyoKubun:
					name = caption + "名１";
					break;
				case KomokuID.TaxRate:
					name = "軽減税率マーク";
					break;
				default:
					name = caption + "名";
					break;
			}

			return name;
		}

		/// <summary>
		/// Excel出力用ヘッダ名称２項目名をセットします。
		/// </summary>
		/// <param name="key">対象キー</param>
		/// <param name="sysInfo">BESのシステム情報</param>
		/// <returns>キー名称名２</returns>
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			// There are no key-specific cases: the name-2 header is the sysInfo name plus 名２ for
			// every key, BumonGroup and TaxRate included.
			return sysInfo.GetName(key, false) + "名２";
		}

        #endregion

	}
}

/*
 * Lays out a two-variant listing report for print and Excel from SE300OutputEntity records, with
 * the variant fixed by the data kind given at construction. For print, SetRowType maps each
 * record's data kubun to a layout row type. Detail rows may also queue follow-on row types, which
 * are checked together for page fit before output and inserted as copied records afterwards. Two
 * bookmark-code fields persist across pages, so a bookmark is set only when the warehouse or key1
 * code changes. Item handlers fill captions and values from the first header condition. Excel
 * output skips row fitting, inserting and page breaking, and sets the sheet name and column
 * captions instead.
 */
#region Using Directives
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

#endregion

namespace TORMETO.Pelrinix.Client.Report.SE300
{
	/// <summary>
	/// 預り品一覧表および仮出荷一覧表出力文書クラス
	/// </summary>
	internal class SE300OutputDocument
		: PelrinixReportOutputDocumentBase<BESE300Condition>
	{
		/// <summary>データの種類</summary>
		private readonly AzuDataType m_AzuDataType;
		/// <summary>しおり用の文字配列１</summary>
		private string m_BookMarkCode1 = null;
		/// <summary>しおり用の文字配列２</summary>
		private string m_BookMarkCode2 = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="azuDataType">データの種類</param>
		public SE300OutputDocument( AzuDataType azuDataType )
		{
			// The kind stays fixed for this instance; in the ternaries below AzukariData selects
			// MasterTorihikisaki1 and any other kind selects MasterTorihikisaki2.
			m_AzuDataType = azuDataType;
		}

		/// <summary>
		/// レコード作成直前イベント
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void OnBeforeRecordOutput( DocumentContext context )
		{
			// Excel output has no page layout, so the fit check below applies only to print.
			if ( context.OutputType == OutputType.Excel )
				return;

			SE300OutputEntity row = context.Record as SE300OutputEntity;

			// 明細行の場合
			if ( row.DataKubun == BESE300.DataKubunType.Meisai )
			{
				// The row's follow-on list is copied so that adding the main RowType does not
				// change it; e.g. RowDefault + RowSyohinMei2 + RowKikakuKataban are tested as
				// three rows together, and if they do not all fit, NextPage is set.
				List<string> rowTypes = new List<string>( row.AnyRowTypes );
				rowTypes.Add( row.RowType );

				// 次行に出力できないとき
				if ( ! context.IsPrintAbleRow( rowTypes ) )
					// 次の改ページを乗越します
					context.NextPage = true;
			}
		}

		/// <summary>
		/// ページの開始イベント
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void OnBeginPage( DocumentContext context )
		{
			// The header is a list whose first element carries the print conditions; if either
			// cast fails, nothing is set for this page.
			List<BESE300Condition> headers = context.Header as List<BESE300Condition>;
			SE300OutputEntity row = context.Record as SE300OutputEntity;
			if ( headers == null || row == null )
				return;

			BESE300Condition info = headers[ 0 ];

			if ( context.OutputType == OutputType.Print )
			{
				// With stock management on, the warehouse bookmark is level 1 and the key1
				// bookmark is level 2; with it off, key1 moves up to level 1.
				if ( info.SysInfo.ZaikoKanri == RevOnOffType.On )
				{
					// 倉庫が指定されていて、前回のレコードの倉庫が異なる場合
					if ( ! string.IsNullOrEmpty( row.SokoCode ) &&
						 m_BookMarkCode1 != row.SokoCode )
					{
						// しおりを設定する
						string text = KomokuEdit.EditCode(
										KomokuID.MasterSoko,
										info.SysInfo,
										row.SokoCode,
										row.SokoMei );
						context.BookMark1 = text.Trim();
						m_BookMarkCode1 = row.SokoCode;
						// Clearing the level-2 code forces the key1 bookmark to be set again under
						// a new warehouse, e.g. warehouse A then B, both with key1 code X, still
						// gives X a bookmark under B.
						m_BookMarkCode2 = null;
					}

					// 集計キー１が指定されていて、前回のレコードと異なる場合
					if ( info.Key1 != KomokuID.None &&
						 m_BookMarkCode2 != row.BookMarkCode )
					{
						// しおりを設定する
						string text = KomokuEdit.EditCode(
										info.Key1,
										info.SysInfo,
										row.BookMarkCode,
										row.BookMarkMei1,
										row.BookMarkMei2 );
						context.BookMark2 = text.Trim();
						// Remembering the code means later pages of the same key1 group set no new
						// bookmark.
						m_BookMarkCode2 = row.BookMarkCode;
					}
				}
				else
				{
					// 集計キー１が指定されていて、前回のレコードと異なる場合
					if ( info.Key1 != KomokuID.None &&
						 m_BookMarkCode1 != row.BookMarkCode )
					{
						// しおりを設定する
						string text = KomokuEdit.EditCode(
										info.Key1,
										info.SysInfo,
										row.BookMarkCode,
										row.BookMarkMei1,
										row.BookMarkMei2 );
						context.BookMark1 = text.Trim();
						// Same change test as above but stored in the level-1 field, since no
						// warehouse level exists here.
						m_BookMarkCode1 = row.BookMarkCode;
					}
				}
			}
			// Excelの場合
			else if ( context.OutputType == OutputType.Excel )
			{
				// The sheet name is built from the report kind plus a suffix: key2 MasterShohin
				// gives the product-detail suffix, and any other key2 gives the partner-detail
				// suffix. A kind other than these two leaves SheetName unset.
				if ( m_AzuDataType == AzuDataType.AzukariData )
				{
					string kindType = info.Key2 == KomokuID.MasterShohin ?
										"(商品別明細)" : "(預り先別明細)";
					context.SheetName = "預り品一覧表" + kindType;
				}
				else if ( m_AzuDataType == AzuDataType.KariSyukaData )
				{
					string kindType = info.Key2 == KomokuID.MasterShohin ?
										"(商品別明細)" : "(出荷先別明細)";
					context.SheetName = "仮出荷一覧表" + kindType;
				}
			}
		}

		/// <summary>
		/// 行の種類設定作成直前イベント
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void SetRowType( DocumentContext context )
		{
			SE300OutputEntity row = context.Record as SE300OutputEntity;
			// Clearing first keeps follow-on types from an earlier pass over this record from
			// repeating; only the detail case refills the list.
			row.AnyRowTypes.Clear();

			// データ区分別に処理
			switch ( row.DataKubun )
			{
				// 小計データの場合
				case BESE300.DataKubunType.Syokei:
					// A data kubun not listed in this switch leaves RowType as it already was.
					row.RowType = "RowKey2";
					break;

				// 明細の場合
				case BESE300.DataKubunType.Meisai:
					SetMeisaiRow( context );
					break;

				// Key2中計データの場合
				case BESE300.DataKubunType.Key2Tchu:
					row.RowType = "RowKey2Total";
					break;

				// Key1中計データの場合
				case BESE300.DataKubunType.Key1Tchu:
					row.RowType = "RowKey1Total";
					break;

				// 総計データの場合
				case BESE300.DataKubunType.Soukei:
					row.RowType = "RowTotal";
					break;
			}
		}

		/// <summary>
		/// 明細行の行タイプセット
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		private void SetMeisaiRow( DocumentContext context )
		{
			// The header list's first element is read without a null check, unlike in OnBeginPage.
			BESE300Condition info = ( context.Header as List<BESE300Condition> )[ 0 ];
			SE300OutputEntity row = context.Record as SE300OutputEntity;
			// Every detail gets the default layout; Excel stops here, so it never gets follow-on
			// rows.
			row.RowType = "RowDefault";

			// Excelの場合はここで抜ける
			if ( context.OutputType == OutputType.Excel )
				return;

			// 集計キー２が預り先／出荷先の場合
			if ( info.Key2 == ( m_AzuDataType == AzuDataType.AzukariData ?
										KomokuID.MasterTorihikisaki1 :
										KomokuID.MasterTorihikisaki2 ) )
			{
				// 商品明細１(名称２追加印刷)ONで商品明細２が無い場合は、
				// 商品明細１辺を印刷しない
				if ( info.IsSyohinMei2 &&
					 ! PelrinixStringTool.IsNullOrEmpty( row.SyohinMei2 ) )
				{
					// Follow-on rows are built only when key2 is the partner key for this kind;
					// product-keyed listings get none. The name-2 row needs the option on and a
					// non-empty SyohinMei2.
					row.AnyRowTypes.Add( "RowSyohinMei2" );
				}

				// (規格 or 色 or サイズ 追加印刷)ONで規格型番が無い場合も、
				// 規格型番辺を印刷しない
				if ( ( info.IsKikaku &&
					   ! PelrinixStringTool.IsNullOrEmpty( row.KikakuKataban ) )
					||
					 ( info.IsColor &&
					   ! PelrinixStringTool.IsNullOrEmpty( row.Color ) )
					||
					 ( info.IsSize &&
					   ! PelrinixStringTool.IsNullOrEmpty( row.Size ) ) )
				{
					// One spec row covers all three options: e.g. color option on with a color
					// value while the spec option is on but empty still adds RowKikakuKataban
					// once.
					row.AnyRowTypes.Add( "RowKikakuKataban" );
				}

				// 印刷する行が空の場合は空白の行を印刷する
				if ( row.AnyRowTypes.Count == 0 )
				{
					// When neither row was added, a blank row is queued, so each partner-keyed
					// detail is followed by at least one extra row.
					row.AnyRowTypes.Add( "RowBlank" );
				}
			}
		}

		/// <summary>
		/// 項目の描画開始イベント
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void OnBeginItemCommon( DocumentContext context )
		{
			// The base handler runs first, and these cases then overwrite values for data items
			// only.
			base.OnBeginItemCommon( context );

			if ( context.Item.OutputClass == OutputClass.Data )
			{
				switch ( context.Item.Name )
				{
					case "Key1TotalCaption":	// Key1中計見出し
						BESE300Condition info = (context.Header as List<BESE300Condition>)[0];
						// The false flag here differs from the Excel Key1TotalMei case, which
						// passes true for the same key.
						context.Item.Value =
								KomokuEdit.EditBunruiId(info.Key1, info.SysInfo , false);
						break;
					case "Key2TotalCaption":	// Key2中計見出し
						info = (context.Header
								as List<BESE300Condition>)[0];
						// For a product key2 the product name is used; otherwise the partner name
						// that matches the report kind.
						if ( info.Key2 == KomokuID.MasterShohin )
						{
							context.Item.Value = info.SysInfo.GetName(
													KomokuID.MasterShohin ,
													true );
						}
						else
						{
							// 集計キー２が得意先１の場合は「預り先」、得意先２の場合は「出荷先」
							context.Item.Value = info.SysInfo.GetName(
													(m_AzuDataType == AzuDataType.AzukariData) ?
													KomokuID.MasterTorihikisaki1 : KomokuID.MasterTorihikisaki2,
													true );
						}
						break;
					case "TotalCaption":

						SE300OutputEntity row  =
							context.Record as SE300OutputEntity;
						info = (context.Header as List<BESE300Condition>)[0];

						// The caption depends only on the stock management setting, not on the
						// record.
						if ( info.SysInfo.ZaikoKanri == RevOnOffType.On )
							context.Item.Value = "倉  庫    ";
						else
						    context.Item.Value = "合        ";
						
						break;
					case "KurikoshiZansu":
					case "Syukasu":
					case "Modorisu":
					case "Zansu":
						
						row = context.Record as SE300OutputEntity;
						// All four quantity columns are formatted to the record's own SuryoKeta
						// digit count.
						SetDigitFormat( context , row.SuryoKeta );
						break;
				}

			}
		}

		/// <summary>
		/// 印刷レイアウトの項目の描画開始イベント
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void OnBeginItemPrint( DocumentContext context )
		{
			base.OnBeginItemPrint( context );

			// Every case below reads element 0 of this list as the print conditions.
			List<BESE300Condition> t_dp_header =  context.Header as List<BESE300Condition> ;
			// ラベルクラス
			if ( context.Item.OutputClass == OutputClass.Label )
			{
				switch ( context.Item.Name )
				{
					case "Title":			// タイトル
						string title = m_AzuDataType == AzuDataType.AzukariData ? "預り品一覧表" : "仮出荷一覧表";
						// The title is the key2 item name plus a fixed joiner plus the report name
						// chosen by kind.
						string breakCondType =
							t_dp_header[0].SysInfo.
							GetName( t_dp_header[0].Key2 , false ) + "別・" ;
						context.Item.Value = breakCondType + title;
						break;

					case "SokoTitle":		// 倉庫タイトル
						SE300OutputEntity row = context.Record as SE300OutputEntity;
						string titleText =
							KomokuEdit.EditBunruiId( KomokuID.MasterSoko,
													 t_dp_header[ 0 ].SysInfo,
													 true );
						// Warehouse title plus a separator plus the formatted warehouse code and
						// name of the current record.
						context.Item.Value = titleText + "：" +
								KomokuEdit.EditCode( KomokuID.MasterSoko ,
													 t_dp_header[ 0 ].SysInfo ,
													 row.SokoCode , row.SokoMei );
						break;

					case "Key1Title":		// Key1見出し
						row = context.Record as SE300OutputEntity;
						titleText =
							KomokuEdit.EditBunruiId( t_dp_header[ 0 ].Key1,
													 t_dp_header[ 0 ].SysInfo,
													 true );
						context.Item.Value = titleText + "：" +
								KomokuEdit.EditCode(
										t_dp_header[ 0 ].Key1,
										t_dp_header[ 0 ].SysInfo ,
										row.Key1Code, row.Key1Mei1);
						break;

					case "TitleOther":		// タイトルその他
						context.Item.Value =
							KomokuEdit.EditDateFromTo( t_dp_header[ 0 ].SysInfo.Nengo ,
									  t_dp_header[ 0 ].CalcDateFrom ,
									  t_dp_header[ 0 ].CalcDateTo );
						break;

					case "SyukasakiCaption":		// 預り先名称見出し／出荷先名称見出し
						// With SyukasakiKeta 6 this is 8 leading spaces, so the caption starts
						// after a gap as wide as the code plus two.
						int length = t_dp_header[ 0 ].SysInfo.SyukasakiKeta + 2 ;
						String temp = new String( ' ' , length ) +
										( m_AzuDataType == AzuDataType.AzukariData ?
										  "預    り    先" : "出    荷    先" ) ;
						context.Item.Value = temp;
						break;

					case "SyohinCaption":	// 商品見出し

						bool scd = t_dp_header[ 0 ].IsScd ;
						// SCD区分がOFFの場合は空白
						temp = scd ? new String( ' ' , t_dp_header[ 0 ].SysInfo.SyohinKeta + 2 ) : string.Empty ;
						context.Item.Value = temp + "商    品";
						break;
					case "SyukasuCaption":	// 出荷数
						temp = m_AzuDataType == AzuDataType.AzukariData ? "預り数" : "出荷数";
						context.Item.Value = "B." + temp;
						break;
					case "ModorisuCaption":  // 戻り数
						temp = ( m_AzuDataType == AzuDataType.AzukariData ) ? "戻し数" : "戻り数";
						context.Item.Value = "C." + temp;
						break;
				}
			}

			// データクラス
			else if ( context.Item.OutputClass == OutputClass.Data )
			{	
				SE300OutputEntity T_RP_RecordEntity = context.Record as SE300OutputEntity;

				// 集計キー２
				KomokuID key2 = m_AzuDataType == AzuDataType.AzukariData ?
										KomokuID.MasterTorihikisaki1 :
										KomokuID.MasterTorihikisaki2;

				// ####################  SCD対応  ####################
				// SCD区分がOFFの場合に商品（Key1　or Key2）の行タイトルの左に表示する文字列	
				String code_MeiSpace =
							t_dp_header[0].IsScd ?
								new String( ' ' , t_dp_header[0].SysInfo.SyohinKeta + 2 ) : string.Empty ;
				//　#######################  ここまで  #######################


				switch ( context.Item.Name )
				{
					case "Key1TotalCaption":	// Key1中計見出し
						context.Item.Value =
						  KomokuEdit.EditBunruiId( t_dp_header[ 0 ].Key1,
												   t_dp_header[ 0 ].SysInfo,
												   false);
						break;


					// Key2 code and both names of the current record, after a marker character.
					case "Key2Title":		// Key2見出し
						// ■得意先コード　＋　得意先名称１　＋　得意先名称２
						context.Item.Value = "■" +	
								  KomokuEdit.EditCode(
										  t_dp_header[ 0 ].Key2,
										  t_dp_header[ 0 ].SysInfo ,
										  T_RP_RecordEntity.Key2Code, T_RP_RecordEntity.Key2Mei1 , T_RP_RecordEntity.Key2Mei2 );
						break;

					case "Code_Mei":		// 商品コード or 預り先コード（出荷先コード）+ 名称
						// 基本線の長さに合わせるために表示桁数の文字列を切り出して合計の文字列長で長さを調整する


						// ####################  SCD対応  ####################											
						if( t_dp_header[ 0 ].IsScd == true )
						{
							// SCDアリの場合
							int spaceLen = t_dp_header[0].IsScd ?  t_dp_header[ 0 ].SysInfo.SyohinKeta + 2 : 0 ;

							// '預り先名称見出し／出荷先名称見出し'の場合は桁数をつける
							string code_MeiHinText = KomokuEdit.EditCode(KomokuID.MasterShohin,
															  t_dp_header[0].SysInfo,
															  T_RP_RecordEntity.Key3Code,
															  T_RP_RecordEntity.Key3Mei1);
							
							// With SCD on, the formatted code and name are fitted to the name
							// width plus the code gap; e.g. SyohinMeiDisplayDigits 20 and
							// SyohinKeta 8 give 30 columns. With SCD off, only the name is fitted
							// to 20.
							context.Item.Value = KomokuEdit.GetDisplayDigitText( code_MeiHinText , t_dp_header[0].SyohinMeiDisplayDigits + spaceLen );
						}
						else
						{

						//　SCD区分OFFの場合はここを通る

							// 桁数を合わせるためにスペースいらない為、
							// さきほどに追加した code_MeiSpaceを外す(そのまま)
							context.Item.Value = KomokuEdit.GetDisplayDigitText( T_RP_RecordEntity.Key3Mei1 , t_dp_header[0].SyohinMeiDisplayDigits);
						}
						//　#######################  ここまで  #######################
						break;

					// The partner code and name 1 are fitted to SyukasakiKeta + 2 +
					// TorihikisakiDisplayDigits, e.g. 6 + 2 + 30 = 38 columns.
					case "Code_Mei1":		// 預り先コード（出荷先コード）+　名称１
												
						// 預り先名称見出し／出荷先名称見出し
						// 基本線の長さに合わせるために表示桁数の文字列を切り出して合計の文字列長で長さを調整する
						String Text = KomokuEdit.EditCode(
											key2,
											t_dp_header[ 0 ].SysInfo ,
											T_RP_RecordEntity.Key3Code , T_RP_RecordEntity.Key3Mei1);

						// 空白＋（得意先１ or 得意先２の表示桁数＋得意先１
						context.Item.Value =  KomokuEdit.GetDisplayDigitText(
													Text,
													t_dp_header[0].SysInfo.SyukasakiKeta + 2 +
													t_dp_header[0].TorihikisakiDisplayDigits );

						break;

					case "Mei2":			// 名称２
						// 預り先名称見出し／出荷先名称見出し
						// 基本線の長さに合わせるために表示桁数の文字列を切り出して合計の文字列長で長さを調整する
						Text = new String( ' ' , t_dp_header[0].SysInfo.SyukasakiKeta + 6 ) +
																			T_RP_RecordEntity.Key3Mei2;
						context.Item.Value = KomokuEdit.GetDisplayDigitText(
													Text,
													t_dp_header[0].SysInfo.SyukasakiKeta + 2 +
													t_dp_header[0].TorihikisakiDisplayDigits);
						break;

					case "SyohinMei2":		// 商品明細２
						// Same key2 test as SetMeisaiRow, so these values are filled only for the
						// layouts that queued these rows; otherwise the value is left untouched.
						if ( t_dp_header[ 0 ].Key2 == key2 )
						{
							// ####################  SCD対応  ####################
							// 商品コードと規格型番とは文字位置を合わせる
							// 預り先名称（出荷先名称）とも文字位置を合わせる
							context.Item.Value = code_MeiSpace +
									KomokuEdit.GetDisplayDigitText(
										T_RP_RecordEntity.SyohinMei2,
										t_dp_header[ 0 ].SyohinMei2DisplayDigits );
													//　#######################  ここまで  #######################
						}
						break;

					case "Kikaku_Color_Size":	// 規格型番／色／サイズ
						if ( t_dp_header[ 0 ].Key2 == key2 )
						{
							// ####################  SCD対応  ####################
							// 商品コードと規格型番とは文字位置を合わせる
							// 預り先名称（出荷先名称）とも文字位置を合わせる
							context.Item.Value = code_MeiSpace +
								KomokuEdit.EditKikakuColorSize(
											T_RP_RecordEntity.KikakuKataban,
											T_RP_RecordEntity.Color,
											T_RP_RecordEntity.Size,
											t_dp_header[0] );
							//　#######################  ここまで  #######################

						}
						break;
				}
			}
				
		
		}
		/// <summary>
		/// Excel項目の出力前ハンドラ
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void OnBeginItemExcel( DocumentContext context )
		{
			// The base handler runs first; the cases below then set Excel-specific captions and
			// values.
			base.OnBeginItemExcel(context);
			List<BESE300Condition> t_dp_header = context.Header as List<BESE300Condition>;

			// ラベルクラス
			if ( context.Item.OutputClass == OutputClass.Label )
			{
				switch ( context.Item.Name )
				{
					case "SyukasuCaption":	// 出荷数
						context.Item.Value = m_AzuDataType == AzuDataType.AzukariData ? "預り数" : "出荷数";
						break;
					case "ModorisuCaption":  // 戻り数
						context.Item.Value = m_AzuDataType == AzuDataType.AzukariData ? "戻し数" : "戻り数";
						break;
					// The caption builders below are passed the partner key that matches the
					// report kind.
					case "SyukasakiCodeCaption":	// 得意先(預り先／出荷先)コード見出し
						context.Item.Value = 
							SetExcelKeyCodeCaption( ( m_AzuDataType == AzuDataType.AzukariData ) ?
                                KomokuID.MasterTorihikisaki1 : KomokuID.MasterTorihikisaki2 , t_dp_header[ 0 ].SysInfo ) ;
						break;

					case "SyukasakiMei1Caption":	// 得意先(預り先／出荷先)名称見出し
						context.Item.Value = SetExcelKeyMei1Caption(
							( m_AzuDataType == AzuDataType.AzukariData ) ? KomokuID.MasterTorihikisaki1 : KomokuID.MasterTorihikisaki2,
							t_dp_header[ 0 ].SysInfo ) ;
						break;

					case "SyukasakiMei2Caption":	// 得意先(預り先／出荷先)名称見出し
						context.Item.Value = SetExcelKeyMei2Caption(
							( m_AzuDataType == AzuDataType.AzukariData ) ? KomokuID.MasterTorihikisaki1 : KomokuID.MasterTorihikisaki2,
							t_dp_header[ 0 ].SysInfo ) ;

						break;
				}
			}

			// データクラス
			else if ( context.Item.OutputClass == OutputClass.Data )
			{
				SE300OutputEntity row = context.Record as SE300OutputEntity;

				switch ( context.Item.Name )
				{
					case "Key1TotalMei":	// Key1中計見出(商品大分類名、部門名)
						context.Item.Value = KomokuEdit.EditBunruiId(
							t_dp_header[ 0 ].Key1 , t_dp_header[ 0 ].SysInfo , true );
						break;

					case "SyohinCode":		// 商品コード
					case "SyukasakiCode":	// 得意先(預り先／出荷先)コード
						// Product and partner code columns both take Key3Code, since key3 holds
						// whichever detail the key2 choice leaves.
						context.Item.Value = row.Key3Code;
						break;

					case "SyohinMei":		// 商品名称１
					case "SyukasakiMei1":	// 得意先(預り先／出荷先)名称１
						context.Item.Value = row.Key3Mei1;
						break;

					case "SyukasakiMei2":	// 得意先(預り先／出荷先)名称2
						context.Item.Value = row.Key3Mei2;
						break;

					case "DataKubun":	// データ区分
						// The data kubun is written as its numeric value so the sheet can tell
						// detail rows from total rows.
						context.Item.Value = ( int ) row.DataKubun;
						break;
				}

			}
		}

		/// <summary>
		/// レコード出力後処理
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		protected override void OnAfterRecordOutput( DocumentContext context )
		{
			// Row insertion is for print only; Excel rows are written one record each.
			if ( context.OutputType == OutputType.Excel )
				return;

			SE300OutputEntity currentRow = context.Record as SE300OutputEntity ;
			// The next record is only looked at here; it is not taken from the stream.
			SE300OutputEntity nextRow = context.PeekNextRecord() as SE300OutputEntity ;

			// データ区分がKey2中計の場合、翌レコードのデータ区分が
			// 小計データなら、空白行を一行出力する
			if ( currentRow.DataKubun == BESE300.DataKubunType.Key2Tchu )
			{
				// At the end of data the next record is null, so no blank row follows the last
				// key2 subtotal.
				if ( nextRow != null &&
					 nextRow.DataKubun == BESE300.DataKubunType.Syokei )
				{
					// The blank row is a copy of the current record with only the row type
					// changed.
					InsertRow(
						new SE300OutputEntity( currentRow )
						{ RowType = "RowBlank" } );
				}
			}
			// 明細行の場合
			else if ( currentRow.DataKubun == BESE300.DataKubunType.Meisai )
			{
				// 次行を出力する
				currentRow.AnyRowTypes.ForEach(
					delegate ( string type )
					{
						// One copied row is inserted per queued type, in list order; e.g.
						// [RowSyohinMei2, RowKikakuKataban] adds two rows after the detail.
						InsertRow(
							new SE300OutputEntity( currentRow )
							{ RowType = type } );
					} );
			}
		}

		/// <summary>
		/// 次の改ページ判定処理
		/// </summary>
		/// <param name="context">印刷文書のレコード／ヘッダ／出力項目情報</param>
		/// <returns>
		/// 改ページを行うとき true / 改ページを行わないとき false
		/// </returns>
		protected override bool NeedToNextPage( DocumentContext context )
		{
			// Excel output never breaks pages here.
			if ( context.OutputType == OutputType.Excel )
				return false;

			SE300OutputEntity currentRow = context.Record as SE300OutputEntity ;
			SE300OutputEntity nextRow = context.PeekNextRecord() as SE300OutputEntity ;
			// The last record has no next record, so it never forces a break. Otherwise a break
			// follows a grand-total row, or a key1 subtotal unless the next row is the grand
			// total; e.g. Key1Tchu then Soukei keeps the grand total on the same page.
			if ( currentRow != null && nextRow != null )
			{
				// 中計行なら改ページ
				if ( currentRow.DataKubun == BESE300.DataKubunType.Soukei ||
					 ( currentRow.DataKubun == BESE300.DataKubunType.Key1Tchu &&
					   nextRow.DataKubun != BESE300.DataKubunType.Soukei ) )
					return true;
			}

			return false;
		}
		// ---------- ここから PG側共通処理（継承して使用） -----------------------------------
		/// <summary>
		/// Excelの得意先／預り先／出荷先指定キー：コード見出しを編集する
		/// </summary>
		/// <param name="key">得意先／預り先／出荷先指定キー</param>
		/// <param name="sysInfo">印刷条件の設定値</param>
		/// <returns>Excel見出し文字列</returns>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// The caption is the configured item name for the key plus a code suffix.
			return sysInfo.GetName(key, false) + "コード";
		}
	
		/// <summary>
		/// Excelの得意先／預り先／出荷先指定キー：名称１見出しを編集する
		/// </summary>
		/// <param name="key">得意先／預り先／出荷先指定キー</param>
		/// <param name="sysInfo">印刷条件の設定値</param>
		/// <returns>Excel見出し文字列</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			string name = sysInfo.GetName(key, false);

			// Partner keys get a name-1 suffix, since they also have a name-2 column; any other
			// key gets a plain name suffix.
			switch (key)
			{
				case KomokuID.MasterTorihikisaki1:
				case KomokuID.MasterTorihikisaki2:
					return name + "名１";

				default:
					return name + "名";
			}
		}

		/// <summary>
		/// Excelの得意先／預り先／出荷先指定キー：名称２見出しを編集する
		/// </summary>
		/// <param name="key">得意先／預り先／出荷先指定キー</param>
		/// <param name="sysInfo">印刷条件の設定値</param>
		/// <returns>Excel見出し文字列</returns>
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Unlike the name-1 caption, this always adds the name-2 suffix whatever the key.
			return sysInfo.GetName(key, false) + "名２";
		}
		//----------------------------------   PG側共通処理 終わり ---------------------------
	}
}

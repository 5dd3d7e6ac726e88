/*
 * Runs the invoice screen's controller on top of the shared report controller base. It clones the
 * BEH5200 handed in and seeds the current condition from it, along with captions copied from
 * ConditionCollection[1]. It then runs the calculation through a CPH5100 proxy, which also yields
 * the invoice header (SeikyusakiHeader), and puts the rows whose DataKubun is nonzero into an
 * InvoiceViewDocument. SeikyusakiHeader is only assigned in CalculateOutput, so the public Edit
 * and Get helpers that read it depend on a calculation having run first. Report-only hooks return
 * empty lists or layouts or do nothing, and conditions and common items are never saved. Window
 * bounds and a maximized state are kept in a roaming user profile section.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
	/// <summary>
	/// 御請求書[H5200]コントローラクラスです。
	/// </summary>
	internal class H5200InvoiceController : PelrinixReportControllerBase<BEH5100Condition>
	{
		///---------------------------------------------------------------------
		/// Private clasees.
		#region Private classes.

		/// <summary>
		/// フェーズStateクラスです。
		/// </summary>
		private new class OutputWorkerState : PelrinixReportControllerBase<BEH5100Condition>.OutputWorkerStateBase
		{
			/// <summary>
			/// ビュー文書インスタンスを取得します。
			/// </summary>
			public new InvoiceViewDocument ViewDocument
			{
				// The cast holds because CreateViewDocument below always creates an
				// InvoiceViewDocument for this state.
				get { return (InvoiceViewDocument)base.ViewDocument; }
				set { base.ViewDocument = value; }
			}

			/// <summary>
			/// フェーズStateクラスのインスタンスを初期化します。
			/// </summary>
			/// <param name="condition">出力条件です。</param>
			/// <param name="outputCondition">帳票出力条件です。</param>
			public OutputWorkerState( BEH5100Condition condition, OutputConditionEx outputCondition )
				: base( condition, outputCondition )
			{
			}

			/// <summary>
			/// Overrides the document factory so this state's document is an InvoiceViewDocument;
			/// both the typed ViewDocument getter and ReflectedViewDocument cast to that type.
			/// </summary>
			protected override IViewDocument CreateViewDocument()
			{
				return new InvoiceViewDocument();
			}
		}

		#endregion

		///-------------------------------------------------------------------------
		/// Fields.
		#region Fields.

		#endregion

		///---------------------------------------------------------------------
		/// Property.
		#region Properties.

		/// <summary>
		/// for Pfile内のキーです。
		/// </summary>
		private static class InvoiceDialogProfileKey
		{
			/// <summary>Pfile内のセクション名です。</summary>
			public const string SectionName = @"H5200InvoiceDialog";
			/// <summary>Pfile内のBoundsキーです。</summary>
			public const string KeyBounds = @"Bounds";
			/// <summary>Pfile内のFormWindowStateキーです。</summary>
			public const string KeyFormWindowState = @"WindowState";
		}

		/// <summary>
		/// ステートを取得または設定します。
		/// </summary>
		private new OutputWorkerState DisplayViewState
		{
			// Typed view of the base state; the cast holds because CreateDisplayViewState always
			// returns this controller's OutputWorkerState.
			get { return ( OutputWorkerState )base.DisplayViewState; }
			set { base.DisplayViewState = value; }
		}

		/// <summary>
		/// 請求画面から渡された情報です。
		/// 初期条件設定時などに使用されます。
		/// </summary>
		public BEH5200 ReferenceTarget { get; }

		/// <summary>
		/// 請求先ヘッダーです。
		/// </summary>
		public BEH5100Header SeikyusakiHeader { get; private set; }

		/// <summary>
		/// メインフォームを取得します。
		/// </summary>
		public new H5200InvoiceDialog MainForm
		{
			// The constructor only accepts an H5200InvoiceDialog and passes it to the base, so
			// this cast matches what was supplied.
			get { return ( H5200InvoiceDialog )base.MainForm; }
		}


		#endregion

		///---------------------------------------------------------------------
		/// Class Constructor, Destructors, Finalizer.
		#region Constructor, Destructor, Finalizer.
		/// <summary>
		/// 御請求書[H5200]コントローラクラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="mainForm">参照物のフォームです。</param>
		/// <param name="container">コンポーネントを持つコンテナです。</param>
		/// <param name="beH5200">請求画面から取得した設定条件です。</param>
		public H5200InvoiceController( H5200InvoiceDialog mainForm, System.ComponentModel.IContainer container, BEH5200 beH5200 )
			: base( mainForm, container )
		{
			// The argument is checked before anything is cloned, so a controller is never created
			// without reference data.
			if ( beH5200 == null )
			{
				throw ( new ArgumentNullException() );
			}

			// ReferenceTarget has no setter, so this clone is fixed for the controller's lifetime
			// and is read again by InitializeCurrentCondition after Load.
			this.ReferenceTarget = ( BEH5200 )beH5200.Clone();
		}

		#endregion

		///---------------------------------------------------------------------
		/// Public methods.
		#region Public methods.

		/// <summary>
		/// 初期化処理です。
		/// </summary>
		/// <returns>初期化処理の成否を返却します。</returns>
		public override bool Load()
		{
			// The condition is only initialized after the base Load reports success, because it
			// relies on CurrentCondition and ConditionCollection that the base sets up.
			bool retValue = base.Load();
			if ( retValue )
			{
				this.InitializeCurrentCondition();
			}
			return ( retValue );
		}

		/// <summary>
		/// カレント条件を初期化します。
		/// </summary>
		private void InitializeCurrentCondition()
		{
			// Fixed defaults for this screen: no load on init, screen output, printing flag on,
			// customer extraction off, and an open invoice format.
			this.CurrentCondition.LoadOnInit = false;
			this.CurrentCondition.SeikyuKeitai = SeikyuSeisanKeitaiType.FurikuChokusosi;
			this.CurrentCondition.OutputCategoryType = OutputCategoryType.Screen;
			this.CurrentCondition.IsInsatsu = OnOffType.On;
			this.CurrentCondition.IsTokuisakiChusyutsu = OnOffType.Off;
			this.CurrentCondition.SeikyuYoshikiType = YoshikiType.Open;

			// Closing day, billing code and billing period come from the reference data. The
			// closing day is narrowed to short to fit the condition's field.
			this.CurrentCondition.SeikyuShimebi = ( short )this.ReferenceTarget.SeikyuShimebi;
			this.CurrentCondition.SeikyusakiCode = this.ReferenceTarget.ZoomKeyCode;
			this.CurrentCondition.SeikyuKikanFrom = this.ReferenceTarget.SeikyuKikanKaishi;
			this.CurrentCondition.SeikyuKikanTo = this.ReferenceTarget.SeikyuKikanSyuryo;

			// 以下タイトルを引き継ぐ
			this.CurrentCondition.TitleMeiUchizeiSyohizeikei = this.ConditionCollection[ 1 ].TitleMeiUchizeiSyohizeikei;
			// These copies, and the one above, read ConditionCollection[1], so the base load must
			// leave at least two entries. EditKiaknkeiMei later uses captions such as
			// TitleMeiSyohizeikei and TitleMeiNohinsyogotoSogokei from CurrentCondition.
			this.CurrentCondition.TitleMeiHikazeiUriageGokei = this.ConditionCollection[ 1 ].TitleMeiHikazeiUriageGokei;
			this.CurrentCondition.TitleMeiSeikyusyoikatsuSogokei = this.ConditionCollection[ 1 ].TitleMeiSeikyusyoikatsuSogokei;
			this.CurrentCondition.TitleMeiDenpyoSotozeiSyohizeikei = this.ConditionCollection[ 1 ].TitleMeiDenpyoSotozeiSyohizeikei;
			this.CurrentCondition.TitleMeiNohinsyogotoSogokei = this.ConditionCollection[ 1 ].TitleMeiNohinsyogotoSogokei;
			this.CurrentCondition.TitleMeiSyohizeikei = this.ConditionCollection[ 1 ].TitleMeiSyohizeikei;
			this.CurrentCondition.TitleMeiNonyusakikei = this.ConditionCollection[ 1 ].TitleMeiNonyusakikei;
			this.CurrentCondition.TitleMeiNyukinChoseigaku = this.ConditionCollection[ 1 ].TitleMeiNyukinChoseigaku;
		}

		/// <summary>
		/// 終了前の画面クリア処理です。
		/// </summary>
		protected override void ClearViewOnClosing()
		{
			// DISPOSED後の処理を避ける為に、DISPOSED確認をしてから、
			// クリア処理を行ないます。
			if ( !this.MainForm.IsDisposed )
			{
				// Only reached while the form is still alive; after disposal the base clearing
				// step is skipped entirely.
				base.ClearViewOnClosing();
			}
		}

		/// <summary>
		/// 項目列リストを取得します。
		/// </summary>
		/// <returns>項目列リストを返却します。</returns>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			// １)固定
			// １．商品日付
			// ２．伝票Ｎｏ．
			// ３．摘要品名
			// ４．売上金額
			// ５．消費税額
			// ６．合計
			// ７．税率・軽減税率マーク
			return ( new List<KomokuItem>()
			{
				new KomokuItem( "Hizuke" ),
				new KomokuItem( "DenpyoNo" ),	
				new KomokuItem( "TekiyoHinmei" ),
				new KomokuItem( "UriageKingaku" ),
				new KomokuItem( "Syohizei" ),
				new KomokuItem( "Kingaku" ),
				new KomokuItem( "ZeiRitsu_KeigenZeiRitsuMark" )
			} );
		}

		/// <summary>
		/// 共通項目の取得を行います。
		/// </summary>
		/// <returns>取得した行の情報を返却します。</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// Common items are read through a new proxy with this controller's CallerId. SaveAMC
			// below drops any changes, so they are read-only here.
			return ( CPH5100Factory.Create().LoadPelrinixApp( this.CallerId ) );
		}

		/// <summary>
		/// 共通項目の保存を行います。
		/// </summary>
		/// <param name="amcList">保存する行の情報を指定します。</param>
		protected override void SaveAMC( List<BEAMC> amcList )
		{
			// 共通項目の保存は行わない
		}

		/// <summary>
		/// このコントローラの出力ワーカーステートを作ります。
		/// 各実装では、この関数をオーバーライドしてください。
		/// </summary>
		/// <param name="condition">出力条件を取得します。</param>
		/// <param name="outputCondition">帳票出力条件を取得します。</param>
		protected override OutputWorkerStateBase CreateDisplayViewState( BEH5100Condition condition, OutputConditionEx outputCondition )
		{
			// Creates the invoice-specific state, whose document type is what
			// ReflectedViewDocument casts to.
			return ( new OutputWorkerState( condition, outputCondition ) );
		}

		/// <summary>
		/// 計算処理を行ないます
		/// </summary>
		/// <param name="condition">条件情報を取得します。</param>
		protected override BusinessResult CalculateOutput( BEH5100Condition condition )
		{
			//
			// 出力条件クラスより、データを取得
			//
			// 御請求書単位のヘッダを作成する
			this.SeikyusakiHeader = new BEH5100Header();

			// 印刷オプションにデフォルト値を設定
			BEH5100PrintProp printprop = new BEH5100PrintProp();
			// Print options mark this as a screen-driven run that neither prints nor outputs a
			// print.
			printprop.IsPrint = false;
			printprop.IsOutputPrint = false;
			printprop.IsGamenToPrint = true;

			// The header goes in as a one-element list. Element 0 is read back after the call, so
			// whatever the calculation leaves in that slot becomes SeikyusakiHeader for the
			// helpers below.
			List<BEH5100Header> tempSeikyusakiHeader = new List<BEH5100Header>();
			tempSeikyusakiHeader.Add( this.SeikyusakiHeader );

			BusinessEntityResult<List<BEH5100>> retValue = CPH5100Factory.Create().CalculateOutput(
				this.CallerId, condition, tempSeikyusakiHeader, printprop );

			// 計算後の請求先ヘッダーを取得する
			this.SeikyusakiHeader = tempSeikyusakiHeader[ 0 ];

			// Handed to the base as a BusinessResult. ReflectedViewDocument expects this same
			// BusinessEntityResult<List<BEH5100>> shape when it receives it.
			return ( retValue );
		}

		/// <summary>
		/// このコントローラのビューに、文書を反映します。
		/// 各実装では、この関数をオーバーライドしてください。
		/// </summary>
		/// <param name="view">文書ビューを取得します。</param>
		/// <param name="resultBase">ベース結果を取得します。</param>
		/// <param name="state">状態を取得します。</param>
		protected override void ReflectedViewDocument( IViewDocument view, BusinessResult resultBase, object state )
		{
			// Expects the result type produced by CalculateOutput in this controller.
			var result = resultBase as BusinessEntityResult<List<BEH5100>>;

			// 文書クラスを取得
			var viewDocument = ( InvoiceViewDocument )view;

			// 画面表示データをクリア
			viewDocument.H5100Result.Clear();
			// The list is cleared first, so a result without Target leaves the screen empty rather
			// than showing earlier rows.
			if ( result.Target != null )
			{
				// データ表示（計算結果）
				viewDocument.H5100Result.AddRange( this.CreateDisplayData( result.Target ) );
			}
		}

		// 請求書の画面表示データを作成する
		public List<BEH5100> CreateDisplayData( List<BEH5100> beH5100Collection )
		{
			// Keeps only rows whose DataKubun is nonzero, in their original order. For example,
			// rows with DataKubun 0, 1, 0, 2 yield the two rows with 1 and 2.
			var displayData = new List<BEH5100>();

			// データ区分が0の行は除外する
			displayData = beH5100Collection.Where( entity => entity.DataKubun != 0 ).ToList();

			return displayData;
		}

		/// <summary>
		/// 終了前の設定保存処理です。
		/// </summary>
		protected override void SaveConditionOnClosing()
		{
			// 設定の保存は行わない
		}

		/// <summary>
		/// 色情報に使用される色項目名を取得します。
		/// </summary>
		public override string ColorItemName
		{
			get
			{
				return ",,,,,,,,,,,,,,,";
			}
		}

		/// <summary>
		/// 集計行１で使用される、集計キー項目を返却します。
		/// </summary>
		/// <returns>集計行１で使用される、集計キー項目を返却します。</returns>
		protected override List<KomokuID> GetKey1IDList()
		{
			// 帳票では無いので不要だが、親側が必ずgetしている
			return ( new List<KomokuID>() );
		}

		/// <summary>
		/// 集計行２で使用される、集計キー項目を返却します。
		/// </summary>
		/// <returns>集計行２で使用される、集計キー項目を返却します。</returns>
		protected override List<KomokuID> GetKey2IDList()
		{
			// 帳票では無いので不要だが、親側が必ずgetしている
			return ( new List<KomokuID>() );
		}

		/// <summary>
		/// 集計行３で使用される、集計キー項目を返却します。
		/// </summary>
		/// <returns>集計行３で使用される、集計キー項目を返却します。</returns>
		protected override List<KomokuID> GetKey3IDList()
		{
			// 帳票では無いので不要だが、親側が必ずgetしている
			return ( new List<KomokuID>() );
		}

		/// <summary>
		/// 範囲指定で使用される、項目（組）を返却します。
		/// </summary>
		/// <returns>范囲指定で使用される、項目（組）を返却します。</returns>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// This screen has no range selection, layouts or report output. This method and the
			// layout getters below return new empty objects, and ExecuteOutputHelper does nothing.
			return ( new List<KomokuID>() );
		}

		/// <summary>
		/// プレビュー、印刷で使用されるデザインレイアウトを取得します。
		/// </summary>
		/// <returns>デザインレイアウトを返却します。</returns>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			return ( new OutputDesignLayout() );
		}

		/// <summary>
		/// プレビュー、Excelで使用されるデザインレイアウトを取得します。
		/// </summary>
		/// <returns>デザインレイアウトを返却します。</returns>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			return ( new OutputDesignLayout() );
		}

		/// <summary>
		/// この票で使用される出力文書インスタンスを取得します。
		/// </summary>
		/// <param name="OutputCondition">出力条件を取得します。</param>
		/// <returns>インスタンスを返却します。</returns>
		protected override OutputDocument GetOutputDocument( OutputConditionEx OutputCondition )
		{
			// 通常の出力文書クラスを返却します。
			return new ReportOutputDocumentNormal();
		}

		/// <summary>
		/// 出力ヘルパーを使用して出力を実行します。
		/// </summary>
		/// <param name="context">待機コンテキストを取得します。</param>
		/// <param name="workerState">ワーカーの状態を取得します。</param>
		/// <param name="outputEngine">印刷エンジンを取得します。</param>
		protected override void ExecuteOutputHelper( WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine )
		{
			// 帳票専用項目なので処理無し
		}

		/// <summary>
		/// 列Hに表示する文言を取得する
		/// </summary>
		/// <param name="type">入金種別</param>
		/// <returns>表示する文言</returns>
		public string EditNyukinSyubetsu( PaymentType type )
		{
			// Width handed to StringTool.PadRightSpace for the payment-type name, which is then
			// wrapped in the fixed bracket text.
			const int length = 6;
			// The name comes from KomokuEdit using the base's SysInfo, so its wording follows
			// system settings rather than this controller.
			string nyukinSyubetsu = KomokuEdit.GetNyukinSyubetsuString( type, SysInfo );

			return "［入金（" + StringTool.PadRightSpace( nyukinSyubetsu, length ) + "）］";
		}

		/// <summary>
		/// 「期間計」列の表示を取得
		/// </summary>
		/// <param name="data">BEH5100</param>
		/// <param name="isCopy">コピー用の文字列を取得するかどうか</param>
		/// <returns>表示する文字列</returns>
		public string EditDispKikankeiKingakuKomoku( BEH5100 data, bool isCopy )
		{
			// KikankeiHensyuType picks the amount: 1 excluding tax, 2 including tax, 3 tax-free,
			// and 4 or 5 the total; any other value gives an empty string. Copy strings come from
			// GetCopyValueString, while display strings get one trailing space.
			switch ( data.KikankeiHensyuType )
			{
				// 税抜金額
				case 1:
					if ( isCopy )
					{
						return ClTool.GetCopyValueString( data.CalcKingakuZeinuki, Digit.ShyosuTen );
					}

					return ClTool.GetDisplayString( data.CalcKingakuZeinuki, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + " ";
				// 税込金額
				case 2:
					if ( isCopy )
					{
						return ClTool.GetCopyValueString( data.CalcKingakuZeikomi, Digit.ShyosuTen );
					}

					return ClTool.GetDisplayString( data.CalcKingakuZeikomi, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + " ";
				// 無税金額
				case 3:
					if ( isCopy )
					{
						return ClTool.GetCopyValueString( data.CalcKingakuMuzei, Digit.ShyosuTen );
					}
					return ClTool.GetDisplayString( data.CalcKingakuMuzei, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + " ";
				// 合計
				case 4:
				case 5:
					// The total adds the header's KikanUriageHasu and the row's SotoZeiGokei to
					// the three amounts. For example, 1000 + 500 + 200 + 1 + 80 = 1781.
					decimal sotozeiGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei;

					if ( isCopy )
					{
						return ClTool.GetCopyValueString( data.CalcKingakuZeinuki + data.CalcKingakuZeikomi + data.CalcKingakuMuzei + sotozeiGokei, Digit.ShyosuTen );
					}
					return ClTool.GetDisplayString( data.CalcKingakuZeinuki + data.CalcKingakuZeikomi + data.CalcKingakuMuzei + sotozeiGokei, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + " ";
				// その他
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 「期間計」列上段の表示を取得
		/// </summary>
		/// <param name="data">BEH5100</param>
		/// <param name="isCopy">コピー用の文字列を取得するかどうか</param>
		/// <returns>表示する文字列</returns>
		public string EditDispKikankeiKingakuKomokuZeiRow( BEH5100 data, bool isCopy )
		{
			// Builds the upper, tax line of the period-total column. Only types 1, 2 and 4 produce
			// text; 3, 5 and others return an empty string.
			switch ( data.KikankeiHensyuType )
			{
				// 外税
				case 1:
					decimal sotozeiGokei = 0;
					// In Sagokeiso mode the header-level KikanUriageHasu plus the row's
					// SotoZeiGokei is used. Otherwise the per-rate entries matching the row's
					// ZeiRitsu are summed, falling back to the header value when none match. For
					// example, two 10% entries with hasu 1 and sotozei 50, and hasu 0 and sotozei
					// 30, give 81.
					if ( this.CurrentCondition.HyojijyokenSotozeiSyohizeikei == SyohizeiHyojiHoho.Sagokeiso )
					{
						// 内訳
						sotozeiGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei;
					}
					else
					{
						// 税込内訳
						var list = SeikyusakiHeader.ZeiritsuBetsuSYKInfoCollection.FindAll( ( target ) => { return ( target.ZeiRitsu == data.ZeiRitsu ); } );
						if ( list != null && list.Count > 0 )
						{
							sotozeiGokei = list.Sum( target => ( target.KikanUriageHasu + target.KikanUriageSotozei ) );
						}
						else
						{
							sotozeiGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei;
						}
					}


					if ( isCopy )
					{
						return ClTool.GetCopyValueString( sotozeiGokei, Digit.ShyosuTen );
					}

					return ClTool.GetDisplayString( sotozeiGokei, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + " ";
				// 内税
				case 2:
					// Internal tax always yields an empty string when IsUchizeiTo is not true,
					// whichever branch computes the sum. Otherwise the value is wrapped in
					// parentheses.
					decimal uchizeiSum = 0;
					if ( this.CurrentCondition.HyojijyokenUchizeiSyohizeikei == SyohizeiHyojiHoho.Sagokeiso )
					{
						// 内訳
						if ( this.CurrentCondition.IsUchizeiTo == true )
						{
							// 印刷する
							uchizeiSum = SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizeiHosei;
						}
						else
						{
							// 印刷しない
							return string.Empty;
						}
					}
					else
					{
						// 税込内訳
						var list = SeikyusakiHeader.ZeiritsuBetsuSYKInfoCollection.FindAll( ( target ) => { return ( target.ZeiRitsu == data.ZeiRitsu ); } );
						if ( list != null && list.Count > 0 )
						{
							decimal tempUchiZeiSum = list.Sum( target => ( target.KikanUriageUchizei + target.KikanUriageUchizeiHosei ) );
							if ( this.CurrentCondition.IsUchizeiTo == true )
							{
								// 印刷する
								uchizeiSum = tempUchiZeiSum;
							}
							else
							{
								// 印刷しない
								return string.Empty;
							}
						}
						else
						{
							if ( this.CurrentCondition.IsUchizeiTo == true )
							{
								// 印刷する
								uchizeiSum = SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizeiHosei;
							}
							else
							{
								// 印刷しない
								return string.Empty;
							}
						}
					}

					if ( isCopy )
					{
						// The copy form is left-padded to 15 characters inside the parentheses,
						// while the display form is not padded.
						return "(" + ClTool.GetCopyValueString( uchizeiSum, Digit.ShyosuTen ).PadLeft( 15, ' ' ) + ")";
					}
					return "(" + ClTool.GetDisplayString( uchizeiSum, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + ")";
				// 合計
				case 4:
					decimal uchiToGokei;
					// Only the choice of mode setting depends on SyohizeiTsuchi: NohinsyoTo and
					// TaisyokuTo use HyojijyokenSyohizeikei, and other values use
					// HyojijyokenUchizeiSyohizeikei. Both branches then apply the same formulas:
					// header values in Sagokeiso mode, otherwise per-rate sums of hasu, sotozei,
					// uchizei and its correction, with the header values as the fallback.
					if ( SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.NohinsyoTo || SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.TaisyokuTo )
					{
						if ( this.CurrentCondition.HyojijyokenSyohizeikei == SyohizeiHyojiHoho.Sagokeiso )
						{
							// 内訳
							uchiToGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizeiHosei;
						}
						else
						{
							// 税込内訳
							var list = SeikyusakiHeader.ZeiritsuBetsuSYKInfoCollection.FindAll( ( target ) => { return ( target.ZeiRitsu == data.ZeiRitsu ); } );
							if ( list != null && list.Count > 0 )
							{
								uchiToGokei = list.Sum( target => ( target.KikanUriageHasu + target.KikanUriageSotozei + target.KikanUriageUchizei + target.KikanUriageUchizeiHosei ) );
							}
							else
							{
								uchiToGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizeiHosei;
							}
						}
					}
					else
					{
						if ( this.CurrentCondition.HyojijyokenUchizeiSyohizeikei == SyohizeiHyojiHoho.Sagokeiso )
						{
							// 内訳
							uchiToGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizeiHosei;
						}
						else
						{
							// 税込内訳
							var list = SeikyusakiHeader.ZeiritsuBetsuSYKInfoCollection.FindAll( ( target ) => { return ( target.ZeiRitsu == data.ZeiRitsu ); } );
							if ( list != null && list.Count > 0 )
							{
								uchiToGokei = list.Sum( target => ( target.KikanUriageHasu + target.KikanUriageSotozei + target.KikanUriageUchizei + target.KikanUriageUchizeiHosei ) );
							}
							else
							{
								uchiToGokei = SeikyusakiHeader.H5100SYKInfo.KikanUriageHasu + data.SotoZeiGokei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizei + SeikyusakiHeader.H5100SYKInfo.KikanUriageUchizeiHosei;
							}
						}
					}


					// As with internal tax, the combined total is shown only when IsUchizeiTo is
					// true, in parentheses, with the copy form padded to 15.
					if ( this.CurrentCondition.IsUchizeiTo == true )
					{
						if ( isCopy )
						{
							return "(" + ClTool.GetCopyValueString( uchiToGokei, Digit.ShyosuTen ).PadLeft( 15, ' ' ) + ")";
						}
						return "(" + ClTool.GetDisplayString( uchiToGokei, Digit.ShyosuTen, NumericEditType.BitArraySuShyosu, false, false ) + ")";
					}

					return string.Empty;
				// その他
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 期間計列の表題欄
		/// </summary>
		/// <param name="type">項目種別</param>
		/// <param name="rowType">行のデータ区分</param>
		/// <param name="zeiritsu">税率</param>
		/// <returns>表題</returns>
		public string EditKiaknkeiMei( short type, BEH5100.DataKubunType rowType, decimal zeiritsu )
		{
			// Picks the caption for the period-total column. Return-total rows (HenpinGokei) use
			// the sales-total captions and other rows use the tax-total captions. In Betsugyo mode
			// ClTool.ReplaceZeiritsuCaption puts the given rate into the caption.
			string komokuMei;
			switch ( type )
			{
				case 1: // 外税
					{
						// 返品金額[合計]
						if ( rowType == BEH5100.DataKubunType.HenpinGokei )
						{
							if ( this.CurrentCondition.HyojijyokenSotozeiUriageGokei == SyohizeiHyojiHoho.Betsugyo )
							{
								komokuMei = ClTool.ReplaceZeiritsuCaption( this.CurrentCondition.TitleMeiSotozeiUriageGokei, zeiritsu );
							}
							else
							{
								komokuMei = this.CurrentCondition.TitleMeiSotozeiUriageGokei;
							}
						}
						else
						{
							if ( this.CurrentCondition.HyojijyokenSotozeiSyohizeikei == SyohizeiHyojiHoho.Betsugyo )
							{
								komokuMei = ClTool.ReplaceZeiritsuCaption( this.CurrentCondition.TitleMeiSotozeiSyohizeikei, zeiritsu );
							}
							else
							{
								komokuMei = this.CurrentCondition.TitleMeiSotozeiSyohizeikei;
							}
						}
					}
					break;

				case 2: // 内税
					{
						// 返品金額[合計]
						if ( rowType == BEH5100.DataKubunType.HenpinGokei )
						{
							if ( this.CurrentCondition.HyojijyokenUchizeiUriageGokei == SyohizeiHyojiHoho.Betsugyo )
							{
								komokuMei = ClTool.ReplaceZeiritsuCaption( this.CurrentCondition.TitleMeiUchizeiUriageGokei, zeiritsu );
							}
							else
							{
								komokuMei = this.CurrentCondition.TitleMeiUchizeiUriageGokei;
							}
						}
						else
						{
							if ( this.CurrentCondition.HyojijyokenUchizeiSyohizeikei == SyohizeiHyojiHoho.Betsugyo )
							{
								komokuMei = ClTool.ReplaceZeiritsuCaption( this.CurrentCondition.TitleMeiUchizeiSyohizeikei, zeiritsu );

							}
							else
							{
								komokuMei = this.CurrentCondition.TitleMeiUchizeiSyohizeikei;
							}
						}
					}
					break;

				case 3: // 非課税
					// The tax-free caption is the same for every row type and mode.
					komokuMei = this.CurrentCondition.TitleMeiHikazeiUriageGokei;
					break;

				case 4: // 合計
				case 5:
					{
						if ( rowType == BEH5100.DataKubunType.HenpinGokei )
						{
							// For return-total rows, NohinsyoTo and TaisyokuTo choose the
							// per-delivery-note total caption, and every other value chooses the
							// invoice-wide total caption.
							if ( SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.NohinsyoTo || SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.TaisyokuTo )
							{
								// 納品書
								komokuMei = this.CurrentCondition.TitleMeiNohinsyogotoSogokei;
							}
							else
							{
								// 請求書
								komokuMei = this.CurrentCondition.TitleMeiSeikyusyoikatsuSogokei;
							}
						}
						else
						{
							// 通常処理
							if ( SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.NohinsyoTo || SeikyusakiHeader.H5100SeikyusakiInfo.SyohizeiTsuchi == CalcTaxPelrinix.TaisyokuTo )
							{
								if ( this.CurrentCondition.HyojijyokenSyohizeikei == SyohizeiHyojiHoho.Betsugyo )
								{
									komokuMei = ClTool.ReplaceZeiritsuCaption( this.CurrentCondition.TitleMeiSyohizeikei, zeiritsu );
								}
								else
								{
									komokuMei = this.CurrentCondition.TitleMeiSyohizeikei;
								}
							}
							else
							{
								if ( this.CurrentCondition.HyojijyokenUchizeiSyohizeikei == SyohizeiHyojiHoho.Betsugyo )
								{
									komokuMei = ClTool.ReplaceZeiritsuCaption( this.CurrentCondition.TitleMeiUchizeiSyohizeikei, zeiritsu );
								}
								else
								{
									komokuMei = this.CurrentCondition.TitleMeiUchizeiSyohizeikei;
								}
							}
						}
					}
					break;

				default:
					// その他
					return string.Empty;
			}

			// Every chosen caption gets one leading space and loses trailing whitespace; for
			// example, "Tax   " becomes " Tax". Unknown types return an empty string before this
			// point.
			return " " + komokuMei.TrimEnd();
		}

		/// <summary>
		/// 入金行の入金金額を取得
		/// </summary>
		/// <param name="data">H5100のレコード</param>
		/// <returns>入金行の入金金額</returns>
		public decimal GetNyukinKingaku( BEH5100 data )
		{
			// Returns the amount field that matches the payment type; for example, Transfer
			// returns Furikomi. Any type not listed returns zero.
			switch ( data.NyukinSyubetu )
			{
				case PaymentType.Cash:
					return data.Genkin;
				case PaymentType.Check:
					return data.Kogite;
				case PaymentType.Transfer:
					return data.Furikomi;
				case PaymentType.PromissoryNote:
					return data.Tegata;
				case PaymentType.Discount:
					return data.Sosai;
				case PaymentType.OffsetDiscount:
					return data.Nebiki;
				case PaymentType.Other:
					return data.Sonota;
				case PaymentType.DeductedOfDebt:
					return data.Densai;
				default:
					return decimal.Zero;
			}
		}

		/// <summary>
		/// BEH5100にセットされた軽減税率マークまたは非課税マークを取得する
		/// </summary>
		/// <param name="data">BEH5100データ</param>
		/// <returns>識別マーク</returns>
		public string GetShikibetsuMark( BEH5100 data )
		{
			// The checks run in order: switch off, sample row, zero rate, reduced rate. A
			// zero-rate row therefore shows "N" even if its ZeikomiKubun marks a reduced rate.
			// Every path returns a single character.
			if ( this.CurrentCondition.IsShikibetsuMark.Equals( false ) )
			{
				// ［項目２４］識別マークセット[ ]がＯＦＦのとき
				return " ";
			}

			// 明細がサンプル行の場合
			if ( data.MasterKubun == MasterType.Sample )
			{
				return " ";
			}

			// 非課税行の場合
			if ( data.ZeiRitsu == decimal.Zero )
			{
				return ( "N" );
			}

			// 軽減税率行の場合
			if ( data.ZeikomiKubun == TaxType.GemmenZeiritsu )
			{
				return ( "*" );
			}

			return " ";
		}

		/// <summary>
		/// 設定情報を読み込みます。
		/// </summary>
		public void LoadSettings()
		{
			// クライアント情報がnullなら処理を行わない。
			if ( null == this.ClientInfo )
			{
				// Without ClientInfo nothing is read, and the form keeps the position and size it
				// already had.
				return;
			}

			// 自身のコンポーネントに、設定情報を読み込みます。
			using ( ProfileSettings profileSetting = ProfileSettings.CreateRoamingUserProfile( this.ClientInfo ) )
			{
				// 位置・サイズ取得
				Rectangle bounds = profileSetting.Sections[ InvoiceDialogProfileKey.SectionName ].Entries[ InvoiceDialogProfileKey.KeyBounds ].GetDpiBounds();

				// 位置サイズに不正がなければ設定を行ないます。
				if ( Rectangle.Empty != bounds )
				{
					// Location is always restored, while size is restored only for the two sizable
					// border styles so fixed-size dialogs keep their own size.
					this.MainForm.Location = ( Point )bounds.Location;

					// サイズ可変ならサイズ設定
					switch ( this.MainForm.FormBorderStyle )
					{
						case FormBorderStyle.Sizable:
						case FormBorderStyle.SizableToolWindow:
							this.MainForm.Size = ( Size )bounds.Size;
							break;
					}
				}

				// Defaults to Normal when nothing is stored. Only Maximized is applied, so a
				// stored Minimized or Normal state leaves the form as it is.
				FormWindowState formWindowState = ( FormWindowState )profileSetting.Sections[ InvoiceDialogProfileKey.SectionName ].Entries[ InvoiceDialogProfileKey.KeyFormWindowState ].GetEnum( FormWindowState.Normal );
				if ( formWindowState == FormWindowState.Maximized )
				{
					this.MainForm.WindowState = formWindowState;
				}
			}
		}

		/// <summary>
		/// 設定情報を保存します。
		/// </summary>
		public void SaveSettings()
		{
			// クライアント情報がnullなら処理を行わない。
			if ( null == this.ClientInfo )
			{
				return;
			}

			// 自身のコンポーネントから、設定情報を保存します。
			using ( ProfileSettings profileSetting = ProfileSettings.CreateRoamingUserProfile( this.ClientInfo ) )
			{
				// When the form is maximized or minimized, RestoreBounds is saved instead, so the
				// next LoadSettings restores the normal-state rectangle. WindowState itself is
				// stored as it is.
				Rectangle bounds = ( ( Control )this.MainForm ).Bounds;
				if ( this.MainForm.WindowState != FormWindowState.Normal )
				{
					bounds = this.MainForm.RestoreBounds;
				}
				profileSetting.Sections[ InvoiceDialogProfileKey.SectionName ].Entries[ InvoiceDialogProfileKey.KeyBounds ].SetDpiBounds( bounds );
				profileSetting.Sections[ InvoiceDialogProfileKey.SectionName ].Entries[ InvoiceDialogProfileKey.KeyFormWindowState ].SetEnum( this.MainForm.WindowState );
				// Both entries are written before Save; the using block then disposes the profile
				// object.
				profileSetting.Save();
			}
		}

		#endregion
	}
}

/*
 * Controls a report screen that lists BEOrder records and prints them through OutputOrder, with
 * output limited to preview and PDF. InitializeConditionData loads the form list, the issuer data,
 * the last saved BEOrderCondition and the user list, and Closing writes OrderCondition back to the
 * same store. ShowOutputConditionDialog first calls SetCondition, which picks an output profile
 * from OrderCondition.PrintType and configures the output, print and PDF dialogs. ExecuteOutput
 * saves that profile and, for the Detail category, fetches orders into DataList through
 * ExecuteOutputAsync under a wait dialog. It then prints, and on an OK result it sets
 * StartDenpyoNo to the last printed number plus one. The sort-key, range and fixed-layout
 * overrides return empty lists or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.OutputStatement;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.S3800
{
	class BEIsOutput
	{
		public bool IsOutput
		{
			get;
			set;
		}
	}
	/// <summary>
	/// 発注チェックリストコントローラ
	/// </summary>
	class ReportController : PelrinixReportControllerBase<BES3800Condition>
	{
		#region プロパティ

		/// <summary>
		/// Casts the base state to the nested OutputWorkerState that CreateDisplayViewState
		/// creates, so a state of any other type would fail the cast.
		/// </summary>
		private OutputWorkerState DisplayViewState
		{
			get
			{
				return (OutputWorkerState)base.DisplayViewState;
			}
			set
			{
				base.DisplayViewState = value;
			}
		}

		/// <summary>
		/// 色設定の対象項目
		/// </summary>
		public override string ColorItemName
		{
			get
			{
				return "罫線,タイトル行,明細行,小計,,,,合計,マイナス値,,,,,,,,";
			}
		}

		/// <summary>
		/// Hides the base property with `new` so callers get this namespace's MainForm type, which
		/// has ShowCondition, without casting.
		/// </summary>
		public new MainForm MainForm
		{
			get
			{
				return (MainForm)base.MainForm;
			}
		}

		/// <summary>
		/// 呼び出し元画面がメイン画面かを設定・取得
		/// </summary>
		public bool UseMainForm { get; set; }


		/// <summary>
		/// ﾘｽﾄ条件により取得した検索結果一覧
		/// </summary>
		public List<BEOrder> DataList { get; set; }

		/// <summary>
		/// 発行元(振分元)データ
		/// </summary>
		public BESyameiDetail SenderName { get; set; }

		/// <summary>
		/// 振分用帳票リスト
		/// </summary>
		public List<BERAY> FormatList { get; set; }

		/// <summary>
		/// 担当者リスト(ｺﾝﾎﾞﾎﾞｯｸｽ表示用)
		/// </summary>
		public List<BEAreaUser> UserList { get; set; }

		/// <summary>
		/// 振分用検索条件
		/// </summary>
		public BEOrderCondition OrderCondition { get; set; }
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 発注ﾁｪｯｸﾘｽﾄコントローラクラスのコンストラクタ
		/// </summary>
		/// <param name="mainForm">印刷で使用しているメイン画面</param>
		/// <param name="container">コンテナ</param>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			// Both dialogs get this controller as their argument. The printer validation event is
			// subscribed here, in the constructor rather than in Load.
			m_ItemSelectDialog = new ItemSelectDialog(this);
			m_ConditionDialog = new ConditionDialog(this);
			base.PrintSettingsDialog.ValidatePrinter += this.PrintSettingsDialog_ValidatePrinter;
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <returns></returns>
		public override bool Load()
		{
			// base.Load runs first because SysInfo and DocumentHeader are read next. Its result is
			// returned even though the header fields below are set either way.
			bool retValues = base.Load();

			base.DocumentHeader.CompanyName = base.SysInfo.CompanyName;
			base.DocumentHeader.KoyomiMode = SysInfo.Nengo;
			// The test print button of the print settings dialog is routed to
			// printDialog_TestPrint, which builds its own OutputOrder.
			base.PrintSettingsDialog.TestPrint += this.printDialog_TestPrint;

			// While this is false, cancelling the condition dialog in ShowConditionDialog closes
			// the main form.
			UseMainForm = false;
			return retValues;
		}
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// 各項目初期化処理
		/// </summary>
		/// <returns></returns>
		protected override bool InitializeConditionData()
		{
			//基本データは抽出項目として扱うので、親のロード後に項目確定する。
			if (!base.InitializeConditionData()) return false;

			// Loads the forms whose ray_flid equals 0, ordered by Ray_fid with OrderByDirection
			// false.
			this.FormatList = CPRAYHFactory.Create().Find(
				this.CallerId,
				new BERAYCondition
				{
					OrderBy = BERAYCondition.OrderByType.Ray_fid,
					OrderByDirection = false
					, ray_flid = 0
					, ray_flidOperator = WhereQueryOperator.Equal
				}).Target;

			BESyameiCondition sCondition = new BESyameiCondition();
			sCondition.Type = BESyameiCondition.SyameiType.Hachu;
			//①注文書の発行元情報を取得する
			this.SenderName = CPC1200Factory.Create().Find(this.CallerId, sCondition).Target.Chumonsyo;

			//②Program.pelrinix-app.xmlから最終検索条件取得
			this.OrderCondition = this.CreateOrderCondition(CPOrderFactory.Create().LoadPelrinixApp(this.CallerId).Target)[0];

			//③発行番号には最終印刷伝票Noに＋１した値を入力する
			this.OrderCondition.StartDenpyoNo = this.GetChumonsyoSaisyuNo() + 1;

			//⑤担当者は「担当者コード順」にコンボボックスの値にセットできるようにする
			BEAreaUserCondition aCondition = new BEAreaUserCondition();
			// The server orders users by UserId, but the Sort below with AreaUserNameCompare and
			// the receiver's collation sets the final order of the list.
			aCondition.OrderBy = BEAreaUserCondition.OrderByType.UserId;
			aCondition.OrderByDirection = false;
			this.UserList = CPAreaUserFactory.Create().Find(this.CallerId, aCondition).Target;
			this.UserList.Sort(new AreaUserNameCompare(this.ClientInfo.CallReceiver.Collation));

			return true;
		}

		/// <summary>
		/// 入力済み検索条件格納ｺﾚｸｼｮﾝ→BEOrderConditionへ変換
		/// </summary>
		/// <param name="amcCollection">入力済み検索条件格納ｺﾚｸｼｮﾝ</param>
		private List<BEOrderCondition> CreateOrderCondition(List<BEAMC> amcCollection)
		{
			// Builds one BEOrderCondition per saved BEAMC, in the same order.
			// InitializeConditionData takes element [0], so the saved list must hold at least one
			// entry.
			List<BEOrderCondition> orderList = new List<BEOrderCondition>();
			for (int i = 0; i < amcCollection.Count; i++)
			{
				BEOrderCondition beOrderCondition = new BEOrderCondition();
				beOrderCondition.Initialize(amcCollection[i]);
				orderList.Add(beOrderCondition);
			}

			return orderList;
		}

		/// <summary>
		/// 発注ﾁｪｯｸﾘｽﾄ最終印刷伝票No取得処理（C1100から）
		/// </summary>
		/// <returns></returns>
		internal int GetChumonsyoSaisyuNo()
		{
			// When the stored last number equals the maximum for the digit setting, 0 is returned,
			// so the caller's + 1 restarts at 1. The maximum is 999999 for Six and 99999999
			// otherwise. For example, Six with 999999 gives StartDenpyoNo 1, and a stored 1234
			// gives 1235.
			int startDenpyoNo = CPC1100Factory.Create().Get(base.CallerId).Target.ChumonsyoSaisyuDenpyoNo;

			if (startDenpyoNo == (((BEPelrinixConditionBase)this.CurrentCondition).SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six ? 999999 : 99999999))
				return 0;

			return startDenpyoNo;
		}

		/// <summary>
		/// 出力条件を取得します。
		/// </summary>
		/// <returns>Amcファイルで定義されている内容が含まれます。</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// GetAMC and SaveAMC use the S3800 proxy's store, while OrderCondition is loaded and
			// saved through CPOrderFactory, so the two are kept separately.
			return CPS3800Factory.Create().LoadPelrinixApp(this.CallerId);
		}

		/// <summary>
		/// 出力条件を保存します。
		/// </summary>
		/// <param name="amcList">amcファイルの設定値</param>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			CPS3800Factory.Create().SavePelrinixApp(this.CallerId, amcList);
		}

		/// <summary>
		/// 条件を保存します。
		/// </summary>
		protected override void SaveConditionOnClosing()
		{

		}

		/// <summary>
		/// 閉じる処理を行います。
		/// </summary>
		/// <returns>コード呼出しの場合false</returns>
		public override bool Closing()
		{
			//メインに戻る際は、検索条件を保存するように変更
			List<BEAMC> orderList = new List<BEAMC>();
			// Saves only the current OrderCondition as a one-entry list, matching the [0] read in
			// InitializeConditionData.
			orderList.Add(this.OrderCondition.GetBEAMC());
			CPOrderFactory.Create().SavePelrinixApp(this.CallerId, orderList);

			return base.Closing();
		}
		/// <summary>
		/// 印刷項目設定画面を表示します。
		/// </summary>
		/// <param name="parent">親フォーム</param>
		public override void ShowConditionDialog(System.Windows.Forms.Form parent)
		{
			// On OK, the main form's description is refreshed and the view opens. On Cancel, the
			// main form is closed unless UseMainForm is true. Any other result does nothing.
			DialogResult result = this.ConditionDialog.ShowDialog(parent);
			if (result == DialogResult.OK)
			{
				//メインフォームへ説明文を反映させる
				this.MainForm.ShowCondition();

				//印刷ビューフォームを表示
				this.DisplayView(parent);
				return;
			}

			//コード呼出でない限り
			if ((result == DialogResult.Cancel) && (!this.UseMainForm))
			{
				//メインフォームを閉じる
				((System.Windows.Forms.Form)this.MainForm).Close();
			}

		}
		/// <summary>
		/// 出力設定画面を表示します。
		/// </summary>
		/// <param name="parent">親フォーム</param>
		/// <param name="type">印刷形式</param>
		public override void ShowOutputConditionDialog(Form parent, TORMETO.BaseFramework.OutputMethodType type)
		{
			//出力条件ダイアログの初期化を行う
			this.SetCondition();

			// For the Detail category, UseMainForm is reset before the base dialog opens, so a
			// later Cancel in ShowConditionDialog closes the main form.
			if(base.CurrentCondition.OutputCategoryType == OutputCategoryType.Detail)
				this.UseMainForm = false;

			base.ShowOutputConditionDialog(parent, type);
		}
		#endregion
		
		#region 親class用

		/// <summary>
		/// ソートキーテーブル(Key1)
		/// </summary>
		/// <returns></returns>
		protected override List<KomokuID> GetKey1IDList()
		{
			// The sort key and range lists are empty, so the base class gets no sort or range
			// items for this report.
			return new List<KomokuID>();
		}

		/// <summary>
		/// ソートキーテーブル(Key2)
		/// </summary>
		/// <returns></returns>
		protected override List<KomokuID> GetKey2IDList()
		{
			return new List<KomokuID>();
		}

		/// <summary>
		/// ソートキーテーブル(Key3)
		/// </summary>
		/// <returns></returns>
		protected override List<KomokuID> GetKey3IDList()
		{
			return new List<KomokuID>();
		}

		/// <summary>
		/// 指定範囲テーブルのKomokuIDリストを返す
		/// </summary>
		/// <returns>KomokuID</returns>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			return new List<KomokuID>();
		}

		/// <summary>
		/// 結果一覧の表列の項目一覧
		/// </summary>
		/// <returns>項目一覧</returns>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			// Columns of the result list, in display order, named by string.
			return new List<KomokuItem>()
			   {
					new KomokuItem("IsOutput")
					, new KomokuItem("Hachubi")
					, new KomokuItem("ChumonNo")
					, new KomokuItem("HachusakiCode")
					, new KomokuItem("HachusakiMei1")
					, new KomokuItem("HachusakiMei2")
					, new KomokuItem("Tekiyomei")
					, new KomokuItem("Kingaku")
					, new KomokuItem("UchiSyohizei")
					, new KomokuItem("SenpoTantousyaMei")
					, new KomokuItem("Keisyo")
					, new KomokuItem("Tel")
					, new KomokuItem("YubinBango")
					, new KomokuItem("Jyusyo1")
					, new KomokuItem("Jyusyo2")
				};
		}
		#endregion

		#region 出力条件の制御
		/// <summary>
		/// 「OutputCondition」のﾌﾟﾛﾊﾟﾃｨを出力用にｺﾝﾄﾛｰﾙ
		/// </summary>
		public void SetCondition()
		{
			//動的帳票の出力条件を設定する
			this.OutputCondition = base.ConditionDataFile.GetOutputCondition(this.CreateProfileName(this.OrderCondition.PrintType));

			//プレビューとPdfのみ出力可能にする
			this.OutputCondition.PreviewVisible = true;
			// Only preview and PDF are offered, and the text file and Excel outputs are hidden.
			this.OutputCondition.PdfVisible = true;
			this.OutputCondition.TextFileVisible = false;
			this.OutputCondition.ExcelVisible = false;

			//印刷表示項目ダイアログ表示設定
			this.OutputCondition.CompanyNameEnabled = false;
			// The header options are disabled in the output dialog.
			this.OutputCondition.OutputDateEnabled = false;
			this.OutputCondition.TabularEnabled = false;
			this.OutputCondition.OutputUserEnabled = false;
			this.OutputCondition.PageNumEnabled = false;

			//出力ボタン右横の設定ボタンを常に非表示にする。
			PelrinixSimpleOutputConditionDialog condDialog = this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog;
			// This cast assumes the output dialog is a PelrinixSimpleOutputConditionDialog. Any other
			// dialog type gives null here and the assignment throws.
			condDialog.ColorButtonAllwaysHide = true;

			//▼ここから印刷条件▼

			//初期設定でカラー印刷の選択にあわせて
			//カラー印刷の場合はカラー印刷でプレビューする
			bool isColorMode = this.OrderCondition.PrintType >= 101;

			// Color mode is on for PrintType 101 and above, the same threshold CreateProfileName
			// uses for its Format names. For example, 101 gives color and the profile
			// Order_Format0.
			this.OutputCondition.ColorMode = isColorMode;

			//出力条件ダイアログへ出力条件をセットする
			condDialog.OutputCondition = this.OutputCondition;

			//各種設定のプロファイル用のセクション名を指定する
			//印刷条件で選択した帳票に応じたプロファイル保存を行う
			base.PrintCondition.ProfileSection = CreateProfileName(this.OrderCondition.PrintType) + "_PrintCondition";

			//印刷物(地模様)印刷ﾀｲﾌﾟ時の場合のみ｢印刷物の下地を印刷する。(地ﾓﾉｸﾛ印刷)｣ｵﾌﾟｼｮﾝﾁｪｯｸ外せるようにする
			base.PrintCondition.UseFormalPrinterSettings = this.OrderCondition.PrintType != 4;
			
			// Loading happens after ProfileSection is set, so the stored settings come from the
			// section for the current print type, for example Order_Format0_PrintCondition.
			base.PrintCondition.LoadPrintCondition(true);

			//ｶﾗｰ印刷設定である場合、ﾕｰｻﾞｰ任意のﾌｫﾝﾄ名が設定可能な事を示すために、ﾌﾗｸﾞ立て。
			base.PrintCondition.PdfCondition.UseCustomFont = isColorMode;

			//印刷条件を印刷設定ダイアログへ渡す
			base.PrintSettingsDialog.PrintCondition = base.PrintCondition;

			//▲これまで印刷条件▲

			//▼ここから印刷時設定▼
			//フォントの調整はしない
			base.PrintSettingsDialog.PrintCondition.UseFontGradation = false;
			//行の高さを調整しない
			base.PrintSettingsDialog.PrintCondition.UseRowHeightGradation = false;
			//列の幅を調整しない
			base.PrintSettingsDialog.PrintCondition.UseColoumnWidthGradation = false;

			//部数-解像度-カラー（ドロップダウンが選択できないため非表示設定にしている）
			base.PrintSettingsDialog.FormalPrintItemFlags = (PrintSettingItemFlags.Color | PrintSettingItemFlags.Copies | PrintSettingItemFlags.Resolution
				| PrintSettingItemFlags.PrinterName);

			base.PdfSettingsDialog.PrintCondition = base.PrintCondition;
			//▲これまで印刷時設定▲
		}

		/// <summary>
		/// プロファイルから呼ぶ名前を作る
		/// </summary>
		/// <param name="printType">印刷区分</param>
		private string CreateProfileName(short printType)
		{
			// Builds the profile key used both when SetCondition reads the output condition and
			// when ExecuteOutput saves it. For example, 103 gives "Order_Format2". Values below
			// 101 use the BEOrder.PrintType enum name, or the number text when no member matches.
			string name = string.Empty;

			//フォームの場合は
			if (printType >= 101)
			{
				name = "Format" + (printType - 101).ToString();
			}
			else
			{
				//その他の場合は、名前を決めて
				name = ((BEOrder.PrintType)printType).ToString();

			}

			return "Order" + "_" + name;
		}

		#endregion

		#region 印刷処理
		protected override OutputWorkerStateBase CreateDisplayViewState(BES3800Condition condition, OutputConditionEx outputCondition)
		{
			// The nested state's CreateViewDocument supplies the ViewDocument that
			// ReflectedViewDocument later fills.
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary>
		/// 印刷対象データ件数取得
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		protected override BusinessResult CalculateOutput(BES3800Condition condition)
		{
			//印刷対象データ件数取得メソッドを呼び出し、印刷対象件数を取得
			return  CPS3800Factory.Create().FindOrder(this.CallerId, condition, this.OrderCondition);
		}

		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// Clears the document's list before adding result.Target, so the view shows only the
			// latest result.
			BusinessEntityResult<List<BEOrder>> result = resultBase as BusinessEntityResult<List<BEOrder>>;

			ViewDocument document = (ViewDocument)view;

			document.S3800Result.Clear();
			document.S3800Result.AddRange(result.Target);
		}
		/// <summary>
		/// データ作成処理を対象のコントローラごとに作成します
		/// </summary>
		/// <param name="state"></param>
		protected override void DisplayViewWorker(object state)
		{
			// Delegates to the base worker without adding any steps.
			base.DisplayViewWorker(state);
		}
		#endregion

		#region ﾌﾟﾚﾋﾞｭｰ出力時の画面からの呼出し（親ｸﾗｽ）

		/// <summary>
		/// The output condition is saved under the current profile name first, then SysInfo,
		/// CallerId and the issuer data are copied into OrderCondition for OutputOrder.
		/// </summary>
		protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
		{
			//親から呼ばれる「ExecuteOutput」メソッドをオーバーライド。

			base.ConditionDataFile.SetOutputCondition(base.OutputCondition,
							this.CreateProfileName(this.OrderCondition.PrintType));

			this.OrderCondition.SysInfo = base.CurrentCondition.SysInfo;
			this.OrderCondition.ProgramKey = base.CallerId;

			//1200Mの情報を受け渡す（初期値を設定する為）
			this.OrderCondition.ChumonsyoSyamei = this.SenderName;

			//出力を行うクラスを作成
			OutputOrder outputOrder = new OutputOrder(parent, base.ClientInfo, this.OrderCondition,
													  base.OutputConditionDialog.DocumentHeader,
													  this.PrintSettingsDialog);

			#region EDoc4Kobetsu追加

			//EDoc出力用のデータをOutputOrderクラスに設定
			outputOrder.EDocUploadDataArea = base.EDocUploadDataArea;
			// Passes the base class's EDoc upload data, settings and integrator on to OutputOrder.
			outputOrder.EDocUploadSetting = base.EDocUploadSetting;
			outputOrder.EDocIntegrator = base.EDocIntegrator;

			#endregion

			//レイアウト(様式選択ダイアログ表示処理)
			if (methodType == OutputMethodType.PrintMethod &&
			   this.OrderCondition.PrintType != 4 && 
				this.PrintSettingsDialog.PrintCondition.StartUpFormalSetting &&
				!outputOrder.ShowFormalPrintDialog(OutputOrder.FormalPrintDialogType.Order))
			{
				// The form dialog is shown only for PrintMethod, a PrintType other than 4 and
				// StartUpFormalSetting on, because of short-circuit evaluation. When the dialog
				// returns false, output stops before any data fetch.
				return;
			}

			//動的帳票の場合はデータを取得してから印刷
			if (base.CurrentCondition.OutputCategoryType == OutputCategoryType.Detail)
			{

				// The wait dialog runs ExecuteOutputAsync with workerState, and the results come
				// back only through that object's flags and DataList. For any category other than
				// Detail, no fetch happens and DataList keeps its earlier contents.
				WaitDialog progress = new WaitDialog();
				DataFindWorkerState workerState = new DataFindWorkerState();
				progress.Tag = methodType;

				//プログレスバー表示
				progress.ProgressBarVisible = true;
				progress.ProgressBarStyle = ProgressBarStyle.Marquee;

#region 実行時の引数に追加

				progress.ExecuteState = workerState;
				progress.Callback = this.ExecuteOutputAsync;
				progress.ShowDialog(parent);

				//キャンセルした場合はそのまま終了する
				if (workerState.Cancel)
				{
					// After a cancel, output stops and StartDenpyoNo stays unchanged.
					return;
				}

				//データがない場合は終了
				if (!workerState.IsExistData)
				{
					// When the fetch found an error or no rows, ExecuteOutputAsync has already
					// queued the message, so this return just skips printing.
					return;
				}

#endregion
			}

			//印刷の処理を行う
			//印刷終了時のモーダルの処理をする
			if (
				outputOrder.BeginPrintOrderModal(
					methodType,/*発行する方法*/
					this.DataList,/*取得してきた*/
					false,
					true,
					base.CurrentCondition.SysInfo.ZeiritsuUchiwakeOutputOrder
					) == OutputStatementResult.OKForm)
			{
				//最終伝票取得処理を行う
				this.OrderCondition.StartDenpyoNo = GetChumonsyoSaisyuNo()+1;
			}
			
		}

		#endregion

		#region プリント設定時の画面からの呼出し
		/// <summary>
		/// プリント設定時の「テスト印刷」押下時
		/// </summary>
		private void printDialog_TestPrint()
		{
			// Prepares OrderCondition in the same way as ExecuteOutput, but uses the print
			// settings dialog as the parent form.
			this.OrderCondition.SysInfo = base.CurrentCondition.SysInfo;
			this.OrderCondition.ProgramKey = base.CallerId;

			//1200Mの情報を受け渡す（初期値を設定する為）
			this.OrderCondition.ChumonsyoSyamei = this.SenderName;

			OutputOrder outputOrder = new OutputOrder(this.PrintSettingsDialog, base.ClientInfo, this.OrderCondition,
													  base.OutputConditionDialog.DocumentHeader,
													  this.PrintSettingsDialog);

			// Passes true when the print method's option index is 1. The item flags are then set
			// back to the same set SetCondition uses.
			outputOrder.BeginPrintOrderTest(base.OutputConditionDialog.OutputMethods[OutputMethodType.PrintMethod].OptionSelectedIndex == 1);

			//出力設定クラスの再調整（表示させない項目の再調整）
			this.PrintSettingsDialog.FormalPrintItemFlags = (PrintSettingItemFlags.Color | PrintSettingItemFlags.Copies | PrintSettingItemFlags.Resolution
					| PrintSettingItemFlags.PrinterName);
		}

		#region ﾌﾟﾘﾝﾄに関係する処理

		void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
		{
		}


		#endregion

		#endregion

		#region 印刷時非同期処理内部関数

		/// <summary>
		/// 印刷対象データを取得します
		/// </summary>
		/// <param name="context">待機コンテキスト</param>
		/// <param name="status">データ取得状態</param>
		private void ExecuteOutputAsync(WaitContext context, object status)
		{
			// Cancel is checked before the server call, after it, and at the end. Each cancel sets
			// workerState.Cancel and returns early, leaving IsExistData at its current value.
			DataFindWorkerState workerState = (DataFindWorkerState)status;
			BusinessEntityResult<List<BEOrder>> result = new BusinessEntityResult<List<BEOrder>>();

			if (context.Cancel)
			{
				workerState.Cancel = true;
				return;
			}

			result = CPS3800Factory.Create().FindOrder(this.CallerId, base.CurrentCondition, this.OrderCondition);

			if (context.Cancel)
			{
				workerState.Cancel = true;
				return;
			}

			// An error result, or a null or empty list, sets IsExistData to false and queues a
			// message for when the wait dialog ends. Only a non-empty list replaces DataList.
			if (result.Status == BusinessStatus.Error)
			{
				context.SetErrorOnFinish(result.ErrorMessage, base.Caption);
				workerState.IsExistData = false;
			}
			else if (result.Target == null || result.Target.Count == 0)
			{
				context.SetErrorOnFinish("対象データがありません。", base.Caption, MessageBoxIcon.Asterisk);
				workerState.IsExistData = false;
			}
			else
			{
				workerState.IsExistData = true;
				this.DataList = result.Target;
			}

			if (context.Cancel)
			{
				workerState.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// The state object for DisplayView, which exposes its document typed as ViewDocument.
		/// </summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{
			/// <summary>
			/// 取得したデータを格納します。
			/// </summary>
			public new ViewDocument ViewDocument
			{
				get
				{
					return (ViewDocument)base.ViewDocument;
				}
				set
				{
					base.ViewDocument = value;
				}
			}

			public OutputWorkerState(BES3800Condition condition, OutputConditionEx outputCondition)
				: base(condition, outputCondition)
			{
			}

            protected override IViewDocument CreateViewDocument()
			{
				return new ViewDocument();
			}
		}
		#endregion

		#region 印刷定型処理

		/// <summary>
		/// OutputDesignLayoutを取得
		/// </summary>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			//動的帳票なので使用しない
			return null;
		}

		/// <summary>
		/// ExcelのOutputDesignLayoutを取得
		/// </summary>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			return null;
		}

		/// <summary>
		/// 非表示種別リストを取得
		/// </summary>
		protected override List<string> GetInvisibleTypeList()
		{
			return null;
		}

		/// <summary>
		/// OutputDocumentを取得
		/// </summary>
		/// <returns>OutputDocument</returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			//動的帳票なので使用しない
			return null;
		}

		/// <summary>
		/// 印刷定型ﾚｲｱｳﾄ取得用処理
		/// </summary>
		/// <param name="context">待機コンテキスト</param>
		/// <param name="workerState">出力状態</param>
		/// <param name="outputEngine">出力エンジン</param>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState,
													OutputEngine outputEngine)
		{
		}
		#endregion
	}

	/// <summary>
	/// Both flags start as false, so a run that ends early counts as having no data unless
	/// IsExistData was set.
	/// </summary>
	class DataFindWorkerState
	{
		/// <summary>
		/// 取得したデータが存在するかを設定・取得
		/// </summary>
		public bool IsExistData { get; set; }

		/// <summary>
		/// キャンセルされたか
		/// </summary>
		public bool Cancel { get; set; }
	}

	class ViewDocument : PelrinixReportViewDocumentBase<List<BEOrder>>
	{
		/// <summary>
		/// データ抽出失敗を伝える
		/// </summary>
		public event EventHandler FailedWithConstraint;

		/// <summary>
		/// Starts as an empty list, so Clear and AddRange in ReflectedViewDocument work before any
		/// assignment. The setter can replace the list.
		/// </summary>
		List<BEOrder> m_S3800Result = new List<BEOrder>();

		public List<BEOrder> S3800Result
		{
			get
			{
				return m_S3800Result;
			}

			set
			{
				m_S3800Result = value;
			}
		}

		/// <summary>
		/// 主変数などの初期化
		/// </summary>
		public override void InitializeView()
		{
			base.InitializeView();
		}

		/// <summary>
		/// キューデータを結果一覧へ追加する
		/// </summary>
		/// <param name="queuedEntities"></param>
		protected override void ConvertView(Queue<List<BEOrder>> queuedEntities)
		{
			// Each call takes at most one queued batch and adds its count to AddedRecordCount. Any
			// further batches stay queued, and an empty queue changes nothing.
			if (queuedEntities.Count > 0)
			{
				List<BEOrder> list = queuedEntities.Dequeue();
				this.AddedRecordCount += list.Count;

				S3800Result.AddRange(list);
			}
		}

		/// <summary>
		/// データ抽出失敗時に呼び出して、失敗した旨のメッセージを出力
		/// </summary>
		public void Failure(BusinessEntityResult<List<BEOrder>> result)
		{
			// The event is raised only when it has subscribers, with the failed result wrapped in
			// S3800ReportEventArgs.
			if (FailedWithConstraint != null)
			{
				FailedWithConstraint(this, new S3800ReportEventArgs { Result = result });
			}
		}
	}

	class S3800ReportEventArgs : EventArgs
	{
		public BusinessEntityResult<List<BEOrder>> Result { get; set; }
	}
}

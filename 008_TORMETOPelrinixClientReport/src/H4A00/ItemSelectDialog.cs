/*
 * Lets the user choose which columns a report prints, using a checked list box plus two extra
 * checkboxes, and stores the choices on the controller's current condition object. On load,
 * `UpdateItems` builds the item list once with `CreateOutputItemCollection`. Every time the dialog
 * loads, `UpdateItemCollection` then ticks items and sets their flags from the condition.
 * `SetOutputItemValue` runs after the base OK handling and copies each item's checked state back
 * into that same condition by key. The three methods must use the same string keys.
 * `pelrinixCheckedListBox1_CheckedChanged` keeps dependent controls in step while the user edits.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.Common;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
	/// <summary>
	/// Report output-item dialog that reads and writes the controller's `BEH4A00Condition`; it must
	/// be given a controller because `SysInfo` and `CurrentCondition` are read through it.
	/// </summary>
	internal class ItemSelectDialog : PelrinixItemSelectDialog
	{
		/// <summary>
		/// Label for the `ChokusousakiCode` item when the condition's `Key2` is `Seikyusaki`; any
		/// other `Key2` gets "直送先".
		/// </summary>
		private const string TMS_NAME         = "得意先";
		/// <summary>
		/// Set by `CreateOutputItemCollection`, so the list box is filled only on the first load
		/// and later loads only re-check the existing items.
		/// </summary>
		private bool         m_ItemCreated    = false;
		/// <summary>
		/// Holds the shared condition; the dialog changes `CurrentCondition` in place rather than
		/// returning a copy.
		/// </summary>
		private readonly ReportController m_Controller;
		/// <summary>
		/// Goes through the controller on each access instead of caching, so it reflects the
		/// controller's current `SysInfo`.
		/// </summary>
		private BESysInfo SysInfo
		{
			get
			{
				return this.m_Controller.SysInfo;
			}
		}
		private IContainer components;
		private TormetoCheckBox CheckBoxZeiRitsuBetsuUchiwake;
		private TormetoCheckBox CheckBoxGokei;
		#region フィールド&プロパティ

		/// <summary>
		/// Label for the `Irisu_Hakosu` item, built from two `SysInfo` names joined by "・".
		/// </summary>
		private string m_IriHakoText     = string.Empty;
		private string m_KikakuColorSizeText = string.Empty;
		/// <summary>
		/// Current label of the `ChokusousakiCode` item, recomputed from `Key2` both when items are
		/// built and on every update.
		/// </summary>
		private string m_TmsYmsName      = string.Empty;

		#endregion
		#region コンストラクタ

		/// <summary>
		/// `InitializeComponent` runs before the controller is stored, which works because it never
		/// touches `m_Controller`.
		/// </summary>
		public ItemSelectDialog(ReportController controller) : base()
		{
			this.InitializeComponent();

			m_Controller = controller;
		}

		#endregion

		#region イベント処理
		/// <summary>
		/// okボタンを押された際に実行 印字指示を取るメソッド
		/// </summary>
		protected override void ClickOkButton()
		{
			// Base OK handling runs before the check states are copied into the condition.
			base.ClickOkButton();
			// Writes into the controller's live condition object, so the new selection is visible
			// to anything else holding that object.
			this.SetOutputItemValue(m_Controller.CurrentCondition);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// Fills and checks the list before `base.OnLoad` raises the `Load` event, so `Load`
			// handlers already see populated items.
			this.UpdateItems();

			base.OnLoad(e);
		}

		#endregion


		#region リストボックスにItemを追加し、出力条件をチェックする

		/// <summary>
		/// 条件指定クラスによって、リストボックスにItemを追加し、チェックを出力条件を入れていく
		/// </summary>
		private void UpdateItems()
		{
			// 初回
			if(!m_ItemCreated)
			{
				// Runs only once because `CreateOutputItemCollection` sets `m_ItemCreated`;
				// reopening the dialog keeps the same item objects.
				AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
			}


			// Runs on every load, so changes made to the condition elsewhere between openings are
			// reflected in the checks.
			this.UpdateItemCollection(m_Controller.CurrentCondition);
		}

		/// <summary>
		/// 出力項目リストボックスに表示するアイテムの作成
		/// </summary>
		/// <returns>作成されたアイテムリスト</returns>
		protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
		{
			// The flag is private and set only here, so an override that skips base would cause
			// items to be re-added on every load.
			m_ItemCreated = true;

			List<PelrinixListBoxItem> items = new List<PelrinixListBoxItem>();

			this.m_KikakuColorSizeText = this.SysInfo.KikakuMei + "・"
				+ this.SysInfo.ColorMei + "・"
				+ this.SysInfo.SizeMei;

			// For example, `IrisuMei` "A" and `HakosuMei` "B" give the label "A・B".
			this.m_IriHakoText = this.SysInfo.IrisuMei + "・"
				+ this.SysInfo.HakosuMei;

			// Same `Key2` mapping as in `UpdateItemCollection`, written with the test inverted;
			// both must give the same label for the same `Key2`.
			if (this.m_Controller.CurrentCondition.Key2 != KomokuID.Seikyusaki)
			{
				this.m_TmsYmsName = "直送先";
			}
			else
			{
				this.m_TmsYmsName = ItemSelectDialog.TMS_NAME;
			}

			// Items appear in the order added, and each key here must match a key used in
			// `UpdateItemCollection` and `SetOutputItemValue`.
			items.Add(new PelrinixListBoxItem("Denku"		 	, "伝区"));
			items.Add(new PelrinixListBoxItem("Seikyubi"		 	, "請求日"));
			items.Add(new PelrinixListBoxItem("JuchuMitsumoriNo"	, "受注/見積No"));
			items.Add(new PelrinixListBoxItem("Bumon_Tantousya"  , "部門・担当"));
			items.Add(new PelrinixListBoxItem("SokoCode"		 	, "倉庫"));
			items.Add(new PelrinixListBoxItem("SyohinCode"		, "商品コード"));
			items.Add(new PelrinixListBoxItem("TaniKubun"		, "単位区分"));		
			// Lot items exist only when the lot option is on, which is why both later methods
			// repeat this same test before touching them.
			if (this.SysInfo.LotOption == OnOffType.On)
			{
				items.Add(new PelrinixListBoxItem("LotNo"			, "ロットNo"));
				items.Add(new PelrinixListBoxItem("LotYukoKigen"		, "ロット期限"));	
			}
			items.Add(new PelrinixListBoxItem("Irisu_Hakosu"		, this.m_IriHakoText));				
			items.Add(new PelrinixListBoxItem("Tani"				, this.SysInfo.TaniMei));
			// Label is `TaniKubun1Mei`, then "数量・", then `TaniMei`; for example "X" and "Y" give
			// "X数量・Y".
			items.Add(new PelrinixListBoxItem("TaniKubun1Suryo_Tani", this.SysInfo.TaniKubun1Mei + "数量・"
                                                                + this.SysInfo.TaniMei));
			items.Add(new PelrinixListBoxItem("ZeikomiKingakuMark"	, "税込金額に「*」印"));
			items.Add(new PelrinixListBoxItem("ZeiRitsu"		 , "税率"));
			items.Add(new PelrinixListBoxItem("Syohizei"		 , "消費税"));
			items.Add(new PelrinixListBoxItem("HyojunKakaku"	 , "標準価格"));
			items.Add(new PelrinixListBoxItem("Genka"			 , "原価"));
			items.Add(new PelrinixListBoxItem("ZeikomiGenkaMark"	 , "税込原価に「*」印"));
			items.Add(new PelrinixListBoxItem("GenkaZeiRitsu"	 , "原価税率"));
			items.Add(new PelrinixListBoxItem("Ararieki"		 , "粗利益"));
			items.Add(new PelrinixListBoxItem("Riekiritsu"		 , "利益率"));
			items.Add(new PelrinixListBoxItem("BaiTanka"		 , "売単価"));
			items.Add(new PelrinixListBoxItem("BaikaKingaku"	 , "売価金額"));
			items.Add(new PelrinixListBoxItem("SyohinKomoku1"	 , this.SysInfo.SyohinKomoku1Mei));
			items.Add(new PelrinixListBoxItem("SyohinKomoku2"	 , this.SysInfo.SyohinKomoku2Mei));
			items.Add(new PelrinixListBoxItem("SyohinKomoku3"	 , this.SysInfo.SyohinKomoku3Mei));
			items.Add(new PelrinixListBoxItem("UriageKomoku1"	 , this.SysInfo.UriageKomoku1Mei));
			items.Add(new PelrinixListBoxItem("UriageKomoku2"	 , this.SysInfo.UriageKomoku2Mei));
			items.Add(new PelrinixListBoxItem("UriageKomoku3"	 , this.SysInfo.UriageKomoku3Mei));
			items.Add(new PelrinixListBoxItem("Biko"			 , "備考"));
			items.Add(new PelrinixListBoxItem("SyohinMei2"		 , this.SysInfo.SyohinMei2Mei));
			items.Add(new PelrinixListBoxItem("Kikaku"			 , this.SysInfo.KikakuMei));
			items.Add(new PelrinixListBoxItem("Color"			 , this.SysInfo.ColorMei));
			items.Add(new PelrinixListBoxItem("Size"			 , this.SysInfo.SizeMei));
			items.Add(new PelrinixListBoxItem("Tekiyomei"		 , "摘要"));
			items.Add(new PelrinixListBoxItem("BunruiCode"		 , "分類・伝票区分"));
			items.Add(new PelrinixListBoxItem("ChokusousakiCode"	 , this.m_TmsYmsName));
			items.Add(new PelrinixListBoxItem("UriageNo2"		 , this.SysInfo.UriageNo2Mei));
			items.Add(new PelrinixListBoxItem("ProjectCode"		 , this.SysInfo.ProjectMei));
			items.Add(new PelrinixListBoxItem("NyukaMark"		 , "入荷マーク"));
			items.Add(new PelrinixListBoxItem("Seikyusaki"		 , "請求先"));

			return items;
		}

		/// <summary>
		/// リストボックスに表示されているアイテムから、出力条件に入力されている
		/// 出力項目に合わせてチェックをつける。
		/// </summary>
		/// <param name="targetCondition">出力条件オブジェクト</param>
		protected virtual void UpdateItemCollection(BEH4A00Condition targetCondition)
		{
			// A missing condition is treated as an error here, whereas `SetOutputItemValue`
			// silently ignores null.
			if (targetCondition == null)
			{
				throw new TormetoArgumentException("帳票の条件指示がnullです。");
			}

			// `Key2` may differ from the value seen when the items were first built, so the label
			// is recomputed on every load.
			if (targetCondition.Key2 == KomokuID.Seikyusaki)
			{
				this.m_TmsYmsName = TMS_NAME;
			}
			else
			{
				this.m_TmsYmsName = "直送先";
			}
			// Replaces the label of the already-created item with the text just chosen.
			this.UpdateItem("ChokusousakiCode", this.m_TmsYmsName);

			// The items guarded by this flag take it as their third argument, so a product-print
			// condition (`InjiTypeSyohin` true) passes false for them.
			bool denpiyouItemExist      = !targetCondition.InjiTypeSyohin;
			bool isArariekiUser         = this.SysInfo.IsArariekiUser;      // 原価、利益、粗利益、利益率
			// Drives only the third argument of the `SokoCode` item.
			bool isNyuukinKannriKanousei= this.SysInfo.ZaikoKanri == RevOnOffType.On;
			// True only for `Key2` `Nonyuusaki` or `Seikyusaki`; it is the third argument for
			// `SyohinCode`.
			bool isKijyutsuTouka		= targetCondition.Key2 == KomokuID.Nonyuusaki
										||targetCondition.Key2 == KomokuID.Seikyusaki;

			// 伝票関連
			this.UpdateItem("Denku"          , targetCondition.IsDenku, true);
			// Third argument is `denpiyouItemExist`, the same as for `Tekiyomei`, `BunruiCode`,
			// `ChokusousakiCode`, `ProjectCode` and `Seikyusaki`.
			this.UpdateItem("Seikyubi"       , targetCondition.IsSeibi, denpiyouItemExist);
			this.UpdateItem("JuchuMitsumoriNo"	, targetCondition.IsMJno, true);
			this.UpdateItem("Bumon_Tantousya" , targetCondition.IsBumonTanto, true);
			this.UpdateItem("SokoCode"		, targetCondition.IsSoko, isNyuukinKannriKanousei);
			this.UpdateItem("SyohinCode"	 , targetCondition.IsScd, isKijyutsuTouka);
			this.UpdateItem("TaniKubun"      , targetCondition.IsTaniKubun, true);
			// Skipped when lot is off, because those keys were never added to the list.
			if (this.SysInfo.LotOption == OnOffType.On)
			{
			    this.UpdateItem("LotNo"			 , targetCondition.IsLotNo, true);
			    this.UpdateItem("LotYukoKigen"	 , targetCondition.IsLotYukoKigen, true);
			}
			this.UpdateItem("Irisu_Hakosu"	 , targetCondition.IsIriHako, true);					
			this.UpdateItem("Tani"			 , targetCondition.IsTani, true);
			this.UpdateItem("TaniKubun1Suryo_Tani" , targetCondition.IsTaniKubun1SuryoTani, true);

            #region 売上明細項目

            #region 計算

            this.UpdateItem("ZeikomiKingakuMark"	, targetCondition.IsZeikomiKingakuMark, true);
            this.UpdateItem("ZeiRitsu"			, targetCondition.IsZeiRitsu, true);
            this.UpdateItem("Syohizei"		 	, targetCondition.IsSyohizei, true); 

            this.UpdateItem("HyojunKakaku"	 , targetCondition.IsHyojunkakaku, true);

            // `Genka`, `GenkaZeiRitsu`, `Ararieki` and `Riekiritsu` all take the profit-user
            // setting as their third argument.
            this.UpdateItem("Genka"		 	, targetCondition.IsGenka, isArariekiUser);
            // The tax-included cost mark depends on the cost column itself, so it takes both the
            // profit-user setting and the saved IsGenka flag; pelrinixCheckedListBox1_CheckedChanged
            // keeps this in step when Genka is ticked later.
            this.UpdateItem("ZeikomiGenkaMark"	, targetCondition.IsZeikomiGenkaMark, isArariekiUser && targetCondition.IsGenka);
            this.UpdateItem("GenkaZeiRitsu"	, targetCondition.IsGenkaZeiRitsu, isArariekiUser);
            this.UpdateItem("Ararieki"		 	, targetCondition.IsArarieki, isArariekiUser);
            this.UpdateItem("Riekiritsu"	 	, targetCondition.IsRiekiritsu, isArariekiUser);

            this.UpdateItem("BaiTanka"		, targetCondition.IsBaitanka, true);
            this.UpdateItem("BaikaKingaku"	, targetCondition.IsBaikaKingaku, true);

            #endregion

            #region 商品項目等

            this.UpdateItem("SyohinKomoku1"	, targetCondition.IsSyohinKomoku1, true);
            this.UpdateItem("SyohinKomoku2"	, targetCondition.IsSyohinKomoku2, true);
            this.UpdateItem("SyohinKomoku3"	, targetCondition.IsSyohinKomoku3, true);
            this.UpdateItem("UriageKomoku1"	, targetCondition.IsUriageKomoku1, true);
            this.UpdateItem("UriageKomoku2"	, targetCondition.IsUriageKomoku2, true);
            this.UpdateItem("UriageKomoku3"	, targetCondition.IsUriageKomoku3, true);
            this.UpdateItem("Biko"			, targetCondition.IsBiko, true);				
            this.UpdateItem("SyohinMei2"		, targetCondition.IsSyohinMei2, true);				
            this.UpdateItem("Kikaku"		, targetCondition.IsKikaku, true);
            this.UpdateItem("Color"			, targetCondition.IsColor, true);
            this.UpdateItem("Size"			, targetCondition.IsSize, true);
            this.UpdateItem("Tekiyomei"		, targetCondition.IsTekiyo, denpiyouItemExist);
            this.UpdateItem("BunruiCode"	, targetCondition.IsBunrui, denpiyouItemExist);				
            // Second call for this key: the earlier call set its label, and this one applies the
            // saved flag.
            this.UpdateItem("ChokusousakiCode", targetCondition.IsChokusosaki, denpiyouItemExist);				
            this.UpdateItem("UriageNo2"		, targetCondition.IsUriageNo2, true);				
            this.UpdateItem("ProjectCode"	, targetCondition.IsProject, denpiyouItemExist);
            this.UpdateItem("NyukaMark"		, targetCondition.IsNyukaMark, true);				
            this.UpdateItem("Seikyusaki"	, targetCondition.IsSeikyusaki, denpiyouItemExist);				

            #endregion

            #endregion

            {
                // The breakdown checkbox follows the saved `ZeiRitsu` flag here and the live
                // `ZeiRitsu` tick afterwards, via the change handler.
                this.CheckBoxZeiRitsuBetsuUchiwake.Checked  = targetCondition.IsZeiRitsuBetsuUchiwake;
                this.CheckBoxZeiRitsuBetsuUchiwake.Enabled  = targetCondition.IsZeiRitsu;
                this.CheckBoxGokei.Checked                  = targetCondition.IsGokei;
            }
		}


		/// <summary>
		/// チェック状態を出力条件にセットする
		/// </summary>
		/// <param name="itemCondition">出力条件</param>
		protected virtual void SetOutputItemValue(BEH4A00Condition itemCondition)
		{
			// With no condition there is nowhere to store the selection, so the choices are
			// dropped without error.
			if (itemCondition == null)
			{
				return;
			}
				
			itemCondition.IsDenku                = this.GetItemChecked("Denku");
			itemCondition.IsSeibi                = this.GetItemChecked("Seikyubi");
			itemCondition.IsMJno                 = this.GetItemChecked("JuchuMitsumoriNo");
			itemCondition.IsBumonTanto           = this.GetItemChecked("Bumon_Tantousya");
			itemCondition.IsSoko                 = this.GetItemChecked("SokoCode");
			itemCondition.IsScd                  = this.GetItemChecked("SyohinCode");
			itemCondition.IsTaniKubun            = this.GetItemChecked("TaniKubun");
			// When lot is off, `IsLotNo` and `IsLotYukoKigen` keep whatever values they had
			// before.
			if (this.SysInfo.LotOption == OnOffType.On)
			{
				itemCondition.IsLotNo                = this.GetItemChecked("LotNo");
				itemCondition.IsLotYukoKigen         = this.GetItemChecked("LotYukoKigen");
			}
			itemCondition.IsIriHako              = this.GetItemChecked("Irisu_Hakosu");
			itemCondition.IsTani                 = this.GetItemChecked("Tani");
			itemCondition.IsTaniKubun1SuryoTani  = this.GetItemChecked("TaniKubun1Suryo_Tani");
			itemCondition.IsZeikomiKingakuMark   = this.GetItemChecked("ZeikomiKingakuMark");
			itemCondition.IsZeiRitsu 		 = this.GetItemChecked("ZeiRitsu");
			itemCondition.IsSyohizei 		 = this.GetItemChecked("Syohizei");
			itemCondition.IsHyojunkakaku 	 = this.GetItemChecked("HyojunKakaku");
			// Reads the current tick regardless of how the item's flag was set during update.
			itemCondition.IsGenka 		 = this.GetItemChecked("Genka");
			itemCondition.IsZeikomiGenkaMark     = this.GetItemChecked("ZeikomiGenkaMark");
			itemCondition.IsGenkaZeiRitsu        = this.GetItemChecked("GenkaZeiRitsu");
			itemCondition.IsArarieki 		 = this.GetItemChecked("Ararieki");
			itemCondition.IsRiekiritsu 	 = this.GetItemChecked("Riekiritsu");
			itemCondition.IsBaitanka                 = this.GetItemChecked("BaiTanka");
			itemCondition.IsBaikaKingaku             = this.GetItemChecked("BaikaKingaku");
			itemCondition.IsSyohinKomoku1        = this.GetItemChecked("SyohinKomoku1");
			itemCondition.IsSyohinKomoku2        = this.GetItemChecked("SyohinKomoku2");
			itemCondition.IsSyohinKomoku3        = this.GetItemChecked("SyohinKomoku3");
			itemCondition.IsUriageKomoku1        = this.GetItemChecked("UriageKomoku1");
			itemCondition.IsUriageKomoku2        = this.GetItemChecked("UriageKomoku2");
			itemCondition.IsUriageKomoku3        = this.GetItemChecked("UriageKomoku3");
			itemCondition.IsBiko                 = this.GetItemChecked("Biko");
			itemCondition.IsSyohinMei2           = this.GetItemChecked("SyohinMei2");				
			itemCondition.IsKikaku               = this.GetItemChecked("Kikaku");				
			itemCondition.IsColor                = this.GetItemChecked("Color");				
			itemCondition.IsSize                 = this.GetItemChecked("Size");						
			itemCondition.IsTekiyo               = this.GetItemChecked("Tekiyomei");
			itemCondition.IsBunrui               = this.GetItemChecked("BunruiCode");
			itemCondition.IsChokusosaki          = this.GetItemChecked("ChokusousakiCode");
			itemCondition.IsUriageNo2            = this.GetItemChecked("UriageNo2");					
			itemCondition.IsProject              = this.GetItemChecked("ProjectCode");
			itemCondition.IsNyukaMark            = this.GetItemChecked("NyukaMark");
			itemCondition.IsSeikyusaki           = this.GetItemChecked("Seikyusaki");
            
            {
                // These two values come from the standalone checkboxes, not from the list, so they
                // have no item key.
                itemCondition.IsZeiRitsuBetsuUchiwake   = this.CheckBoxZeiRitsuBetsuUchiwake.Checked;
                itemCondition.IsGokei                   = this.CheckBoxGokei.Checked;
            }
		}
		#endregion

		private void pelrinixCheckedListBox1_CheckedChanged(object sender, PelrinixCheckedEvent e)
		{
			// Handler wired in `InitializeComponent`; it reacts only to the two keys that other
			// controls depend on.
			if(e.ChangedItem.Key == "Genka")
			{
				// Same expression as in `UpdateItemCollection`, but it uses the live `Genka` tick
				// instead of the saved `IsGenka`.
				this.UpdateItem("ZeikomiGenkaMark", this.m_Controller.SysInfo.IsArariekiUser && this.GetItemChecked("Genka"));
			}

            if(e.ChangedItem.Key == "ZeiRitsu")
            {
                // Toggles availability of the breakdown checkbox without changing its checked
                // value.
                this.CheckBoxZeiRitsuBetsuUchiwake.Enabled = this.GetItemChecked("ZeiRitsu");
            }
		}


        #region コンポーネント設計関連

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // `components` is never assigned in the code shown, so normally only `base.Dispose`
            // does work.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBoxZeiRitsuBetsuUchiwake = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxGokei = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(252, 375);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.MaxItemCount = 20;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(228, 324);
            this.pelrinixCheckedListBox1.CheckedChanged += new System.EventHandler<TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedEvent>(this.pelrinixCheckedListBox1_CheckedChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(38, 439);
            this.ButtonOK.TabIndex = 3;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(116, 439);
            this.ButtonCancel.TabIndex = 4;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(194, 439);
            this.ButtonHelp.TabIndex = 5;
            // 
            // CheckBoxZeiRitsuBetsuUchiwake
            // 
            this.CheckBoxZeiRitsuBetsuUchiwake.Location = new System.Drawing.Point(12, 393);
            this.CheckBoxZeiRitsuBetsuUchiwake.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CheckBoxZeiRitsuBetsuUchiwake.MaxTextLength = 30;
            this.CheckBoxZeiRitsuBetsuUchiwake.Name = "CheckBoxZeiRitsuBetsuUchiwake";
            this.CheckBoxZeiRitsuBetsuUchiwake.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxZeiRitsuBetsuUchiwake.TabIndex = 1;
            this.CheckBoxZeiRitsuBetsuUchiwake.Text = "税率別内訳を出力する(&B)";
            this.CheckBoxZeiRitsuBetsuUchiwake.UseVisualStyleBackColor = true;
            // 
            // CheckBoxGokei
            // 
            this.CheckBoxGokei.Location = new System.Drawing.Point(12, 413);
            this.CheckBoxGokei.MaxTextLength = 30;
            this.CheckBoxGokei.Name = "CheckBoxGokei";
            this.CheckBoxGokei.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxGokei.TabIndex = 2;
            this.CheckBoxGokei.Text = "総合計を出力する(&C)";
            this.CheckBoxGokei.UseVisualStyleBackColor = true;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 473);
            this.Controls.Add(this.CheckBoxGokei);
            this.Controls.Add(this.CheckBoxZeiRitsuBetsuUchiwake);
            this.MaxItemCount = 20;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.CheckBoxZeiRitsuBetsuUchiwake, 0);
            this.Controls.SetChildIndex(this.CheckBoxGokei, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
	}
}

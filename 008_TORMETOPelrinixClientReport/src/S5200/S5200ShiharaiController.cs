/*
 * Drives the payment-detail dialog opened from a supplier settlement list row. It reuses the S5100
 * report controller's calculation, but first overwrites the condition's payee and settlement
 * period with that row's values, then puts the resulting BES5100 rows into a ShiharaiViewDocument.
 * Public wrappers expose the base class's row-label and amount formatting to the dialog. Window
 * position, size and maximized state are kept per user in a roaming profile section named after
 * the dialog. LoadSettings and SaveSettings hide the base versions with new, so only calls made
 * through this type reach them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// 仕入先精算一覧表から開く支払明細（S5200ShiharaiDialog）のコントローラクラスです。一覧の行の支払先と精算期間の
    /// 支払明細書（S5100 のコントローラ）を計算します。
    /// </summary>
    internal class S5200ShiharaiController : S5100.ReportController
    {
        /// <summary>設定ファイルのセクション名</summary>
        private const string SectionName = "S5200ShiharaiDialog";

        /// <summary>開いた一覧の行</summary>
        public BES5200 ReferenceTarget { get; private set; }

        /// <summary>コンストラクタ</summary>
        public S5200ShiharaiController(S5200ShiharaiDialog dialog, IContainer container, BES5200 referenceTarget)
            : base(dialog, container)
        {
            // Kept for CalculateOutput, which reads the row's payee and period on every
            // calculation.
            this.ReferenceTarget = referenceTarget;
        }

        /// <summary>開いた一覧の行の支払先と精算期間の支払明細書を計算します。</summary>
        protected override BusinessResult CalculateOutput(BES5100Condition condition)
        {
            // ZoomKeyCode wins whenever it is not null; only null falls back to ShiharaisakiCode,
            // so an empty ZoomKeyCode is still used.
            condition.ShiharaisakiCode = this.ReferenceTarget.ZoomKeyCode ?? this.ReferenceTarget.ShiharaisakiCode;
            condition.SeisanKikanFrom = this.ReferenceTarget.SeisanKikanKaishi;
            condition.SeisanKikanTo = this.ReferenceTarget.SeisanKikanSyuryo;
            // The passed condition is changed in place before the base calculation, so any payee
            // or period it held is replaced by the row's values.
            return base.CalculateOutput(condition);
        }

        /// <summary>出力の状態情報を作ります（表示用ドキュメントは支払明細の画面のもの）。</summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES5100Condition condition, OutputConditionEx outputCondition)
        {
            // Supplies this screen's own document type, which ReflectedViewDocument later casts
            // back to ShiharaiViewDocument.
            return new OutputWorkerStateBase(condition, outputCondition) { ViewDocument = new ShiharaiViewDocument() };
        }

        /// <summary>計算した明細を表示用ドキュメントに入れます。</summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Both casts are direct, so another document type, or a result that is not
            // BusinessEntityResult<List<BES5100>>, throws InvalidCastException.
            ShiharaiViewDocument document = (ShiharaiViewDocument)view;
            // Cleared first so a recalculation replaces the previous rows instead of appending to
            // them.
            document.S5100Result.Clear();
            document.S5100Result.AddRange(((BusinessEntityResult<List<BES5100>>)resultBase).Target);
        }

        /// <summary>支払種別の名前（画面）</summary>
        public string EditShiharaiSyubetsu(PaymentType syubetsu)
        {
            // Passes false for the base formatter's extra flag, which these screen wrappers fix,
            // while the amount wrappers pass isPrint through.
            return this.EditShiharaiSyubetsu(syubetsu, false);
        }

        /// <summary>期間計の行の見出し（画面）</summary>
        public string EditKikankeiMei(int kikankeiHensyuType, BES5100.DataKubunType dataKubun, decimal zeiRitsu)
        {
            return this.EditKiaknkeiMei(kikankeiHensyuType, dataKubun, false, zeiRitsu);
        }

        /// <summary>期間計の行の金額欄</summary>
        public string EditDispKikankeiKingakuKomoku(BES5100 be5100, bool isPrint)
        {
            return this.EditDispKiaknkeiKingakuKomoku(be5100, isPrint);
        }

        /// <summary>期間計の税率ごとの行の金額欄</summary>
        public string EditDispKikankeiKingakuKomokuZeiRow(BES5100 be5100, bool isPrint)
        {
            return this.EditDispKiaknkeiKingakuKomokuZeiRow(be5100, isPrint);
        }

        /// <summary>画面の位置・大きさ・最大化を設定から戻します。</summary>
        public new void LoadSettings()
        {
            // Without ClientInfo no profile can be opened, so the form keeps its current
            // placement.
            if (this.ClientInfo == null)
            {
                return;
            }
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                Rectangle bounds = profile.Sections[SectionName].Entries["Bounds"].GetDpiBounds();
                // An empty rectangle is skipped, leaving the form's current location and size.
                if (bounds != Rectangle.Empty)
                {
                    this.MainForm.Location = bounds.Location;
                    this.MainForm.Size = bounds.Size;
                }
                // Only Maximized is restored; a stored Minimized state or a missing entry, which
                // reads as Normal, leaves WindowState unchanged.
                if ((FormWindowState)profile.Sections[SectionName].Entries["WindowState"].GetEnum(FormWindowState.Normal) == FormWindowState.Maximized)
                {
                    this.MainForm.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>画面の位置・大きさ・最大化を設定に保存します。</summary>
        public new void SaveSettings()
        {
            if (this.ClientInfo == null)
            {
                return;
            }
            using (ProfileSettings profile = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // When the form is maximized or minimized, Bounds describes that state, so
                // RestoreBounds is stored to keep the normal-size rectangle.
                Rectangle bounds = this.MainForm.WindowState == FormWindowState.Normal ? this.MainForm.Bounds : this.MainForm.RestoreBounds;
                profile.Sections[SectionName].Entries["Bounds"].SetDpiBounds(bounds);
                profile.Sections[SectionName].Entries["WindowState"].SetEnum(this.MainForm.WindowState);
                // Both entries are written before this single Save.
                profile.Save();
            }
        }
    }
}

/*
 * Writes a report as a PDF file: page geometry comes from the engine's print settings, and pages
 * are rendered one after another through a PdfRenderer. BeginOutputDocument must run first; it
 * lays out the document with the printable size and creates the renderer for the document header's
 * file path. FinalizeDocument then drives ExecutePage until it reports no more pages or the
 * context is cancelled. GetOutputAreaSize and SetOutputArea together compute the paper, margins,
 * fixed header strip and body area in the layout's graphics unit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using System.IO;


namespace TORMETO.OutputTools {
	/// <summary>
	/// PdfOutput ŕ╚
	/// </summary>
	internal class PdfOutput : TormetoOutput {

		/// <summary>
		/// ÄdÉŠŐTâX
		/// </summary>
        public PdfOutput(OutputEngine outputEngine) : base(outputEngine) { }

        /// <summary>
        /// The renderer's page size follows the print settings direction only; a crosswise sheet
        /// swaps width and height, so 210 x 297 becomes 297 x 210. Whether the target file already
        /// exists is recorded before rendering starts.
        /// </summary>
        public override bool BeginOutputDocument(string jobName, PdfCondition printerSettings) {
			// ÄdÉŠŐé╠łàŲŠTâCâYé­ī┼ÆĶéĄé─é½é─éĄé▄é”é┼é╠ŹņśH
			MakeUpLayout(this.GetOutputAreaSize());

			Size size = PrinterTool.PaperSizeFromPeperKind(Engine.PrintSettings.PaperKind);
			Size pSize = size;

			if(Engine.PrintSettings.PaperDirection == PaperDirection.Crosswise) {
				pSize.Width = size.Height;
				pSize.Height = size.Width;
			} else {
				pSize = size;
			}
			m_IsOverWrite = File.Exists(this.Engine.DocumentHeader.FilePath);
			this.TormetoRenderer = new PdfRenderer(
				this.Engine.UniqueKey,this.Engine.DocumentHeader.FilePath,
				this.OutputLayout.Page.GraphicsUnit,
				pSize,
				Engine.PdfDrawProcess);
			return true;
		}


		#region "Çcé«é­īµÄsé│é╣é─PDFÅoŚ═Ź╩łµé­Ź¼É¼"

		/// <summary>
		/// Printér¢é╠ŹņÉ¼
		/// </summary>
		public override void FinalizeDocument() {
			// When the renderer cannot be prepared, its error is copied into the engine result
			// only if its status is Error; any other outcome returns without setting an error.
			if(!this.PrepareRenderdr()) {
				if(this.TormetoRenderer.OutputResult.Status == BusinessStatus.Error) {
                    this.Engine.m_Result.ErrorCode = this.Engine.OutputErrorCode;
					this.Engine.m_Result.ErrorMessage = this.TormetoRenderer.OutputResult.ErrorMessage;
				}
				return;
			}
			// é▒é┐éńé═DocumentReaderé­ŹņÉ¼éĘéķ
			CreateDocumetnReader();

			Rectangle rect = new Rectangle(0, 0, (int)this.PaperSize.Width, (int)this.PaperSize.Height);

			bool isExecuted = true;
			// Pages are numbered from the engine's current page plus one; the loop ends when
			// ExecutePage returns false, or after cancelling the renderer when the context asks to
			// cancel.
			while(isExecuted) {
				isExecuted = this.ExecutePage(Engine.CurrentPage + 1, false);
				if(Engine.Context.Cancel) {
					TormetoRenderer.CancelDocument();
					break;
				}
			}
			base.FinalizeDocument();
			// Runs only when the file existed before rendering began; any exception from the
			// deletion is swallowed so finalizing still completes.
			if (m_IsOverWrite){
				try{
				//overwreteŹŽÅ£ŚveÅŁö▒é┼ŹņÉ¼é╠é½é╚é»éĬé╬ŹĒÅ£
				OutputUtility.DeleteOverwriteFile(Engine.DocumentHeader.FilePath);
                }catch(Exception){}
				
			}
		}
		#endregion


		/// <summary>
		/// PDFé­ŹņÉ¼éĘéķéŲé½é╔É└ÄÉé╚łàŲŠTÉöÆl
		/// </summary>
		internal override SizeF GetOutputAreaSize() {
			SizeF sizeF = new SizeF();
			float unitRate = OutputUtility.GetUnitRateFromGraphicUnit(this.OutputLayout.Page.GraphicsUnit, OutputUtility.Unit.Millimeter);
			PaperDirection paperDirection = Engine.PrintSettings.PaperDirection;
			// A direction set on the context wins; otherwise the print settings direction is used,
			// which is also what the ResetPaperDirection branch picks.
			if(Engine.Context.CurrentPaperDirection.HasValue) {
				paperDirection = Engine.Context.CurrentPaperDirection.Value;
			} else if(Engine.Context.ResetPaperDirection) {
				paperDirection = Engine.PrintSettings.PaperDirection;
			}

			Size paperSize = PrinterTool.PaperSizeFromPeperKind(Engine.PrintSettings.PaperKind);
			// Paper size is converted from millimetres to the layout's unit; any direction other
			// than Longwise swaps the two sides.
			if(paperDirection == PaperDirection.Longwise) {
				sizeF.Width = paperSize.Width * unitRate;
				sizeF.Height = paperSize.Height * unitRate;
			} else {
				sizeF.Width = paperSize.Height * unitRate;
				sizeF.Height = paperSize.Width * unitRate;
			}

			this.PaperSize = new SizeF(sizeF.Width, sizeF.Height);
			this.OutputAbleArea = new RectangleF(0, 0, sizeF.Width, sizeF.Height);

			// Margins in the print settings are in the MillimeterDivide10 unit, so they need a
			// second conversion rate.
			unitRate = OutputUtility.GetUnitRateFromGraphicUnit(this.OutputLayout.Page.GraphicsUnit, OutputUtility.Unit.MillimeterDivide10);
			float paddingLeft = Engine.PrintSettings.MarginLeft * unitRate;
			float paddingTop = Engine.PrintSettings.MarginTop * unitRate;
			float paddingRight = Engine.PrintSettings.MarginRight * unitRate;
			float paddingBottom = Engine.PrintSettings.MarginBottom * unitRate;
			this.SettingsPadding = new PaddingF(paddingLeft, paddingRight, paddingTop, paddingBottom);

			SetOutputArea();
			return OutputArea.Size;
		}

		/// <summary>
		/// ÄdÉŠŐé╠łàŲŠTé­É▌ÆĶé│é╣é▄éĘéĪé╚
		/// </summary>
		protected override void SetOutputArea() {
			// Example: paper width 210, padding 10 and 10, page margins 5 and 5 give 180; with
			// height 297, vertical insets totalling 30 and a fixed header of 20, the body starts
			// 20 below the header's top and is 247 high.
			float width = this.PaperSize.Width
				- (this.SettingsPadding.Left + SettingsPadding.Right + this.OutputLayout.Page.Margin.Left + OutputLayout.Page.Margin.Right);
			float height = this.PaperSize.Height
				- (SettingsPadding.Top + SettingsPadding.Bottom + this.OutputLayout.Page.Margin.Top + this.OutputLayout.Page.Margin.Bottom);

			float fixedHeaderHeight = this.OutputLayout.Page.FixedHeaderHeight;
			FixedHeaderArea = new RectangleF(SettingsPadding.Left + this.OutputLayout.Page.Margin.Left,
				SettingsPadding.Top + this.OutputLayout.Page.Margin.Top,
				width,
				fixedHeaderHeight);

			OutputArea = new RectangleF(SettingsPadding.Left + this.OutputLayout.Page.Margin.Left,
				SettingsPadding.Top + this.OutputLayout.Page.Margin.Top + fixedHeaderHeight,
				width,
				height - fixedHeaderHeight);
		}

		/// <summary>
		/// ŹĒÅ£éĄé▄éĘéĪé╚
		/// </summary>
		protected override void Dispose(bool disposing) {
            // The flag keeps base.Dispose from running a second time, and the finally block makes
            // sure it still runs once.
            if(!disposed) {
                try {
                    this.disposed = true;
                } finally {
                    base.Dispose(disposing);
                }
            }
        }

		private bool m_IsOverWrite;
        private bool disposed;
    }
}

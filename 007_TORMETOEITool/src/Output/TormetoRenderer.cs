/*
 * Defines the abstract drawing surface that concrete renderers implement. Shape, fill and string
 * primitives are abstract. The document and page hooks do nothing by default, and BeginDocument
 * returns true. Disposal follows the standard finalizer pattern.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using TORMETO.BaseFramework;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 全てのレンダラの親クラス。
    /// </summary>
    public abstract partial class TormetoRenderer : System.IDisposable
    {
        public abstract void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle);
        public abstract void DrawLine(Pen pen, float x1, float y1, float x2, float y2);
        public abstract void DrawRectangle(Pen pen, RectangleF rect);
        public abstract void FillRectangle(Color color, RectangleF rect);
        public abstract void FillRectangle(HatchStyle hatchStyle, Color hatchColor, Color color, RectangleF rect);
        public abstract void RoundRectangle(Pen pen, bool fill, RectangleF rect, float radius, RoundRectFlags roundFlags);

        /// <summary>
        /// Works like RoundRectangle, but with a separate LineStyle for each side, and it can only
        /// be reached from inside the assembly.
        /// </summary>
        internal abstract void RoundRectangleEX(Pen pen, bool fill, RectangleF rect, float radius, RoundRectFlags roundFlags, LineStyle leftLine, LineStyle topLine, LineStyle rightLine, LineStyle bottomLine);

        public abstract void DrawString(string s, Font font, Color color, RectangleF layoutRectangle, TormetoStringFormat tormetoFormat);
        public abstract int CalcLimitLength(string s, Font font, float width);

        internal GraphicsUnit GraphicsUnit { get; set; }
        internal BusinessEntityResult<BEOutput> OutputResult { get; set; }
        /// <summary>
        /// Code outside the assembly can read this flag, but only assembly code can change it.
        /// </summary>
        public bool SuspendDraw { get; internal set; }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; it
        /// passes false to mark the finalizer path.
        /// </summary>
        ~TormetoRenderer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Derived renderers override only the hooks they need, and this base start hook accepts by
        /// returning true.
        /// </summary>
        internal virtual bool BeginDocument()
        {
            return true;
        }

        internal virtual void BeginPage()
        {
        }

        internal virtual void EndPage()
        {
        }

        internal virtual void EndDocument()
        {
        }

        internal virtual void CancelDocument()
        {
        }

        public virtual void Clear()
        {
        }


        #region IDisposable の実装

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private bool disposed;

        protected virtual void Dispose(bool disposing)
        {
            this.disposed = true;
        }

        #endregion
    }
}

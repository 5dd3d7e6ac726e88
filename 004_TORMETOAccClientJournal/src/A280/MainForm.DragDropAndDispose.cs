namespace TORMETO.Acc.Client.Journal.A280
{
    using TORMETO.Acc.ClTools;
    using TORMETO.ClientTemplates;
    using TORMETO.Controls;
    using TORMETO.EDocIntegration.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// メインフォーム。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// 配賦先データエリアへのドロップ操作。
        /// </summary>
        /// <param name="sender"><see cref="System.Object"/></param>
        /// <param name="e"><see cref="System.Windows.Forms.DragEventArgs"/></param>
        private void ViewAllocationSource_DragDrop(object sender, DragEventArgs e)
        {
            // The drop is accepted only when DragEnter chose Copy, which requires an enabled
            // upload area and file-drop data.
            if (e.Effect != DragDropEffects.Copy)
            {
                return;
            }

            var paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Sorting the paths makes the files get added and queued in path order, not in the
            // order the shell supplied them.
            Array.Sort(paths);
            // Select is deferred, so each enumeration of newItems builds fresh DocumentItem
            // objects from the paths.
            var newItems = paths.Select(file => new DocumentItem(file, DocumentItemState.Ok, 0) { LineNumber = 1 });

            var views = Controller.EDocIntegrator.Items;
            var addedItems = new List<DocumentItem>();
            foreach (var item in newItems)
            {
                // A file is skipped when its Url is already listed, including one added earlier in
                // this same drop.
                if (!views.Any(eDocItem => eDocItem.Url.Equals(item.Url)) == true)
                {
                    Controller.EDocIntegrator.Items.Add(item);
                    addedItems.Add(item);
                }
            }

            // Only the files added above are queued; those skipped as already listed are not.
            Controller.EDocIntegrator_ItemJobAdd_ForDragDrop(addedItems);
        }

        /// <summary>
        /// 配賦先データエリアへのドラッグ&ドロップイベント。
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="DragEventArgs"/></param>
        private void ViewAllocationSource_DragEnter(object sender, DragEventArgs e)
        {
            // While the upload area is missing or disabled, Effect is left unchanged.
            if (Controller?.EDocUploadDataArea?.Enabled != true)
            {
                return;
            }

            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

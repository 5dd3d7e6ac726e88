/*
 * Carries the selected unique keys, starting as an empty list, and a Cancel flag that starts false
 * and that handlers may set.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.Common
{
    public class SelectedAllocationBaseKmkChangedEventArgs : EventArgs
    {
        public SelectedAllocationBaseKmkChangedEventArgs()
        {
            Cancel = false;
            SelectedDataList = new List<KmkHojoShoUniqueKey>(); 
        }

        public List<KmkHojoShoUniqueKey> SelectedDataList { get; private set; }

        public bool Cancel { get; set; }
    }
}

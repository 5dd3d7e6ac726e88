/*
 * Wraps one settable Boolean flag, IsOutput, which defaults to false.
 */
using System;

using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
    class BEIsOutput
    {
        public Boolean IsOutput { get; set; }
    }
}

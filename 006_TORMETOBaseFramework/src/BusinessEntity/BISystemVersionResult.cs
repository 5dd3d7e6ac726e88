/*
 * Result carrying the program version and the system and common data versions as strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BISystemVersionResult : BusinessResult
    {

        public string CommonDataVersion { get; set; }
        public string ProgramVersion { get; set; }
        public string SystemDataVersion { get; set; }
    }
}

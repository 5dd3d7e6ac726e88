/*
 * Result listing a program's permission schemas and permission types, with string BusinessValue,
 * ExclusiveRecord and Target fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIProgramPermSchemaResult : BusinessResult
    {
        public string BusinessValue { get; set; }
        public string ExclusiveRecord { get; set; }
        public List<BECommonProgramPermSchema> PermSchemas { get; set; }
        public List<BECommonPermType> PermTypes { get; set; }
        public string Target { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// Pairs a feature name with its compatible schema version text.
    /// </summary>
    public class AspnetSchemaVersions
    {
        public string Feature { get; set; }
        public string CompatibleSchemaVersion { get; set; }
    }
}

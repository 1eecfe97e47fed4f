using System;
using BXF = BXFSDK.BXF;
using DTO = System.DateTimeOffset;
using DT = System.DateTime;

namespace BXFSDK
{
    /// <summary>BXF BxfMessageBxfQuery と SDK SDKQuery の相互変換。</summary>
    public class SDKQueryConverter : BasicLib
    {
        #region BXF -> SDK
        /// <summary>BXF BxfMessageBxfQuery をSDK SDKQuery に変換します。</summary>
        /// <param name="bxfQuery">BxfMessageBxfQuery.</param>
        /// <returns>SDKQuery.</returns>
        public SDKQuery ToSDK(BXF.BxfMessageBxfQuery bxfQuery)
        {
            var sdkQuery = new SDKQuery();
            // Clauses are split on " and " and then on "=". A clause without exactly one "="
            // leaves its slot at the default value.
            var clause = bxfQuery.WhereClause.Replace(CBXF.XSD.QuerySeparator, "┼").Split(new char[] { '┼' });
            int n = clause.Length;
            sdkQuery.WhereClause = new WhereClause[n];
            for (int i = 0; i < n; ++i)
            {
                var eachClause = clause[i].Split(new char[] { '=' });
                if (eachClause.Length == 2)
                {
                    sdkQuery.WhereClause[i].WhereClauseName = eachClause[0];
                    // Every double quote is removed from the value, including quotes inside the
                    // value.
                    sdkQuery.WhereClause[i].WhereClauseValue = eachClause[1].Replace("\"", ""); // Remove "s.
                }
            }
            sdkQuery.ReturnStructure = bxfQuery.ReturnStructure;
            return sdkQuery;
        }
        #endregion

        #region SDK -> BXF
        /// <summary>SDK SDKQuery をBXF BxfMessageBxfQuery に変換します。</summary>
        /// <param name="sdkQuery">SDKQuery.</param>
        /// <returns>BxfMessageBxfQuery.</returns>
        public BXF.BxfMessageBxfQuery ToBXF(SDKQuery sdkQuery)
        {
            // Each clause is written as name="value" and joined with " and ". For example, a=1 and
            // b=2 give `a="1" and b="2"`.
            var bxfQuery = new BXF.BxfMessageBxfQuery();

            // name1=value1 and name2=value2,...
            string andStr = "";
            string combined = "";
            foreach (var e in sdkQuery.WhereClause)
            {
                combined = String.Format("{0}{1}{2}=\"{3}\"", combined, andStr, e.WhereClauseName, e.WhereClauseValue);
                andStr = CBXF.XSD.QuerySeparator;
            }
            bxfQuery.WhereClause = combined;
            bxfQuery.ReturnStructure = sdkQuery.ReturnStructure;
            return bxfQuery;
        } 
        #endregion
    }
}

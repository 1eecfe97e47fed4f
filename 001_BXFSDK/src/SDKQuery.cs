/*
 * Holds a query as an array of where clauses and an array of return structure names.
 */
using System;
using BXF = BXFSDK.BXF;
using DTO = System.DateTimeOffset;
using DT = System.DateTime;

namespace BXFSDK
{
    /// <summary>SDKQuery. </summary>
    public class SDKQuery
    {
        public WhereClause[] WhereClause = new WhereClause[0];
        public string[] ReturnStructure = new string[0];
    }
}

/*
 * A mutable bag of string, flag and integer settings; each property has a default, so a new
 * instance has no null strings.
 */
namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models;

using System;

public class SetupModel
{
    /// <summary>
    /// String defaults are a single space rather than empty, so string.IsNullOrEmpty reports them
    /// as non-empty.
    /// </summary>
    public string CommonTemplateName { set; get; } = " ";
    public string SourceFormat { set; get; } = " ";
    public string TemplateName { set; get; } = " ";
    public string SourceWorkSheet { set; get; } = " ";
    public string SourceFileName { set; get; } = " ";
    public string SaveLocation { set; get; } = " ";
    public String DefinitionFile { set; get; } = " ";
    public Boolean ValueDateCheck { set; get; } = false;
    /// <summary>
    /// The flags default to false and the integers to zero.
    /// </summary>
    public int ValueDate { set; get; } = 0;
    public string OutputFileName { set; get; } = " ";
    public Boolean TrimData { set; get; } = false;
    public string EliminateChar { set; get; } = " ";
    public int TransactionEndsRow { set; get; } = 0;
    public int RemoveRowsFromEnd { set; get; } = 0;
    public Boolean ConsolidateData { set; get; } = false;
    public String ConsolidateGroupFields { set; get; } = " ";
    public String ConsolidateRefAppend { set; get; } = " ";
    public String ConsolidateRefField { set; get; } = " ";
    /// <summary>
    /// Unlike the other strings, this one defaults to "+".
    /// </summary>
    public string ConsolidationPaymentMode { get; set; } = "+";
    public Boolean ConsolidationAmount { get; set; } = false;
}

/*
 * Holds row filters, exposes a binding view over them, converts them to and from XML, and builds a
 * combined condition string. ReadXml and WriteXml use one RowFilter element per filter inside a
 * RowFilterCollection element, and ReadXml HTML-decodes each operator after the filter reads
 * itself. ConditionString groups the filters by FilterField and joins the groups, while the two
 * duplicate checks compare a given filter against every stored one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SYRETEC.ZALVALIX.MAGIC.Common;

namespace SYRETEC.ZALVALIX.MAGIC.CommonTemplate
{
    public class RowFilterCollection : BusinessBaseCollection<RowFilter>, IXmlSerializable
    {
        private BindingListView<RowFilter> _bndListView;
        public RowFilterCollection()
        {
            _bndListView = new BindingListView<RowFilter>(this);
        }

        public BindingListView<RowFilter> DefaultView { get { return _bndListView; } }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            reader.ReadStartElement("RowFilterCollection");

            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Skip();
            }

            while (reader.LocalName == "RowFilter")
            {
                RowFilter item = new RowFilter();
                ((IXmlSerializable)item).ReadXml(reader);
                // Turns an entity-encoded operator such as &lt;&gt; back into <>, the literal form
                // that ConditionString compares against.
                item.FilterOperator = System.Net.WebUtility.HtmlDecode(item.FilterOperator);
                Add(item);

                while (reader.NodeType == XmlNodeType.Whitespace)
                {
                    reader.Skip();
                }
            }
            if (Count > 0)
            {
                reader.ReadEndElement();
            }

        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("RowFilterCollection");
            foreach (RowFilter objRowFilter in this)
            {
                writer.WriteStartElement("RowFilter");
                ((IXmlSerializable)objRowFilter).WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Example with ConditionOperator "AND": filters A&lt;&gt;1, A=2, A=3, B=4 give " 1 = 1 AND
        /// ((a1) AND (a2 OR a3)) AND (b4)", with extra spaces. The "1 = 1" prefix keeps the
        /// result valid when there are no filters.
        /// </summary>
        public string ConditionString(string ConditionOperator)
        {
            string sRetVal = " 1 = 1 ";
            Dictionary<string, string> dictFinal = new Dictionary<string, string>();
            Dictionary<string, string> dictMinus = new Dictionary<string, string>();    //Not equal and not contain
            Dictionary<string, string> dictPlus = new Dictionary<string, string>();     //All other operators
            List<string> LCondtring = new List<string>();

            string NotEqual = "<>"; string NotContain = "Not Contain";
            // Filters whose operator is exactly <> or Not Contain, with case counting, go to
            // dictMinus, where conditions on one field are joined with AND, so A<>1 and A<>2 give
            // a1 AND a2.
            foreach (RowFilter objFilter in Items)
            {
                if ((objFilter.FilterOperator == NotEqual) || (objFilter.FilterOperator == NotContain))
                {
                    if (!dictMinus.ContainsKey(objFilter.FilterField))
                        dictMinus.Add(objFilter.FilterField, string.Empty);

                    if (dictMinus[objFilter.FilterField].Length == 0)
                        dictMinus[objFilter.FilterField] = objFilter.ConditionString;
                    else
                        dictMinus[objFilter.FilterField] = dictMinus[objFilter.FilterField] + " AND " + objFilter.ConditionString;
                }
            }
            // Every other operator goes to dictPlus, where conditions on one field are joined with
            // OR, so A=2 and A=3 give a2 OR a3.
            foreach (RowFilter objFilter in Items)
            {
                if ((objFilter.FilterOperator != NotEqual) && (objFilter.FilterOperator != NotContain))
                {
                    if (!dictPlus.ContainsKey(objFilter.FilterField))
                        dictPlus.Add(objFilter.FilterField, string.Empty);

                    if (dictPlus[objFilter.FilterField].Length == 0)
                        dictPlus[objFilter.FilterField] = objFilter.ConditionString;
                    else
                        dictPlus[objFilter.FilterField] = dictPlus[objFilter.FilterField] + " OR " + objFilter.ConditionString;
                }
            }

            foreach (string sKey in dictMinus.Keys)
            {
                dictFinal.Add(sKey, dictMinus[sKey]);
            }

            // A field with both kinds becomes (negative part) AND (positive part); a field with
            // only one kind keeps that part unbracketed here and gets its outer brackets when
            // added to LCondtring.
            foreach (string sKey in dictPlus.Keys)
            {
                if (!dictFinal.ContainsKey(sKey))
                    dictFinal.Add(sKey, string.Empty);

                if (dictFinal[sKey].Length == 0)
                    dictFinal[sKey] = dictPlus[sKey];
                else
                    dictFinal[sKey] = "(" + dictFinal[sKey] + ") AND " + "(" + dictPlus[sKey] + ")";
            }

            foreach (string sKey in dictFinal.Keys)
            {
                LCondtring.Add("(" + dictFinal[sKey] + ")");
            }

            // The first group is always joined to the 1 = 1 prefix with AND, and only later groups
            // use ConditionOperator; with OR and filters A=1, B=2 the result reads 1 = 1 AND (a1)
            // OR (b2), with extra spaces.
            int iCtr = 0;
            foreach (string item in LCondtring)
            {
                if (iCtr == 0)
                    sRetVal = string.Format(" {0} AND {1} ", sRetVal, item);
                else
                    sRetVal = string.Format(" {0} {1} {2} ", sRetVal, ConditionOperator, item);
                iCtr++;
            }
            return sRetVal;
        }

        /// <summary>
        /// Counts stored filters equal to the given one in field, type and operator (ordinal
        /// comparison) and in value (case-insensitive, with a null given value compared as an empty
        /// string); true needs at least two matches, so a single matching entry, such as the given
        /// filter itself when stored, is not a duplicate. Example: value "x" against stored "X" and
        /// "x" counts 2 and returns true.
        /// </summary>
        public bool IsDuplicateRowFilter(RowFilter givenFilter)
        {
            int occurrences = 0;

            foreach (RowFilter r in Items)
            {
                if ((givenFilter.FilterField == r.FilterField) &&
                    (givenFilter.FilterType == r.FilterType) &&
                    (givenFilter.FilterOperator == r.FilterOperator) &&
                    (givenFilter.FilterValue ?? "").Equals(r.FilterValue, StringComparison.InvariantCultureIgnoreCase))
                {
                    occurrences++;
                }
                // Returns as soon as the second match is seen, so the remaining items are not
                // scanned.
                if (occurrences >= 2)
                {
                    return true;
                }
            }

            return (occurrences >= 2);
        }
        /// <summary>
        /// True when any stored filter on the same FilterField has a different FilterType; the
        /// given filter compared with itself never triggers this, and a field with no other entries
        /// returns false.
        /// </summary>
        public bool hasDuplicateFilterType(RowFilter givenFilter)
        {
            foreach (RowFilter r in Items)
            {
                if (givenFilter.FilterField == r.FilterField)
                {
                    if (givenFilter.FilterType != r.FilterType)
                        return true;
                }
            }

            return false;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Group-by and sums over a DataTable, for the consolidation of the file formats. Groups keep
    /// the order in which their first row appears in the source.
    /// </summary>
    public class DataSetHelper
    {
        /// <summary>
        /// The DataSet that holds the source table; SelectGroupByInto2 adds its result here when
        /// asked to.
        /// </summary>
        public DataSet ds;

        public DataSetHelper()
        {
        }

        public DataSetHelper(DataSet dataSet)
        {
            ds = dataSet;
        }

        /// <summary>
        /// Groups the rows of sourceTable that pass rowFilter on the comma-separated groupBy
        /// columns. fieldList names the output columns: a plain column name takes the group's
        /// value; "sum{Column}=Alias" totals the column and "count{Column}=Alias" counts the rows
        /// of the group. An "S.No." column numbers the groups from 1. When sumField names an
        /// output column, sumTotal receives the total of that column over all groups.
        /// </summary>
        public DataTable SelectGroupByInto2(string tableName, DataTable sourceTable, string fieldList, string rowFilter, string groupBy, bool addToDataSet, string sumField, ref decimal sumTotal)
        {
            List<string> _groupBy = SplitNames(groupBy);
            List<string[]> _fields = new List<string[]>();   // { function, source column, alias }

            DataTable _result = new DataTable(tableName);
            _result.Columns.Add("S.No.", typeof(int));
            foreach (string _item in SplitNames(fieldList))
            {
                string _function = string.Empty;
                string _column = _item;
                string _alias = _item;
                int _open = _item.IndexOf('{');
                if (_open >= 0)
                {
                    int _close = _item.IndexOf('}', _open);
                    _function = _item.Substring(0, _open).Trim().ToUpperInvariant();
                    _column = _item.Substring(_open + 1, _close - _open - 1).Trim();
                    int _equal = _item.IndexOf('=', _close);
                    _alias = _equal >= 0 ? _item.Substring(_equal + 1).Trim() : _column;
                }
                _fields.Add(new string[] { _function, _column, _alias });

                if (_function == "SUM")
                    _result.Columns.Add(_alias, typeof(decimal));
                else if (_function == "COUNT")
                    _result.Columns.Add(_alias, typeof(int));
                else
                    _result.Columns.Add(_alias, sourceTable.Columns[_column].DataType);
            }

            DataRow[] _rows = string.IsNullOrEmpty(rowFilter) ? sourceTable.Select() : sourceTable.Select(rowFilter);
            int _serialNo = 0;
            foreach (List<DataRow> _group in GroupRows(_rows, _groupBy))
            {
                DataRow _newRow = _result.NewRow();
                _newRow["S.No."] = ++_serialNo;
                foreach (string[] _field in _fields)
                {
                    if (_field[0] == "SUM")
                        _newRow[_field[2]] = SumOf(_group, _field[1]);
                    else if (_field[0] == "COUNT")
                        _newRow[_field[2]] = _group.Count;
                    else
                        _newRow[_field[2]] = _group[0][_field[1]];
                }
                _result.Rows.Add(_newRow);
            }

            if (!string.IsNullOrEmpty(sumField))
                sumTotal = SumOf(new List<DataRow>(_result.Select()), sumField);

            if (addToDataSet && ds != null)
                ds.Tables.Add(_result);

            return _result;
        }

        /// <summary>
        /// Merges the rows that share the group-by values and sums amountField within each group.
        /// The merged row keeps every column of the source, taking the first row's values; each
        /// reference field holds its append text followed by the group's values joined by ','.
        /// </summary>
        public DataTable SelectGroupByInto3(string tableName, DataTable sourceTable, ref List<string> groupByFields, ref List<string> referenceFields, ref List<string> appendText, string amountField)
        {
            return Consolidate(tableName, sourceTable, groupByFields, referenceFields, appendText, amountField, true, false);
        }

        /// <summary>
        /// As SelectGroupByInto3, but the amount is not summed: the merged row keeps the first
        /// row's amount.
        /// </summary>
        public DataTable SelectGroupByInto4(string tableName, DataTable sourceTable, ref List<string> groupByFields, ref List<string> referenceFields, ref List<string> appendText, string amountField)
        {
            return Consolidate(tableName, sourceTable, groupByFields, referenceFields, appendText, amountField, false, false);
        }

        /// <summary>
        /// As SelectGroupByInto3 when sumAmount is set, else as SelectGroupByInto4. The result
        /// also has an "IDs" column listing the merged rows' ID values, quoted and joined by ',',
        /// ready for a "ID in (...)" row filter.
        /// </summary>
        public DataTable SelectGroupByInto5(string tableName, DataTable sourceTable, ref List<string> groupByFields, ref List<string> referenceFields, ref List<string> appendText, string amountField, bool sumAmount)
        {
            return Consolidate(tableName, sourceTable, groupByFields, referenceFields, appendText, amountField, sumAmount, true);
        }

        private DataTable Consolidate(string tableName, DataTable sourceTable, List<string> groupByFields, List<string> referenceFields, List<string> appendText, string amountField, bool sumAmount, bool withIds)
        {
            DataTable _result = sourceTable.Clone();
            _result.TableName = tableName;
            if (withIds)
                _result.Columns.Add("IDs", typeof(string));

            foreach (List<DataRow> _group in GroupRows(sourceTable.Select(), groupByFields))
            {
                DataRow _newRow = _result.NewRow();
                foreach (DataColumn _column in sourceTable.Columns)
                    _newRow[_column.ColumnName] = _group[0][_column];

                if (sumAmount)
                    _newRow[amountField] = SumOf(_group, amountField);

                for (int i = 0; i < referenceFields.Count; i++)
                {
                    List<string> _values = new List<string>();
                    foreach (DataRow _row in _group)
                    {
                        string _value = _row[referenceFields[i]].ToString();
                        if (_value != string.Empty)
                            _values.Add(_value);
                    }
                    string _text = appendText != null && i < appendText.Count ? appendText[i] : string.Empty;
                    _newRow[referenceFields[i]] = _text + string.Join(",", _values.ToArray());
                }

                if (withIds)
                {
                    List<string> _ids = new List<string>();
                    foreach (DataRow _row in _group)
                        _ids.Add("'" + _row["ID"].ToString().Replace("'", "''") + "'");
                    _newRow["IDs"] = string.Join(",", _ids.ToArray());
                }

                _result.Rows.Add(_newRow);
            }
            return _result;
        }

        /// <summary>
        /// Splits rows into groups of equal values in the given columns, in order of first
        /// appearance. No columns puts every row in one group.
        /// </summary>
        private static List<List<DataRow>> GroupRows(DataRow[] rows, List<string> columns)
        {
            List<List<DataRow>> _groups = new List<List<DataRow>>();
            Dictionary<string, List<DataRow>> _byKey = new Dictionary<string, List<DataRow>>(StringComparer.Ordinal);
            foreach (DataRow _row in rows)
            {
                List<string> _parts = new List<string>();
                foreach (string _column in columns)
                    _parts.Add(_row[_column].ToString());
                string _key = string.Join("\u0001", _parts.ToArray());

                List<DataRow> _group;
                if (!_byKey.TryGetValue(_key, out _group))
                {
                    _group = new List<DataRow>();
                    _byKey.Add(_key, _group);
                    _groups.Add(_group);
                }
                _group.Add(_row);
            }
            return _groups;
        }

        /// <summary>
        /// Totals a column over rows; blank values count as zero.
        /// </summary>
        private static decimal SumOf(List<DataRow> rows, string column)
        {
            decimal _total = 0;
            foreach (DataRow _row in rows)
            {
                decimal _value;
                if (decimal.TryParse(_row[column].ToString(), out _value))
                    _total += _value;
            }
            return _total;
        }

        private static List<string> SplitNames(string names)
        {
            List<string> _names = new List<string>();
            if (string.IsNullOrEmpty(names))
                return _names;
            foreach (string _name in names.Split(','))
            {
                if (_name.Trim() != string.Empty)
                    _names.Add(_name.Trim());
            }
            return _names;
        }
    }
}

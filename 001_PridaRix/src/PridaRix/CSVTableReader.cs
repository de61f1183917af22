/*
 * Parses CSV text into tables named by "##name" marker lines, and writes them back out. The
 * constructor reads every row once, dropping empty rows, "//" comment rows and, optionally, each
 * table's first data row. GetTable and SetTable read or replace entries, and FlushToString appends
 * all tables as CSV text.
 */
using System.Collections.Generic;
using Com.StellmanGreene.CSVReader;

namespace PridaRix
{
    public class CSVTableReader : Com.StellmanGreene.CSVReader.CSVReader
    {
        private Dictionary<string,List<List<object>>> _tableMap = new Dictionary<string,List<List<object>>>();

        public CSVTableReader(string csvData) : base(csvData)
        {
            init(true);
        }

        public CSVTableReader(string csvData, bool ignoreHeaderRow) : base(csvData)
        {
            init(ignoreHeaderRow);
        }

        private void init(bool ignoreHeaderRow)
        {
            List<List<object>> dataTable = new List<List<object>>();
            // Counts data rows since the latest marker, so the header skip hits each table's first
            // data row; comment and empty rows are not counted.
            int rowIdx = 0;
            string tableName = string.Empty;
            List<object> row;
            while ((row = ReadRow()) != null)
            {
                if (row.Count == 0)
                {
                    continue;
                }
                // Format turns a null cell into an empty string, so the prefix checks below don't
                // throw.
                string firstCellStr = string.Format("{0}", row[0]);
                if (firstCellStr.StartsWith("//"))
                {
                    continue; // 주석 행
                }
                if (firstCellStr.StartsWith("##"))
                {
                    savePrevTable(tableName, ref dataTable);
                    dataTable.Clear(); // rows before the first marker belong to no table
                    rowIdx = 0;

                    tableName = firstCellStr.Substring(2);
                }
                else // 테이블 데이터
                {
                    if (++rowIdx == 1 && ignoreHeaderRow)
                    {
                        continue; // 1행은 헤더 정보
                    }
                    dataTable.Add(row);
                }
            }
            // The last table has no marker after it, so it is saved here.
            savePrevTable(tableName, ref dataTable);

        }

        /// <summary>
        /// dataTable is passed by ref so the caller gets a new list once one is stored; otherwise
        /// the next table's rows would go into the stored list. Add throws if two markers share a
        /// name.
        /// </summary>
        private void savePrevTable(string tableName, ref List<List<object>> dataTable)
        {
            if (tableName.Length > 0)
            {
                _tableMap.Add(tableName, dataTable);
                dataTable = new List<List<object>>();
            }
            
        }

        public List<List<object>> GetTable(string tableName)
        {
            // Unknown names give null, not an exception.
            if (_tableMap.ContainsKey(tableName) == false) { return null; }

            return _tableMap[tableName];
        }
        public void SetTable(string tableName, List<List<object>> dataTable)
        {
            _tableMap[tableName] = dataTable;
        }

        /// <summary>
        /// Appends to what csvString already holds, and header rows skipped while reading are not
        /// written back.
        /// </summary>
        public void FlushToString(ref string csvString)
        {
            foreach (KeyValuePair<string, List<List<object>>> item in _tableMap)
            {
                string tableName = item.Key;
                List<List<object>> dataTable = item.Value;
                AddTableToString(tableName, dataTable, ref csvString);
            }
        }


        /// <summary>
        /// Example: table "Items" with row ["a", 3] gives "##Items\r\n", then "a,3" and NEWLINE.
        /// </summary>
        private void AddTableToString(string tableName, List<List<object>> dataTable, ref string csvString)
        {
            csvString += string.Format("##{0}\r\n", tableName);

            foreach (List<object> rowValues in dataTable)
            {
                int addedValueCount = 0;
                foreach (object value in rowValues)
                {
                    csvString += escapeCsvValue(string.Format("{0}", value));
                    if (++addedValueCount == rowValues.Count)
                    {
                        csvString += Com.StellmanGreene.CSVReader.CSVReader.NEWLINE;
                    }
                    else
                    {
                        csvString += ","; // 마지막 이전의 칼럼들에서만 콤마 붙이기
                    }
                }
            }
        }

        private static string escapeCsvValue(string s)
        {
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0) { return s; }
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }
}

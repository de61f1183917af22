// Stand-in for the CSVReader asset (Com.StellmanGreene.CSVReader): reads CSV text row by row. Fields are strings;
// a quoted field may hold commas, line breaks and doubled quotes ("" for one quote).
using System.Collections.Generic;
using System.Text;

namespace Com.StellmanGreene.CSVReader
{
	public class CSVReader
	{
		public const string NEWLINE = "\r\n";

		readonly string _text;
		int _pos;

		public CSVReader(string csvText)
		{
			_text = csvText ?? "";
		}

		// The next row's fields, an empty list for an empty line, or null after the last row.
		public List<object> ReadRow()
		{
			if (_pos >= _text.Length)
				return null;

			List<object> row = new List<object>();
			if (IsLineEnd(_text[_pos]))
			{
				SkipLineEnd();
				return row;
			}

			while (true)
			{
				row.Add(ReadField());
				if (_pos < _text.Length && _text[_pos] == ',')
				{
					++_pos;
					continue;
				}
				SkipLineEnd();
				return row;
			}
		}

		string ReadField()
		{
			StringBuilder sb = new StringBuilder();
			if (_pos < _text.Length && _text[_pos] == '"')
			{
				++_pos;
				while (_pos < _text.Length)
				{
					char c = _text[_pos];
					if (c == '"')
					{
						if (_pos + 1 < _text.Length && _text[_pos + 1] == '"')
						{
							sb.Append('"');
							_pos += 2;
							continue;
						}
						++_pos;
						break;
					}
					sb.Append(c);
					++_pos;
				}
			}
			// Unquoted text, or whatever follows a closing quote up to the next comma or line end.
			while (_pos < _text.Length && _text[_pos] != ',' && !IsLineEnd(_text[_pos]))
			{
				sb.Append(_text[_pos]);
				++_pos;
			}
			return sb.ToString();
		}

		static bool IsLineEnd(char c)
		{
			return c == '\r' || c == '\n';
		}

		void SkipLineEnd()
		{
			if (_pos < _text.Length && _text[_pos] == '\r')
				++_pos;
			if (_pos < _text.Length && _text[_pos] == '\n')
				++_pos;
		}
	}
}

// STAND-IN, not the real data service: part of stubs/SvcWcfBddScene4, the small in-memory replacement of the
// SvcWcfBddScene4 data service. This file reads the URI expressions the WCF Data Services client sends:
// $filter expressions (eq ne lt le gt ge, and or not, parentheses, cast(), literals) and the literals of the
// service operations' parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace SvcWcfBddScene4
{
    /// <summary>
    /// An expression of the URI, evaluated against one row (or none for a literal).
    /// </summary>
    public delegate object Expression(object row);

    public class ExpressionParser
    {
        private readonly string _text;
        private int _pos;

        private ExpressionParser(string text)
        {
            _text = text;
        }

        /// <summary>
        /// Parses a whole $filter or literal; throws FormatException on what it cannot read.
        /// </summary>
        public static Expression Parse(string text)
        {
            ExpressionParser parser = new ExpressionParser(text);
            Expression expression = parser.ParseOr();
            parser.SkipSpaces();
            if (parser._pos != text.Length)
                throw new FormatException("Unexpected text at " + parser._pos + " in '" + text + "'.");
            return expression;
        }

        /// <summary>
        /// The value of a literal such as 'text', 12L, 1.5M, true, null or datetime'...'.
        /// </summary>
        public static object Literal(string text)
        {
            return Parse(text)(null);
        }

        private Expression ParseOr()
        {
            Expression left = ParseAnd();
            while (TryKeyword("or"))
            {
                Expression l = left, r = ParseAnd();
                left = row => IsTrue(l(row)) || IsTrue(r(row));
            }
            return left;
        }

        private Expression ParseAnd()
        {
            Expression left = ParseComparison();
            while (TryKeyword("and"))
            {
                Expression l = left, r = ParseComparison();
                left = row => IsTrue(l(row)) && IsTrue(r(row));
            }
            return left;
        }

        private Expression ParseComparison()
        {
            Expression left = ParseUnary();
            foreach (string op in new[] { "eq", "ne", "lt", "le", "gt", "ge" })
            {
                if (TryKeyword(op))
                {
                    Expression l = left, r = ParseUnary();
                    return row => Compare(op, l(row), r(row));
                }
            }
            return left;
        }

        private Expression ParseUnary()
        {
            if (TryKeyword("not"))
            {
                Expression operand = ParseUnary();
                return row => !IsTrue(operand(row));
            }
            return ParsePrimary();
        }

        private Expression ParsePrimary()
        {
            SkipSpaces();
            if (_pos >= _text.Length)
                throw new FormatException("Unexpected end of '" + _text + "'.");
            char c = _text[_pos];
            if (c == '(')
            {
                _pos++;
                Expression inner = ParseOr();
                Expect(')');
                return inner;
            }
            if (c == '\'')
            {
                string s = ReadQuoted();
                return row => s;
            }
            if (char.IsDigit(c) || c == '-')
            {
                object number = ReadNumber();
                return row => number;
            }
            // Any other name is taken as a property of the row. OData functions such as
            // substringof or startswith, the operators add, sub, mul, div and mod, and literals
            // such as guid'...' leave unread text, so Parse throws FormatException, whereas a WCF
            // Data Services service accepts them.
            string name = ReadName();
            switch (name)
            {
                case "true": return row => true;
                case "false": return row => false;
                case "null": return row => null;
                case "datetime":
                    DateTime date = XmlConvert.ToDateTime(ReadQuoted(), XmlDateTimeSerializationMode.RoundtripKind);
                    return row => date;
                case "cast":
                    Expect('(');
                    Expression value = ParseOr();
                    Expect(',');
                    SkipSpaces();
                    Type type = EdmType(ReadQuoted());
                    Expect(')');
                    return row => { object v = value(row); return v == null ? null : Convert.ChangeType(v, type, CultureInfo.InvariantCulture); };
            }
            return row =>
            {
                System.Reflection.PropertyInfo property = row == null ? null : row.GetType().GetProperty(name);
                if (property == null)
                    throw new FormatException("Unknown property '" + name + "'.");
                return property.GetValue(row, null);
            };
        }

        /// <summary>
        /// Only these six names are known, so a cast to another primitive type, such as Edm.Double
        /// or Edm.Int16, throws here, though OData defines it.
        /// </summary>
        private static Type EdmType(string edmName)
        {
            switch (edmName)
            {
                case "Edm.SByte": return typeof(sbyte);
                case "Edm.Int32": return typeof(int);
                case "Edm.Int64": return typeof(long);
                case "Edm.Decimal": return typeof(decimal);
                case "Edm.Boolean": return typeof(bool);
                case "Edm.String": return typeof(string);
            }
            throw new FormatException("Unknown type '" + edmName + "'.");
        }

        /// <summary>
        /// In this stub a D or F suffix gives a decimal, unlike OData, where 1.5D is an Edm.Double
        /// and 1.5F an Edm.Single. An exponent, as in 1E+10D, is not read, and the text it leaves
        /// makes Parse throw.
        /// </summary>
        private object ReadNumber()
        {
            int start = _pos++;
            while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                _pos++;
            string digits = _text.Substring(start, _pos - start);
            char suffix = _pos < _text.Length ? char.ToUpperInvariant(_text[_pos]) : ' ';
            if (suffix == 'L' || suffix == 'M' || suffix == 'D' || suffix == 'F')
                _pos++;
            if (suffix == 'L')
                return long.Parse(digits, CultureInfo.InvariantCulture);
            if (suffix == 'M' || suffix == 'D' || suffix == 'F' || digits.Contains("."))
                return decimal.Parse(digits, CultureInfo.InvariantCulture);
            long value = long.Parse(digits, CultureInfo.InvariantCulture);
            return value >= int.MinValue && value <= int.MaxValue ? (object)(int)value : value;
        }

        private string ReadQuoted()
        {
            Expect('\'');
            string s = "";
            while (true)
            {
                int end = _text.IndexOf('\'', _pos);
                if (end < 0)
                    throw new FormatException("Unterminated string in '" + _text + "'.");
                s += _text.Substring(_pos, end - _pos);
                _pos = end + 1;
                if (_pos < _text.Length && _text[_pos] == '\'')
                {
                    s += "'";
                    _pos++;
                }
                else
                    return s;
            }
        }

        private string ReadName()
        {
            int start = _pos;
            while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
                _pos++;
            if (_pos == start)
                throw new FormatException("Unexpected '" + _text[_pos] + "' in '" + _text + "'.");
            return _text.Substring(start, _pos - start);
        }

        private bool TryKeyword(string keyword)
        {
            SkipSpaces();
            int end = _pos + keyword.Length;
            if (end <= _text.Length && string.CompareOrdinal(_text, _pos, keyword, 0, keyword.Length) == 0
                && (end == _text.Length || !char.IsLetterOrDigit(_text[end])))
            {
                _pos = end;
                return true;
            }
            return false;
        }

        private void Expect(char c)
        {
            SkipSpaces();
            if (_pos >= _text.Length || _text[_pos] != c)
                throw new FormatException("Expected '" + c + "' at " + _pos + " in '" + _text + "'.");
            _pos++;
        }

        private void SkipSpaces()
        {
            while (_pos < _text.Length && _text[_pos] == ' ')
                _pos++;
        }

        private static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        private static bool Compare(string op, object left, object right)
        {
            if (left == null || right == null)
            {
                bool same = left == null && right == null;
                return op == "eq" ? same : op == "ne" ? !same : false;
            }
            int c = CompareValues(left, right);
            switch (op)
            {
                case "eq": return c == 0;
                case "ne": return c != 0;
                case "lt": return c < 0;
                case "le": return c <= 0;
                case "gt": return c > 0;
                default: return c >= 0;
            }
        }

        /// <summary>
        /// Orders two values of a row: numbers as numbers, nulls first; used by $filter and $orderby.
        /// </summary>
        public static int CompareValues(object left, object right)
        {
            if (left == null || right == null)
                return left == null ? (right == null ? 0 : -1) : 1;
            if (left is string || right is string)
                return string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            if (left is DateTime || left is bool)
                return Comparer<object>.Default.Compare(left, Convert.ChangeType(right, left.GetType(), CultureInfo.InvariantCulture));
            return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
        }
    }
}

// Stand-in for the SimpleJSON plug-in (namespace SimpleJSON): JSON.Parse and the recursive-descent
// parser behind it (objects, arrays, strings with escapes, numbers, true/false/null).
using System;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONParser.Parse(aJSON);
        }
    }

    internal class JSONParser
    {
        private readonly string _text;
        private int _pos;

        private JSONParser(string text)
        {
            _text = text;
        }

        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null)
            {
                return null;
            }
            var parser = new JSONParser(aJSON);
            parser.SkipWhite();
            if (parser._pos >= aJSON.Length)
            {
                return null;
            }
            var node = parser.ParseValue();
            parser.SkipWhite();
            if (parser._pos < aJSON.Length)
            {
                // SimpleJSON's own parser is a lenient single-pass scanner that throws only for
                // unbalanced quotes or too many closing brackets, while this stub throws a
                // FormatException with the position for any malformed input, including text left
                // over after the value.
                throw parser.Error("unexpected text after the value");
            }
            return node;
        }

        private Exception Error(string what)
        {
            return new FormatException("JSON Parse: " + what + " at " + _pos);
        }

        private void SkipWhite()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
            {
                _pos++;
            }
        }

        private char Peek()
        {
            if (_pos >= _text.Length)
            {
                throw Error("unexpected end");
            }
            return _text[_pos];
        }

        private void Expect(char c)
        {
            SkipWhite();
            if (Peek() != c)
            {
                throw Error("expected '" + c + "'");
            }
            _pos++;
        }

        private JSONNode ParseValue()
        {
            SkipWhite();
            char c = Peek();
            switch (c)
            {
                case '{':
                    return ParseObject();
                case '[':
                    return ParseArray();
                case '"':
                case '\'':
                    return new JSONString(ParseString());
                default:
                    return ParseLiteral();
            }
        }

        private JSONNode ParseObject()
        {
            var obj = new JSONObject();
            _pos++;
            SkipWhite();
            if (Peek() == '}')
            {
                _pos++;
                return obj;
            }
            while (true)
            {
                SkipWhite();
                string key = ParseString();
                Expect(':');
                obj.Add(key, ParseValue());
                SkipWhite();
                char c = Peek();
                _pos++;
                if (c == '}')
                {
                    return obj;
                }
                if (c != ',')
                {
                    throw Error("expected ',' or '}'");
                }
            }
        }

        private JSONNode ParseArray()
        {
            var array = new JSONArray();
            _pos++;
            SkipWhite();
            if (Peek() == ']')
            {
                _pos++;
                return array;
            }
            while (true)
            {
                array.Add(ParseValue());
                SkipWhite();
                char c = Peek();
                _pos++;
                if (c == ']')
                {
                    return array;
                }
                if (c != ',')
                {
                    throw Error("expected ',' or ']'");
                }
            }
        }

        private string ParseString()
        {
            char quote = Peek();
            if (quote != '"' && quote != '\'')
            {
                throw Error("expected a string");
            }
            _pos++;
            var sb = new StringBuilder();
            while (true)
            {
                char c = Peek();
                _pos++;
                if (c == quote)
                {
                    return sb.ToString();
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                char e = Peek();
                _pos++;
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (_pos + 4 > _text.Length)
                        {
                            throw Error("short \\u escape");
                        }
                        sb.Append((char)int.Parse(_text.Substring(_pos, 4), NumberStyles.AllowHexSpecifier));
                        _pos += 4;
                        break;
                    default: sb.Append(e); break;
                }
            }
        }

        private JSONNode ParseLiteral()
        {
            int start = _pos;
            while (_pos < _text.Length && ",]}: \t\r\n".IndexOf(_text[_pos]) < 0)
            {
                _pos++;
            }
            string token = _text.Substring(start, _pos - start);
            if (token.Length == 0)
            {
                throw Error("expected a value");
            }
            switch (token)
            {
                case "true": return new JSONBool(true);
                case "false": return new JSONBool(false);
                case "null": return JSONNull.Create();
            }
            double number;
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return new JSONNumber(number);
            }
            // SimpleJSON keeps an unquoted token as text rather than failing.
            return new JSONString(token);
        }
    }
}

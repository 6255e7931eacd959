/*
 * Parses JSON text into nested JsonObject, JsonArray, string, bool, long, double and null values,
 * and writes such values back as compact JSON. Parsing is recursive descent over one string, with
 * a shared position passed by ref. ParseObject, ParseArray and ParseString start just past their
 * opening character and leave the position just past their closing one. Every syntax error becomes
 * a FormatException naming the zero-based character position. Serialize dispatches on the runtime
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SimpleJson
{
    public static class SimpleJson
    {
        /// <summary>
        /// \G pins the match to the index given to Match, so a number is read only where the value
        /// starts. A leading zero stops the match: in {"a":01} only 0 is taken, and the 1 then
        /// fails the Expect for '}'.
        /// </summary>
        private static readonly Regex Number = new Regex(@"\G-?(0|[1-9][0-9]*)(\.[0-9]+)?([eE][+-]?[0-9]+)?");

        /// <summary>
        /// Peek skips trailing whitespace, so only other leftovers fail. "{} x" parses up to index
        /// 2, Peek moves to 3, and the 'x' there is reported.
        /// </summary>
        public static object DeserializeObject(string json)
        {
            int index = 0;
            object value = ParseValue(json, ref index);
            Peek(json, ref index);
            if (index < json.Length)
                throw Error(index, "text after the value");
            return value;
        }

        public static string SerializeObject(object json)
        {
            StringBuilder builder = new StringBuilder();
            Serialize(json, builder);
            return builder.ToString();
        }

        private static object ParseValue(string json, ref int index)
        {
            if (Skip(json, ref index, '{'))
                return ParseObject(json, ref index);
            if (Skip(json, ref index, '['))
                return ParseArray(json, ref index);
            if (Skip(json, ref index, '"'))
                return ParseString(json, ref index);
            // The failed Skip calls above have already moved index past whitespace, so SkipWord
            // and the number match need no skipping of their own.
            if (SkipWord(json, ref index, "true"))
                return true;
            if (SkipWord(json, ref index, "false"))
                return false;
            if (SkipWord(json, ref index, "null"))
                return null;
            Match number = Number.Match(json, index);
            if (!number.Success)
                throw Error(index, "a value is expected");
            index += number.Length;
            long whole;
            // Only a plain integer becomes a long: "-3" gives -3L, while "1.0" and "-2.5e1" give
            // 1.0 and -25.0. An integer outside the long range fails TryParse and falls back to
            // double.
            if (!number.Groups[2].Success && !number.Groups[3].Success && long.TryParse(number.Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
                return whole;
            return double.Parse(number.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static JsonObject ParseObject(string json, ref int index)
        {
            JsonObject obj = new JsonObject();
            // Once the object is not empty, every member needs a string key, so a trailing comma
            // as in {"a":1,} fails at Expect('"').
            if (Skip(json, ref index, '}'))
                return obj;
            do
            {
                Expect(json, ref index, '"');
                string key = ParseString(json, ref index);
                Expect(json, ref index, ':');
                obj[key] = ParseValue(json, ref index);
            }
            while (Skip(json, ref index, ','));
            Expect(json, ref index, '}');
            return obj;
        }

        private static JsonArray ParseArray(string json, ref int index)
        {
            JsonArray array = new JsonArray();
            if (Skip(json, ref index, ']'))
                return array;
            do
            {
                array.Add(ParseValue(json, ref index));
            }
            while (Skip(json, ref index, ','));
            Expect(json, ref index, ']');
            return array;
        }

        private static string ParseString(string json, ref int index)
        {
            StringBuilder builder = new StringBuilder();
            while (index < json.Length)
            {
                char c = json[index++];
                if (c == '"')
                    return builder.ToString();
                // index - 1 points back at the raw control character just consumed.
                if (c < ' ')
                    throw Error(index - 1, "a control character in a string");
                if (c != '\\')
                {
                    builder.Append(c);
                    continue;
                }
                // The position in this table selects the result. Positions 0 to 7 index the
                // decoded characters on the next line, so 'n' at 5 yields a newline, and 8 is 'u'.
                // A missing or unknown letter gives -1 and ends in the error below.
                int escape = index < json.Length ? "\"\\/bfnrtu".IndexOf(json[index++]) : -1;
                ushort code;
                if (escape >= 0 && escape < 8)
                    builder.Append("\"\\/\b\f\n\r\t"[escape]);
                else if (escape == 8 && index + 4 <= json.Length && ushort.TryParse(json.Substring(index, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                {
                    // Four hex digits make one UTF-16 unit, e.g. 00e9 gives 0xE9.
                    builder.Append((char)code);
                    index += 4;
                }
                else
                    throw Error(index - 1, "an unknown escape");
            }
            throw Error(index, "a string that is not closed");
        }

        private static char Peek(string json, ref int index)
        {
            // Only the four JSON whitespace characters are skipped. At the end '\0' is returned,
            // which no caller asks for, so Skip returns false there.
            while (index < json.Length && " \t\n\r".IndexOf(json[index]) >= 0)
                index++;
            return index < json.Length ? json[index] : '\0';
        }

        private static bool Skip(string json, ref int index, char c)
        {
            if (Peek(json, ref index) != c)
                return false;
            index++;
            return true;
        }

        private static bool SkipWord(string json, ref int index, string word)
        {
            if (string.CompareOrdinal(json, index, word, 0, word.Length) != 0)
                return false;
            index += word.Length;
            return true;
        }

        private static void Expect(string json, ref int index, char c)
        {
            if (!Skip(json, ref index, c))
                throw Error(index, "'" + c + "' is expected");
        }

        private static FormatException Error(int index, string message)
        {
            return new FormatException("Invalid JSON at character " + index + ": " + message);
        }

        private static void Serialize(object value, StringBuilder builder)
        {
            IDictionary<string, object> obj = value as IDictionary<string, object>;
            // Strings and dictionaries are also enumerable, so they are tested before the
            // IEnumerable branch. Other types, such as long, fall to the last branch and go
            // through Convert.ToString with invariant culture.
            if (value == null)
                builder.Append("null");
            else if (value is bool)
                builder.Append((bool)value ? "true" : "false");
            else if (value is string)
                SerializeString((string)value, builder);
            else if (obj != null)
            {
                builder.Append('{');
                foreach (KeyValuePair<string, object> pair in obj)
                {
                    SerializeString(pair.Key, builder);
                    builder.Append(':');
                    Serialize(pair.Value, builder);
                    // Each member is followed by a comma and Close drops the last one. For an
                    // empty object the last character is still '{', so "{}" comes out.
                    builder.Append(',');
                }
                Close(builder, '}');
            }
            else if (value is IEnumerable)
            {
                builder.Append('[');
                foreach (object item in (IEnumerable)value)
                {
                    Serialize(item, builder);
                    builder.Append(',');
                }
                Close(builder, ']');
            }
            else if (value is double)
            {
                // "R" gives a round-trippable string. ".0" is added when it has neither a point
                // nor an exponent, so 1.0 is written "1.0" and parses back as a double, not a
                // long.
                string text = ((double)value).ToString("R", CultureInfo.InvariantCulture);
                builder.Append(text).Append(text.IndexOfAny(new[] { '.', 'E' }) < 0 ? ".0" : "");
            }
            else
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static void Close(StringBuilder builder, char bracket)
        {
            if (builder[builder.Length - 1] == ',')
                builder.Length--;
            builder.Append(bracket);
        }

        private static void SerializeString(string text, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in text)
            {
                int escape = "\"\\\b\f\n\r\t".IndexOf(c);
                if (escape >= 0)
                    builder.Append('\\').Append("\"\\bfnrt"[escape]);
                else if (c < ' ')
                    builder.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    builder.Append(c);
            }
            builder.Append('"');
        }
    }
}

/*
 * Checks JsonObject end to end with xUnit: parsing from strings, files and Resources; rejecting
 * malformed text; round-tripping through ToString; converting members with pop; telling kinds
 * apart; dictionary members; and encode/decode. Two tests write file.json and
 * Resources/data/units.json into the working directory before reading them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SimpleJson.Tests
{
    public class JsonObjectTests
    {
        [Fact]
        public void CreateFromStringReadsEveryKindOfValue()
        {
            JsonObject obj = JsonObject.CreateFromString(" {\"o\": {\"n\": null}, \"a\": [1, -2.5e1], \"s\": \"q\\\"\\\\\\/\\b\\f\\n\\r\\t\\u00e9\", \"t\": true, \"f\": false} ");

            Assert.Null(((JsonObject)obj["o"])["n"]);
            Assert.Equal(new object[] { 1L, -25.0 }, (JsonArray)obj["a"]);
            Assert.Equal("q\"\\/\b\f\n\r\t\u00e9", obj["s"]);
            Assert.Equal(true, obj["t"]);
            Assert.Equal(false, obj["f"]);
        }

        /// <summary>
        /// Each case fails at a different point: no value at all, a trailing comma, a leading zero,
        /// an unknown escape, an unclosed string, and text after the value.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("{\"a\":1,}")]
        [InlineData("{\"a\":01}")]
        [InlineData("{\"a\":\"\\x\"}")]
        [InlineData("{\"a\":\"b}")]
        [InlineData("{} x")]
        public void MalformedTextThrows(string text)
        {
            Assert.Throws<FormatException>(() => JsonObject.CreateFromString(text));
        }

        [Fact]
        public void CreateFromFileReadsTheFile()
        {
            File.WriteAllText("file.json", "{\"a\":[1]}");

            Assert.Equal(new object[] { 1L }, (JsonArray)JsonObject.CreateFromFile("file.json")["a"]);
        }

        [Fact]
        public void CreateFromResFileReadsTheResource()
        {
            // Resources.Load joins "Resources" with the folder "data" and matches "units.*", so
            // the resource name carries no extension.
            Directory.CreateDirectory("Resources/data");
            File.WriteAllText("Resources/data/units.json", "{\"hp\":[3]}");

            Assert.Equal(new object[] { 3L }, (JsonArray)JsonObject.CreateFromResFile("data/units")["hp"]);
        }

        [Fact]
        public void ToStringWritesTextThatParsesBack()
        {
            string text = "{\"s\":\"a\\\"\\\\\\n\\u0001/\",\"n\":null,\"b\":true,\"l\":-3,\"d\":0.1,\"e\":1.0,\"a\":[{},[]]}";

            Assert.Equal(text, JsonObject.CreateFromString(text).ToString());
        }

        [Fact]
        public void PopReadsIntLists()
        {
            // An array of arrays becomes nested lists. The object member "c" leaves the list null.
            JsonObject obj = JsonObject.CreateFromString("{\"a\":[1,2],\"b\":[[3],[]],\"c\":{}}");

            obj.pop("a", out List<int> a);
            obj.pop("b", out List<List<int>> b);
            obj.pop("c", out List<int> c);

            Assert.Equal(new[] { 1, 2 }, a);
            Assert.Equal(new[] { 3 }, b[0]);
            Assert.Empty(b[1]);
            Assert.Null(c);
        }

        [Fact]
        public void PopReadsNumberMaps()
        {
            // One map is read with string keys, with int keys converted from "1", and with long
            // values. An array read as a dictionary gives an empty dictionary, not null.
            JsonObject obj = JsonObject.CreateFromString("{\"m\":{\"1\":2},\"a\":[]}");

            obj.pop("m", out Dictionary<string, int> byName);
            obj.pop("m", out Dictionary<int, int> byNumber);
            obj.pop("m", out Dictionary<int, long> longs);
            obj.pop("a", out Dictionary<string, int> none);

            Assert.Equal(2, byName["1"]);
            Assert.Equal(2, byNumber[1]);
            Assert.Equal(2L, longs[1]);
            Assert.Empty(none);
        }

        [Fact]
        public void PopReadsMapsOfLists()
        {
            JsonObject obj = JsonObject.CreateFromString("{\"m\":{\"1\":[1,2],\"2\":[3]}}");

            obj.pop("m", out Dictionary<string, List<int>> byName);
            obj.pop("m", out Dictionary<int, List<int>> byNumber);
            obj.pop("m", out Dictionary<int, List<long>> longs);

            Assert.Equal(new[] { 1, 2 }, byName["1"]);
            Assert.Equal(new[] { 3 }, byNumber[2]);
            Assert.Equal(new[] { 1L, 2L }, longs[1]);
        }

        [Fact]
        public void IsJsonArrayAndIsJsonObjectTellTheKind()
        {
            JsonObject obj = JsonObject.CreateFromString("{\"a\":[],\"o\":{}}");

            // Assert.Same checks that the out value is the stored instance itself.
            Assert.True(JsonObject.IsJsonArray(obj["a"], out JsonArray array));
            Assert.Same(obj["a"], array);
            Assert.True(JsonObject.IsJsonObject(obj["o"], out JsonObject inner));
            Assert.Same(obj["o"], inner);
            Assert.False(JsonObject.IsJsonObject(obj["a"], out inner));
            Assert.False(JsonObject.IsJsonArray(obj["o"], out array));
        }

        [Fact]
        public void WorksAsADictionary()
        {
            // Replacing "a" keeps it first, so the int indexer sees a, b, c by position: obj[1] is
            // 2L, and obj[3] is out of range with three members.
            JsonObject obj = JsonObject.CreateFromString("{\"a\":1}");
            obj.Add("b", 2L);
            obj.Add(new KeyValuePair<string, object>("c", "x"));
            obj["a"] = 0L;

            Assert.Equal(2L, obj[1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => obj[3]);
            Assert.True(obj.TryGetValue("c", out object c));
            // Contains matches the value as well as the key, so ("c", "y") is not found.
            Assert.True(obj.Contains(new KeyValuePair<string, object>("b", 2L)));
            Assert.False(obj.Contains(new KeyValuePair<string, object>("c", "y")));
            Assert.Equal(new[] { "a", "b", "c" }, obj.Keys);
            Assert.Equal(new object[] { 0L, 2L, "x" }, obj.Values);
            KeyValuePair<string, object>[] pairs = new KeyValuePair<string, object>[4];
            // Copying starts at slot 1 and leaves pairs[0] default, which is why only the tail is
            // compared.
            obj.CopyTo(pairs, 1);
            Assert.Equal(pairs.Skip(1), obj);
            Assert.True(obj.Remove("b"));
            Assert.False(obj.ContainsKey("b"));
            Assert.Equal(2, obj.Count);
            obj.Clear();
            Assert.Empty(obj);
        }

        [Fact]
        public void DecodeTakesTheMembersOfAnEncodedObject()
        {
            JsonObject source = JsonObject.CreateFromString("{\"a\":1,\"b\":[2]}");
            JsonObject target = JsonObject.CreateFromString("{\"a\":0}");

            // The result must equal the source's text, so the old "a":0 in target does not survive
            // decode.
            target.decode(source.encode());

            Assert.Equal(source.ToString(), target.ToString());
        }
    }
}

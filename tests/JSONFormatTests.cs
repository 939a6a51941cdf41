/*
 * Pins down the full text JSONFormat builds for each shape of input: named arrays of objects or
 * strings, single objects from a dictionary or a merged dictionary list, lists of named and
 * unnamed objects, and mixes of these. The expected strings also fix the rules on priority, commas
 * around empty parts, escaping, bare booleans and null values. The Books and Tags helpers return
 * new instances on each call, so a test that mutates one cannot leak into another.
 */
using System.Collections.Generic;
using JSONUtil;
using Xunit;

namespace JSONUtil.Tests
{
    /// <summary>
    /// Each test builds a document through JSONFormat as a caller does and checks the whole output.
    /// </summary>
    public class JSONFormatTests
    {
        /// <summary>
        /// A dictionary from alternating keys and values.
        /// </summary>
        private static Dictionary<string, string> Dic(params string[] keysAndValues)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Items are read two at a time. An odd count makes the last read index one past the
            // end, which throws, and a repeated key throws from Dictionary.Add.
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                dic.Add(keysAndValues[i], keysAndValues[i + 1]);
            }

            return dic;
        }

        private static JSONArray Books()
        {
            // The two objects differ in size, so the expected output checks commas both inside an
            // object and between objects.
            return new JSONArray("books", new List<Dictionary<string, string>> { Dic("t", "A", "n", "1"), Dic("t", "B") });
        }

        private static JSONArray Tags()
        {
            return new JSONArray("tags", new List<string> { "t1", "t2" });
        }

        [Fact]
        public void ListOfNamedArraysWritesObjectsAndStrings()
        {
            List<JSONArray> jsonArrList = new List<JSONArray> { Books(), Tags() };
            // This changes the second book after the array is built. The expected output still
            // includes the new pair, written as a bare true.
            jsonArrList[0].DicList[1].Add("ok", "true");

            Assert.Equal("{\"books\":[{\"t\": \"A\",\"n\": \"1\"},{\"t\": \"B\",\"ok\": true}],\"tags\":[\"t1\",\"t2\"]}",
                new JSONFormat(jsonArrList).JsonFormatString());
        }

        [Fact]
        public void SingleArrayOfObjects()
        {
            Assert.Equal("{\"books\":[{\"t\": \"A\",\"n\": \"1\"},{\"t\": \"B\"}]}", new JSONFormat(Books()).JsonFormatString());
        }

        [Fact]
        public void SingleObjectFromDicOrFlattenedDicList()
        {
            Assert.Equal("{\"a\": \"1\",\"b\": \"2\"}", new JSONFormat(new JSONObj(Dic("a", "1", "b", "2"))).JsonFormatString());

            // The entries of every dictionary in the list merge into one object in list order,
            // giving a, then b and c.
            JSONObj flattened = new JSONObj(new List<Dictionary<string, string>> { Dic("a", "1"), Dic("b", "2", "c", "3") });
            Assert.Equal("{\"a\": \"1\",\"b\": \"2\",\"c\": \"3\"}", new JSONFormat(flattened).JsonFormatString());
        }

        [Fact]
        public void ListOfObjectsNestsNamedAndFlattensUnnamed()
        {
            JSONObj owner = new JSONObj(Dic("name", "Ann"));
            owner.JsonObjName = "owner";
            // Only the named object nests under its name; the two unnamed ones add their keys
            // directly to the top-level object.
            List<JSONObj> jsonObjList = new List<JSONObj> { owner, new JSONObj(Dic("v", "1")), new JSONObj(Dic("w", "2")) };

            JSONFormat jsonFormat = new JSONFormat(jsonObjList);

            Assert.Equal("{\"owner\":{\"name\": \"Ann\"},\"v\": \"1\",\"w\": \"2\"}", jsonFormat.JsonFormatString());
            // A second call on the same instance returns the same document, not the first one twice.
            Assert.Equal("{\"owner\":{\"name\": \"Ann\"},\"v\": \"1\",\"w\": \"2\"}", jsonFormat.JsonFormatString());
        }

        [Fact]
        public void MixedDocumentOfArraysAndObject()
        {
            // The output order is the list of arrays first, then the single array, then the single
            // object's keys.
            JSONFormat jsonFormat = new JSONFormat(new List<JSONArray> { Tags() }, Books(), new JSONObj(Dic("a", "1")));

            Assert.Equal("{\"tags\":[\"t1\",\"t2\"],\"books\":[{\"t\": \"A\",\"n\": \"1\"},{\"t\": \"B\"}],\"a\": \"1\"}",
                jsonFormat.JsonFormatString());
        }

        [Fact]
        public void KeysNamesAndValuesAreEscaped()
        {
            JSONArray jsonArr = new JSONArray("n\"ame", new List<Dictionary<string, string>> { Dic("k\\ey\n", "<v>&\u0001\u2028") });

            Assert.Equal(@"{""n\""ame"":[{""k\\ey\n"": ""\u003cv\u003e\u0026\u0001\u2028""}]}", new JSONFormat(jsonArr).JsonFormatString());
        }

        [Fact]
        public void OnlyExactTrueAndFalseAreBare()
        {
            // The match is case-sensitive, so "True" and "1" stay quoted strings.
            JSONObj jsonObj = new JSONObj(Dic("a", "true", "b", "false", "c", "True", "d", "1"));

            Assert.Equal("{\"a\": true,\"b\": false,\"c\": \"True\",\"d\": \"1\"}", new JSONFormat(jsonObj).JsonFormatString());
        }

        [Fact]
        public void NonEmptyDicListWinsOverDic()
        {
            JSONObj jsonObj = new JSONObj(new List<Dictionary<string, string>> { Dic("a", "1") });
            // Dic is set after the list constructor, but the list is not empty, so the expected
            // output ignores Dic.
            jsonObj.Dic = Dic("b", "2");

            Assert.Equal("{\"a\": \"1\"}", new JSONFormat(jsonObj).JsonFormatString());
        }

        [Fact]
        public void ObjectListWinsAndEmptyObjectListFallsBackToSingleObject()
        {
            JSONFormat listWins = new JSONFormat(new JSONObj(Dic("s", "1")));
            // A non-empty JsonObjList set after construction replaces the constructor's single
            // object.
            listWins.JsonObjList = new List<JSONObj> { new JSONObj(Dic("o", "2")) };
            Assert.Equal("{\"o\": \"2\"}", listWins.JsonFormatString());

            JSONFormat fallsBack = new JSONFormat(new JSONObj(Dic("s", "1")));
            // An empty list does not count, so the single object is written instead.
            fallsBack.JsonObjList = new List<JSONObj>();
            Assert.Equal("{\"s\": \"1\"}", fallsBack.JsonFormatString());
        }

        [Fact]
        public void SingleStringArrayWritesItsValues()
        {
            Assert.Equal("{\"tags\":[\"t1\",\"t2\"]}", new JSONFormat(Tags()).JsonFormatString());
        }

        [Fact]
        public void EmptyPartsLeaveNoComma()
        {
            JSONArray arr = new JSONArray("arr", new List<Dictionary<string, string>> { Dic("a", "1") });
            Dictionary<string, string> e = new Dictionary<string, string>();

            // Each case puts an empty part before, between or after a filled one, and none of the
            // expected strings has a leading, doubled or trailing comma.
            Assert.Equal("{\"arr\":[{\"a\": \"1\"}]}", new JSONFormat(new List<JSONArray>(), arr).JsonFormatString());
            Assert.Equal("{\"a\": \"1\"}", new JSONFormat(new List<JSONArray>(), new JSONObj(Dic("a", "1"))).JsonFormatString());
            Assert.Equal("{\"a\": \"1\",\"b\": \"2\"}",
                new JSONFormat(new JSONObj(new List<Dictionary<string, string>> { Dic("a", "1"), e, Dic("b", "2") })).JsonFormatString());
            Assert.Equal("{\"a\": \"1\"}", new JSONFormat(new JSONObj(new List<Dictionary<string, string>> { Dic("a", "1"), e })).JsonFormatString());
            Assert.Equal("{\"a\": \"1\"}", new JSONFormat(new JSONObj(new List<Dictionary<string, string>> { e, Dic("a", "1") })).JsonFormatString());
            Assert.Equal("{\"a\": \"1\",\"b\": \"2\"}",
                new JSONFormat(new List<JSONObj> { new JSONObj(Dic("a", "1")), new JSONObj(), new JSONObj(Dic("b", "2")) }).JsonFormatString());
            // An object built with no dictionary writes nothing, so no comma follows the array.
            Assert.Equal("{\"arr\":[{\"a\": \"1\"}]}", new JSONFormat(arr, new JSONObj()).JsonFormatString());
        }

        [Fact]
        public void EmptyObjectListWithNoSingleObjectWritesNoMember()
        {
            JSONArray arr = new JSONArray("arr", new List<Dictionary<string, string>> { Dic("a", "1") });

            // With nothing to write, the result is only the two braces.
            Assert.Equal("{}", new JSONFormat(new List<JSONObj>()).JsonFormatString());
            Assert.Equal("{\"arr\":[{\"a\": \"1\"}]}", new JSONFormat(arr, new List<JSONObj>()).JsonFormatString());
        }

        [Fact]
        public void NullValueIsWrittenAsEmptyString()
        {
            // Null passes through Dic unchanged, and the expected output is an empty quoted
            // string, not a JSON null.
            Assert.Equal("{\"a\": \"\"}", new JSONFormat(new JSONObj(Dic("a", null))).JsonFormatString());
        }
    }
}

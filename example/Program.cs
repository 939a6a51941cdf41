/*
 * Builds a small document from two named arrays, one holding objects and one holding plain
 * strings, plus one named and one unnamed object, then prints the text that JSONFormat returns.
 */
using System;
using System.Collections.Generic;
using JSONUtil;

namespace Example
{
    /// <summary>
    /// Plays the library's caller: two named arrays and two objects in one document.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            Dictionary<string, string> book = new Dictionary<string, string>();
            // The quotes inside the title test escaping, and the tests expect them written as \"
            // in the output.
            book.Add("title", "The \"JSON\" Book");
            // As the tests show, only the exact text "true" or "false" comes out as a bare JSON
            // boolean; every other value stays quoted.
            book.Add("inStock", "true");

            List<JSONArray> jsonArrList = new List<JSONArray>();
            jsonArrList.Add(new JSONArray("books", new List<Dictionary<string, string>> { book }));
            jsonArrList.Add(new JSONArray("tags", new List<string> { "json", "c#" }));

            Dictionary<string, string> owner = new Dictionary<string, string>();
            owner.Add("name", "Ann");
            JSONObj namedObj = new JSONObj(owner);
            // Setting a name nests this object under the "owner" key, while the unnamed meta
            // object below has its keys flattened into the top level.
            namedObj.JsonObjName = "owner";

            Dictionary<string, string> meta = new Dictionary<string, string>();
            meta.Add("version", "1");

            List<JSONObj> jsonObjList = new List<JSONObj> { namedObj, new JSONObj(meta) };

            JSONFormat jsonFormat = new JSONFormat(jsonArrList, jsonObjList);
            Console.WriteLine(jsonFormat.JsonFormatString());
        }
    }
}

/*
 * Holds one named JSON array for JSONFormat, which writes it as a member named JsonArrName. Its
 * elements are each DicList dictionary as an object, followed by each StrList entry as a quoted
 * string.
 */
using System.Collections.Generic;

namespace JSONUtil
{
    /// <summary>
    /// JSON数组
    /// </summary>
    public class JSONArray
    {
        private string _jsonArrName;

        private List<Dictionary<string, string>> _dicList;

        private List<string> _strList;

        public List<string> StrList
        {
            get { return _strList; }
            set { _strList = value; }
        }

        public List<Dictionary<string, string>> DicList
        {
            get { return _dicList; }
            set { _dicList = value; }
        }

        public string JsonArrName
        {
            get { return _jsonArrName; }
            set { _jsonArrName = value; }
        }

        public JSONArray()
        {
            _jsonArrName = "";
            _dicList = new List<Dictionary<string, string>>();
            _strList = new List<string>();
        }

        /// <summary>
        /// The list is kept by reference, so later changes to it appear in the output. DicList
        /// starts empty.
        /// </summary>
        public JSONArray(string jsonArrName, List<string> strList)
        {
            _jsonArrName = jsonArrName;
            _strList = strList;
            _dicList = new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// The list is kept by reference. StrList starts empty, so only objects are written.
        /// </summary>
        public JSONArray(string jsonArrName, List<Dictionary<string, string>> dicList)
        {
            _jsonArrName = jsonArrName;
            _dicList = dicList;
            _strList = new List<string>();
        }
    }
}

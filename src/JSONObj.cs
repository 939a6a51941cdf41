/*
 * Holds the members of one JSON object for JSONFormat, either in Dic or in DicList. JSONFormat
 * flattens all DicList dictionaries into one object, and a non-empty DicList makes it ignore Dic.
 */
using System.Collections.Generic;

namespace JSONUtil
{
    /// <summary>
    /// JSON对象
    /// </summary>
    public class JSONObj
    {
        private List<Dictionary<string, string>> _dicList;

        private Dictionary<string, string> _dic;

        /// <summary>
        /// In a JSONFormat object list, a non-null name wraps the members in a nested object of
        /// that name. A null name writes them straight into the outer object.
        /// </summary>
        private string _jsonObjName;

        public string JsonObjName
        {
            get { return _jsonObjName; }
            set { _jsonObjName = value; }
        }

        public Dictionary<string, string> Dic
        {
            get { return _dic; }
            set { _dic = value; }
        }

        public List<Dictionary<string, string>> DicList
        {
            get { return _dicList; }
            set { _dicList = value; }
        }

        public JSONObj()
        {
            _dic = new Dictionary<string, string>();
            _dicList = new List<Dictionary<string, string>>();
        }

        public JSONObj(Dictionary<string, string> dic)
        {
            _dic = dic;
            _dicList = new List<Dictionary<string, string>>();
        }

        public JSONObj(List<Dictionary<string, string>> dicList)
        {
            _dic = new Dictionary<string, string>();
            _dicList = dicList;
        }
    }
}

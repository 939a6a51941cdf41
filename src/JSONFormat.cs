using System.Collections.Generic;
using System.Text;

namespace JSONUtil
{
    /// <summary>
    /// JSON格式化
    /// </summary>
    public class JSONFormat
    {
        /// <summary>
        /// Set by the single-array constructors. When set, its DicList must be non-null, because
        /// JsonArrFormat enumerates it without a check.
        /// </summary>
        private JSONArray _jsonArr;

        private List<JSONArray> _jsonArrList;

        private JSONObj _jsonObj;

        /// <summary>
        /// When non-null, this takes precedence over _jsonObj in JsonFormatString, and
        /// JsonObjListFormat overwrites _jsonObj with each item in turn.
        /// </summary>
        private List<JSONObj> _jsonObjList;

        /// <summary>
        /// JSON对象集合
        /// </summary>
        public List<JSONObj> JsonObjList
        {
            get { return _jsonObjList; }
            set { _jsonObjList = value; }
        }

        /// <summary>
        /// 返回JSON字符串
        /// </summary>
        public StringBuilder StrJsonRes
        {
            get { return strJsonRes; }
            set { strJsonRes = value; }
        }

        /// <summary>
        /// JSON字符串拼接
        /// </summary>
        private StringBuilder strJsonRes = new StringBuilder();

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArrList"></param>
        public JSONFormat(List<JSONArray> jsonArrList)
        {
            _jsonArrList = jsonArrList;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArr"></param>
        public JSONFormat(JSONArray jsonArr)
        {
            _jsonArr = jsonArr;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonObj"></param>
        public JSONFormat(JSONObj jsonObj)
        {
            _jsonObj = jsonObj;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonObjList"></param>
        public JSONFormat(List<JSONObj> jsonObjList)
        {
            _jsonObjList = jsonObjList;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArr"></param>
        /// <param name="jsonObjList"></param>
        public JSONFormat(JSONArray jsonArr, List<JSONObj> jsonObjList)
        {
            _jsonArr = jsonArr;
            _jsonObjList = jsonObjList;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArrList"></param>
        /// <param name="jsonObjList"></param>
        public JSONFormat(List<JSONArray> jsonArrList, List<JSONObj> jsonObjList)
        {
            _jsonArrList = jsonArrList;
            _jsonObjList = jsonObjList;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArr"></param>
        /// <param name="jsonObj"></param>
        public JSONFormat(JSONArray jsonArr, JSONObj jsonObj)
        {
            _jsonArr = jsonArr;
            _jsonObj = jsonObj;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArrList"></param>
        /// <param name="jsonObj"></param>
        public JSONFormat(List<JSONArray> jsonArrList, JSONObj jsonObj)
        {
            _jsonArrList = jsonArrList;
            _jsonObj = jsonObj;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArrList"></param>
        /// <param name="jsonArr"></param>
        public JSONFormat(List<JSONArray> jsonArrList, JSONArray jsonArr)
        {
            _jsonArrList = jsonArrList;
            _jsonArr = jsonArr;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="jsonArrList"></param>
        /// <param name="jsonArr"></param>
        /// <param name="jsonObj"></param>
        public JSONFormat(List<JSONArray> jsonArrList, JSONArray jsonArr, JSONObj jsonObj)
        {
            _jsonArrList = jsonArrList;
            _jsonArr = jsonArr;
            _jsonObj = jsonObj;
        }

        #endregion

        #region 公共函数

        /// <summary>
        /// 增加Json开始标记
        /// </summary>
        /// <returns></returns>
        protected string AddStartJsonObjSign()
        {
            return "{";
        }

        /// <summary>
        /// 增加Json结束标记
        /// </summary>
        /// <returns></returns>
        protected string AddEndJsonObjSign()
        {
            return "}";
        }

        /// <summary>
        /// 增加Json数组变量名称
        /// </summary>
        /// <param name="jsonArrName"></param>
        /// <returns></returns>
        protected string AddJsonArrayVariable(string jsonArrName)
        {
            return "\"" + EscapeJsonString(jsonArrName) + "\":" + "[";
        }

        /// <summary>
        /// 增加Json数组结束标记
        /// </summary>
        /// <returns></returns>
        protected string AddEndJsonArrVariable()
        {
            return "]";
        }

        /// <summary>
        /// 增加Json成员分隔符: a comma, unless the text written so far ends in an opening "{"
        /// </summary>
        /// <returns></returns>
        private string AddJsonMemberSeparator()
        {
            return strJsonRes[strJsonRes.Length - 1] == '{' ? "" : ",";
        }

        /// <summary>
        /// 转义JSON字符串内容
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeJsonString(string value)
        {
            if (value == null)
            {
                return value;
            }

            StringBuilder sb = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        // Lowercase hex, padded to 4 digits. Every char is below 0x10000, so four
                        // digits always suffice, and surrogate halves are copied as-is.
                        if (c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion

        #region JSON格式化，生成相应的JSON字符串

        /// <summary>
        /// JSON数组集合生成JSON字符串
        /// </summary>
        private void JsonArrListFormat()
        {//生成JSON数据集合格式化代码
            // The 1-based counters compared with Count put a comma after every element except the
            // last. For example, with 3 items, commas follow items 1 and 2 only.
            int arrLoopNum = 1;

            foreach (JSONArray itemArr in _jsonArrList)
            {//循环生成Json数组
                strJsonRes.Append(AddJsonArrayVariable(itemArr.JsonArrName));
                int loopDicNum = 1;

                if (itemArr.DicList != null)
                {
                    foreach (Dictionary<string, string> itemDic in itemArr.DicList)
                    {//循环生成JSON对象
                        strJsonRes.Append(AddStartJsonObjSign());
                        int loopDicByDicNum = 1;

                        foreach (KeyValuePair<string, string> item in itemDic)
                        {//循环生成JSON数组里的键值对
                            // Only the exact lowercase strings "true" and "false" are emitted as
                            // bare JSON booleans. "True" or "1" stay quoted, and a null value is
                            // written as "".
                            if (item.Value == "true" || item.Value == "false")
                            {
                                strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": " + item.Value);
                            }
                            else
                            {
                                strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": \"" + EscapeJsonString(item.Value) + "\"");
                            }

                            if (loopDicByDicNum < itemDic.Count)
                            {
                                strJsonRes.Append(",");
                            }

                            loopDicByDicNum++;
                        }

                        strJsonRes.Append(AddEndJsonObjSign());

                        if (loopDicNum < itemArr.DicList.Count)
                        {
                            strJsonRes.Append(",");
                        }

                        loopDicNum++;
                    }
                }

                JsonStrListFormat(itemArr.StrList);
                strJsonRes.Append(AddEndJsonArrVariable());

                if (arrLoopNum < _jsonArrList.Count)
                {
                    strJsonRes.Append(",");
                }

                arrLoopNum++;
            }
        }

        /// <summary>
        /// JSON字符串数组的值生成JSON字符串
        /// </summary>
        /// <param name="strList"></param>
        private void JsonStrListFormat(List<string> strList)
        {
            if (strList != null)
            {
                int loopStrNum = 1;

                foreach (string itemStr in strList)
                {//循环生成JSON数组的值
                    strJsonRes.Append("\"" + EscapeJsonString(itemStr) + "\"");

                    if (loopStrNum < strList.Count)
                    {
                        strJsonRes.Append(",");
                    }

                    loopStrNum++;
                }
            }
        }

        /// <summary>
        /// JSON数组生成JSON字符串
        /// </summary>
        private void JsonArrFormat()
        {//生成JSON数组格式化代码
            // A leading comma is needed only when the array list has already written members.
            strJsonRes.Append(AddJsonMemberSeparator());
            strJsonRes.Append(AddJsonArrayVariable(_jsonArr.JsonArrName));
            int arrLoopNum = 1;

            foreach (Dictionary<string, string> itemDic in _jsonArr.DicList)
            {//循环生成JSON对象
                strJsonRes.Append(AddStartJsonObjSign());
                int loopNum = 1;

                foreach (KeyValuePair<string, string> item in itemDic)
                {//循环生成JSON数组里的键值对
                    if (item.Value == "true" || item.Value == "false")
                    {
                        strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": " + item.Value);
                    }
                    else
                    {
                        strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": \"" + EscapeJsonString(item.Value) + "\"");
                    }

                    if (loopNum < itemDic.Count)
                    {
                        strJsonRes.Append(",");
                    }

                    loopNum++;
                }

                strJsonRes.Append(AddEndJsonObjSign());

                if (arrLoopNum < _jsonArr.DicList.Count)
                {
                    strJsonRes.Append(",");
                }

                arrLoopNum++;
            }
            JsonStrListFormat(_jsonArr.StrList);
            strJsonRes.Append(AddEndJsonArrVariable());
        }

        /// <summary>
        /// JSON对象集合生成JSON字符串
        /// </summary>
        private void JsonObjListFormat()
        {//生成JSON对象集合格式化代码
            // An empty list falls back to the single _jsonObj, when there is one.
            if (_jsonObjList.Count > 0)
            {
                foreach (JSONObj itemJsonObj in _jsonObjList)
                {//循环生成JSON对象
                    // JsonObjFormat reads only the _jsonObj field, so the current item must be
                    // assigned here first. After the loop, _jsonObj is left holding the last item.
                    _jsonObj = itemJsonObj;

                    if (itemJsonObj.JsonObjName != null)
                    {
                        strJsonRes.Append(AddJsonMemberSeparator());
                        strJsonRes.Append("\"" + EscapeJsonString(itemJsonObj.JsonObjName) + "\":" + "{");
                    }

                    JsonObjFormat();

                    if (itemJsonObj.JsonObjName != null)
                    {
                        strJsonRes.Append("}");
                    }
                }
            }
            else if (_jsonObj != null)
            {
                JsonObjFormat();
            }
        }

        /// <summary>
        /// JSON对象生成JSON字符串
        /// </summary>
        private void JsonObjFormat()
        {//生成JSON对象格式化代码
            // Each pair is preceded by a comma unless it is the first member of its object.
            // A non-empty DicList wins and Dic is ignored entirely. Otherwise Dic is used, so both
            // must be non-null, as the JSONObj constructors ensure unless a property is set to
            // null.
            if (_jsonObj.DicList.Count > 0)
            {
                // The pairs of all dictionaries are flattened into one object.
                foreach (Dictionary<string, string> itemDic in _jsonObj.DicList)
                {//循环生成JSON对象
                    foreach (KeyValuePair<string, string> item in itemDic)
                    {//循环生成每个JSON对象键值对
                        strJsonRes.Append(AddJsonMemberSeparator());

                        if (item.Value == "true" || item.Value == "false")
                        {
                            strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": " + item.Value);
                        }
                        else
                        {
                            strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": \"" + EscapeJsonString(item.Value) + "\"");
                        }
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<string, string> item in _jsonObj.Dic)
                {//循环生成JSON对象键值对
                    strJsonRes.Append(AddJsonMemberSeparator());

                    if (item.Value == "true" || item.Value == "false")
                    {
                        strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": " + item.Value);
                    }
                    else
                    {
                        strJsonRes.Append("\"" + EscapeJsonString(item.Key) + "\": \"" + EscapeJsonString(item.Value) + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// 生成相应的JSON字符串
        /// </summary>
        /// <returns></returns>
        public string JsonFormatString()
        {//根据需要生成相应的Json格式化代码
            // Each call writes the document anew, so a second call returns it once, not twice.
            strJsonRes.Clear();
            strJsonRes.Append(AddStartJsonObjSign());

            if (_jsonArrList != null)
            {
                JsonArrListFormat();
            }

            if (_jsonArr != null)
            {
                JsonArrFormat();
            }

            // The object list wins over a single object. With both set, _jsonObj is ignored
            // because JsonObjListFormat overwrites it per item.
            if (_jsonObjList != null)
            {
                JsonObjListFormat();
            }
            else if (_jsonObj != null)
            {
                JsonObjFormat();
            }

            strJsonRes.Append(AddEndJsonObjSign());
            return strJsonRes.ToString();
        }

        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.CodeDom.Compiler;
using UnityEngine;

namespace SimpleJson
{
    [GeneratedCode("simple-json", "1.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class JsonObject : IDictionary<string, object>, ICollection<KeyValuePair<string, object>>, IEnumerable<KeyValuePair<string, object>>, IEnumerable
    {
        private readonly Dictionary<string, object> _members;

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._members.GetEnumerator();
        }
        public JsonObject()
        {
            this._members = new Dictionary<string, object>();
        }

        public JsonObject(IEqualityComparer<string> comparer)
        {
            this._members = new Dictionary<string, object>(comparer);
        }

        /// <summary>
        /// json配置ファイルから、object型を生成
        /// </summary>
        /// <param name="resFileName">json配置ファイル</param>
        public static JsonObject CreateFromResFile(string resFileName)
        {
            TextAsset asset = Resources.Load(resFileName, typeof(TextAsset)) as TextAsset;
            return (JsonObject)SimpleJson.DeserializeObject(asset.text);
        }

        /// <summary>
        /// 文字列から、JsonObjectを生成する
        /// </summary>
        public static JsonObject CreateFromString(string text)
        {
            return (JsonObject)SimpleJson.DeserializeObject(text);
        }

        public static JsonObject CreateFromFile(string filename)
        {
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 4096, true);
            if (stream == null) { return null; }
            using (StreamReader reader = new StreamReader(stream))
            {
                return CreateFromString(reader.ReadToEnd());
            }
        }

        public void pop(string key, out List<int> result)
        {
            result = null;
            JsonArray jsValue = this[key] as JsonArray;
            if (jsValue != null)
            {
                popArray(jsValue, out result);
            }
        }
        public void pop(string key, out List<List<int>> result)
        {
            result = null;
            JsonArray jsValue = this[key] as JsonArray;
            if (jsValue != null)
            {
                popArray(jsValue, out result);
            }
        }

        public static bool IsJsonArray(object value, out JsonArray result)
        {
            result = null;
            try
            {
                result = (JsonArray)value;
                return result != null;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsJsonObject(object value, out JsonObject result)
        {
            result = null;
            try
            {
                result = (JsonObject)value;
                return result != null;
            }
            catch
            {
                return false;
            }
        }

        public void pop(string key, out Dictionary<string, int> result)
        {
            result = new Dictionary<string, int>();
            JsonObject jsValue;
            if (IsJsonObject(this[key], out jsValue))
            {
                foreach (var pair in jsValue)
                {
                    result.Add(pair.Key, (int)((long)pair.Value));
                }
            }
        }
        public void pop(string key, out Dictionary<int, int> result)
        {
            result = new Dictionary<int, int>();
            JsonObject jsValue;
            if (IsJsonObject(this[key], out jsValue))
            {
                foreach (var pair in jsValue)
                {
                    result.Add(Convert.ToInt32(pair.Key), (int)((long)pair.Value));
                }
            }
        }

        public void pop(string key, out Dictionary<int, long> result)
        {
            result = new Dictionary<int, long>();
            JsonObject jsValue;
            if (IsJsonObject(this[key], out jsValue))
            {
                foreach (var pair in jsValue)
                {
                    result.Add(Convert.ToInt32(pair.Key), (long)pair.Value);
                }
            }
        }
        public void pop(string key, out Dictionary<string, List<int>> result)
        {
            result = new Dictionary<string, List<int>>();
            JsonObject jsValue;
            if (IsJsonObject(this[key], out jsValue))
            {
                foreach (var pair in jsValue)
                {
                    JsonArray jsObj = null;
                    if (IsJsonArray(pair.Value, out jsObj))
                    {
                        List<int> newObj;
                        popArray(jsObj, out newObj);
                        result.Add(pair.Key, newObj);
                    }
                }
            }
        }
        public void pop(string key, out Dictionary<int, List<int>> result)
        {
            result = new Dictionary<int, List<int>>();
            JsonObject jsValue;
            if (IsJsonObject(this[key], out jsValue))
            {
                foreach (var pair in jsValue)
                {
                    JsonArray jsObj = null;
                    if (IsJsonArray(pair.Value, out jsObj))
                    {
                        List<int> newObj;
                        popArray(jsObj, out newObj);
                        result.Add(Convert.ToInt32(pair.Key), newObj);
                    }
                }
            }
        }
        public void pop(string key, out Dictionary<int, List<long>> result)
        {
            result = new Dictionary<int, List<long>>();
            JsonObject jsValue;
            if (IsJsonObject(this[key], out jsValue))
            {
                foreach (var pair in jsValue)
                {
                    JsonArray jsObj = null;
                    if (IsJsonArray(pair.Value, out jsObj))
                    {
                        List<long> newObj;
                        popArray(jsObj, out newObj);
                        result.Add(Convert.ToInt32(pair.Key), newObj);
                    }
                }
            }
        }

        private static void popArray(JsonArray jsArr, out List<int> result)
        {
            result = new List<int>();
            for (int i = 0; i < jsArr.Count; ++i)
            {
                result.Add((int)((long)jsArr[i]));
            }
        }
        private static void popArray(JsonArray jsArr, out List<long> result)
        {
            result = new List<long>();
            for (int i = 0; i < jsArr.Count; ++i)
            {
                result.Add((long)jsArr[i]);
            }
        }

        private static void popArray(JsonArray jsArr, out List<string> result)
        {
            result = new List<string>();
            for (int i = 0; i < jsArr.Count; ++i)
            {
                result.Add((string)jsArr[i]);
            }
        }

        private static void popArray(JsonArray jsArr, out List<List<int>> result)
        {
            result = new List<List<int>>();
            for (int i = 0; i < jsArr.Count; ++i)
            {
                JsonArray jsValue = jsArr[i] as JsonArray;
                List<int> outArr = new List<int>();
                popArray(jsValue, out outArr);

                result.Add(outArr);
            }
        }
        private static void popArray(JsonArray jsArr, out List<List<long>> result)
        {
            result = new List<List<long>>();
            for (int i = 0; i < jsArr.Count; ++i)
            {
                JsonArray jsValue = jsArr[i] as JsonArray;
                List<long> outArr = new List<long>();
                popArray(jsValue, out outArr);

                result.Add(outArr);
            }
        }

        public JsonObject encode()
        {
            return this;
        }
        public void decode(JsonObject obj)
        {
            foreach (KeyValuePair<string, object> pair in obj)
            {
                this[pair.Key] = pair.Value;
            }
        }

        public object this[int index]
        {
            get { return GetAtIndex(this._members, index); }
        }

        internal static object GetAtIndex(IDictionary<string, object> obj, int index)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (index >= obj.Count)
                throw new ArgumentOutOfRangeException("index");
            int i = 0;
            foreach (KeyValuePair<string, object> o in obj)
                if (i++ == index) return o.Value;
            return null;
        }

        public void Add(string key, object value)
        {
            this._members.Add(key, value);
        }

        public bool ContainsKey(string key)
        {
            return this._members.ContainsKey(key);
        }

        public ICollection<string> Keys
        {
            get { return this._members.Keys; }
        }

        public bool Remove(string key)
        {
            return this._members.Remove(key);
        }

        public bool TryGetValue(string key, out object value)
        {
            return this._members.TryGetValue(key, out value);
        }

        public ICollection<object> Values
        {
            get { return this._members.Values; }
        }

        public object this[string key]
        {
            get
            {
                return this._members[key];
            }
            set
            {
                this._members[key] = value;
            }
        }

        public void Add(KeyValuePair<string, object> item)
        {
            this._members.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this._members.Clear();
        }

        public bool Contains(KeyValuePair<string, object> item)
        {
            return this._members.ContainsKey(item.Key) && Equals(this._members[item.Key], item.Value);
        }

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            if (array == null) throw new ArgumentNullException("array");
            int num = this.Count;
            foreach (KeyValuePair<string, object> item in this)
            {
                array[arrayIndex++] = item;
                if (--num <= 0) return;
            }
        }

        public int Count
        {
            get { return this._members.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<string, object> item)
        {
            return this.Contains(item) && this._members.Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return this._members.GetEnumerator();
        }

        public override string ToString()
        {
            return SimpleJson.SerializeObject(this);
        }
    }
}

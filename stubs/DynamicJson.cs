// Stand-in for Codeplex.Data.DynamicJson, which no package registry serves: a dynamic view of a JSON text,
// with only the members the library calls (Parse, IsDefined, member access and the string indexer).
// The parsing is handed on to Newtonsoft.Json.
using System.Dynamic;
using Newtonsoft.Json.Linq;

namespace Codeplex.Data
{
    public class DynamicJson : DynamicObject
    {
        private readonly JToken _token;

        private DynamicJson(JToken token)
        {
            _token = token;
        }

        public static dynamic Parse(string json)
        {
            return new DynamicJson(JToken.Parse(json));
        }

        /// <summary>Whether this object has a member of that name.</summary>
        public bool IsDefined(string name)
        {
            return _token is JObject o && o.Property(name) != null;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = null;
            return _token is JObject o && o.TryGetValue(binder.Name, out JToken t) && Wrap(t, out result);
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            result = null;
            JToken t = indexes[0] is string name ? (_token as JObject)?[name] : (_token as JArray)?[(int)indexes[0]];
            return t != null && Wrap(t, out result);
        }

        /// <summary>Objects and arrays stay dynamic; a value becomes its string, number or bool.</summary>
        private static bool Wrap(JToken t, out object result)
        {
            result = t is JValue v ? v.Value : new DynamicJson(t);
            return true;
        }
    }
}

using System.Collections;
using Newtonsoft.Json.Linq;

namespace GalriTo.Utility
{
    /// <summary>
    /// Turns JSON text into plain collections: objects become Hashtable, arrays ArrayList, and
    /// other values their .NET value. Invalid JSON throws.
    /// </summary>
    public static class cJSONParser
    {
        public static object JsonDecode(string json)
        {
            return ToPlain(JToken.Parse(json));
        }

        private static object ToPlain(JToken oToken)
        {
            switch (oToken.Type)
            {
                case JTokenType.Object:
                    Hashtable htObject = new Hashtable();
                    foreach (JProperty oProperty in ((JObject)oToken).Properties())
                    {
                        htObject[oProperty.Name] = ToPlain(oProperty.Value);
                    }
                    return htObject;
                case JTokenType.Array:
                    ArrayList alArray = new ArrayList();
                    foreach (JToken oItem in (JArray)oToken)
                    {
                        alArray.Add(ToPlain(oItem));
                    }
                    return alArray;
                default:
                    return ((JValue)oToken).Value;
            }
        }
    }
}

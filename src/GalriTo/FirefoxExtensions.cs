using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalriTo
{
    /// <summary>
    /// A Firefox profile's list of installed add-ons (its extensions JSON file). Fields not named
    /// here are kept as read, so writing the list back leaves them unchanged.
    /// </summary>
    public class Extensions
    {
        public List<Addon> addons { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> oOtherFields { get; set; }
    }

    /// <summary>
    /// One add-on of a Firefox profile: its id, the path of its package, its version and whether
    /// it is enabled.
    /// </summary>
    public class Addon
    {
        public string id { get; set; }

        public string descriptor { get; set; }

        public string version { get; set; }

        public bool active { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> oOtherFields { get; set; }
    }
}

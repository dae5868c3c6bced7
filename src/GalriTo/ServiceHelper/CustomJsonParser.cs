/*
 * Deserializes JSON whose payload sits under a caller-chosen property name by renaming the Data
 * property of the wrapper classes through custom contract resolvers. Deserialize reads a list into
 * RootObject, and DeserializeSingle reads one object into SingleObject. For example, rootName
 * "users" with {"users":[...]} fills Data with the array items.
 */
namespace GalriTo.ServiceHelper
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public static class CustomJsonResult
    {

        public static RootObject<T> Deserialize<T>(string json,  string rootName)
        {

            JsonSerializerSettings settings = new JsonSerializerSettings();
            // A new resolver per call makes the rename use this call's rootName.
            settings.ContractResolver = new CustomResolver(rootName);
            return JsonConvert.DeserializeObject<RootObject<T>>(json, settings);
        }


        public static SingleObject<T> DeserializeSingle<T>(string json, string rootName)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.ContractResolver = new CustomSingleResolver(rootName);
            return JsonConvert.DeserializeObject<SingleObject<T>>(json, settings);
        }


    }

    public class CustomResolver : DefaultContractResolver
    {
        private string rootName;

        public CustomResolver(string rootName)
        {
            this.rootName = rootName;
        }

        /// <summary>
        /// Only closed RootObject&lt;&gt; types are changed; the properties of T and of other types
        /// keep their names. First cannot fail here because RootObject always declares Data.
        /// </summary>
        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(RootObject<>))
            {
                JsonProperty dataProperty = properties.First(p => p.UnderlyingName == "Data");
                dataProperty.PropertyName = rootName;
            }
            return properties;
        }


    }

    public class CustomSingleResolver : DefaultContractResolver
    {
        private string rootName;

        public CustomSingleResolver(string rootName)
        {
            this.rootName = rootName;
        }

        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            // Any property named Data on any type is renamed, including one declared on T itself.
            if (property.PropertyName == "Data")
            {
                // ShouldSerialize affects only writing; reading still fills Data from the renamed
                // key.
                property.ShouldSerialize = instanceOfProblematic => false; //don't send empty data wrapper//
                property.PropertyName = rootName;
            }
            return property;
        }

    }

    public class RootObject<T>
    {
        /// <summary>
        /// Under CustomResolver this reads from the rootName key; with default settings the key is
        /// "Data".
        /// </summary>
        public IList<T> Data { get; set; }
    }

    public class SingleObject<T>
    {
        public T Data { get; set; }
    }

}

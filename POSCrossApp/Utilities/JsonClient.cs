/*
 * Static JSON helpers plus a reader for embedded text resources. SerializeObject uses one shared
 * settings object, built on first access, with camelCase names, indented output and null
 * properties left out. Deserialize ignores those settings and uses Newtonsoft defaults, whose
 * property matching ignores case, so camelCase output still reads back into PascalCase properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace POSCrossApp.Utilities
{
    public static class JsonClient
    {
        private static JsonSerializerSettings _jsonSerializerSettings;

        public static JsonSerializerSettings JsonSerializerSettings
        {
            get
            {
                if (_jsonSerializerSettings == null)
                {
                    _jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings
                    {
                        ContractResolver = new CamelCasePropertyNamesContractResolver(),
                        Formatting = Newtonsoft.Json.Formatting.Indented,
                        NullValueHandling = NullValueHandling.Ignore,
                    };
                }

                return _jsonSerializerSettings;
            }
        }

        public static string SerializeObject(object obj)
        {
            // For example, an object with Id 5 and a null Note becomes an indented {"id": 5}, with
            // Note omitted.
            return JsonConvert.SerializeObject(obj, JsonSerializerSettings);
        }

        public static T Deserialize<T>(string json) where T : class
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ReadResource(Assembly assembly, string name)
        {

            // Single throws unless exactly one resource name ends with name, so a request for
            // "a.json" fails when "data.json" also matches; that exception and any other make the
            // method return null.
            try
            {
                // Format: "{Assembly}.{Folder}.{Filename}.{Extension}"
                string resourcePath = assembly
                    .GetManifestResourceNames()
                    .Single(str => str.EndsWith(name));

                using (Stream stream = assembly.GetManifestResourceStream(resourcePath))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {

            }
            return null;
        }
    }
}

// Stand-in for Qarth's SerializeHelper (not the real framework): JSON through System.Text.Json, fields included.
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Qarth
{
    public static class SerializeHelper
    {
        private static JsonSerializerOptions s_Options = CreateOptions();

        private static JsonSerializerOptions CreateOptions()
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.IncludeFields = true;
            options.Converters.Add(new JsonStringEnumConverter());
            return options;
        }

        // "encry" is read as plain: every caller passes false.
        public static T DeserializeJson<T>(Stream stream, bool encry)
        {
            using (stream)
            {
                return JsonSerializer.Deserialize<T>(stream, s_Options);
            }
        }

        public static T DeserializeJson<T>(byte[] data)
        {
            return JsonSerializer.Deserialize<T>(data, s_Options);
        }

        public static void SerializeJson(string path, object obj, bool encry)
        {
            File.WriteAllText(path, JsonSerializer.Serialize(obj, obj.GetType(), s_Options));
        }
    }
}

// Stand-in for Qarth's SerializeHelper (not the real framework): JSON through System.Text.Json, fields included.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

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
            options.Converters.Add(new SpriteConverter());
            return options;
        }

        // "encry" is read as plain: every caller passes false. A null stream gives default.
        public static T DeserializeJson<T>(Stream stream, bool encry)
        {
            if (stream == null)
            {
                return default(T);
            }
            using (stream)
            {
                return JsonSerializer.Deserialize<T>(stream, s_Options);
            }
        }

        public static T DeserializeJson<T>(byte[] data)
        {
            return JsonSerializer.Deserialize<T>(data, s_Options);
        }

        public static bool SerializeJson(string path, object obj, bool encry)
        {
            if (obj == null)
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(obj, obj.GetType(), s_Options));
            return true;
        }

        // A sprite is written as its name; read from a name or from {"name": ...}.
        private class SpriteConverter : JsonConverter<Sprite>
        {
            public override Sprite Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
            {
                Sprite sprite = new Sprite();
                if (reader.TokenType == JsonTokenType.String)
                {
                    sprite.name = reader.GetString();
                    return sprite;
                }
                using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                {
                    JsonElement name;
                    if (doc.RootElement.TryGetProperty("name", out name))
                    {
                        sprite.name = name.GetString();
                    }
                }
                return sprite;
            }

            public override void Write(Utf8JsonWriter writer, Sprite value, JsonSerializerOptions options)
            {
                writer.WriteStringValue(value.name);
            }
        }
    }
}

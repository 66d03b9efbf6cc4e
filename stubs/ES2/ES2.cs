// Small working replacement of Easy Save 2 (ES2): values kept by key in one JSON file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using UnityEngine;

public static class ES2
{
    const string FILE_NAME = "MuscleKing.es2";

    static JsonSerializerOptions options;
    static JsonObject data;
    static string sDataPath;

    static ES2()
    {
        options = new JsonSerializerOptions();
        options.IncludeFields = true;
        options.WriteIndented = true;
        options.Converters.Add(new DateTimeConverter());
        options.Converters.Add(new ParseableConverterFactory());
        PlayerLoop.Cleared += OnCleared;
    }

    static void OnCleared()
    {
        data = null;
        sDataPath = null;
    }

    /// <summary>
    /// Easy Save 2 reads an identifier as a file path with an optional ?tag= part. In this stub,
    /// any identifier, tag text included, is just one key in the single file.
    /// </summary>
    public static void Save<T>(T value, string key)
    {
        JsonObject d = Data();
        d[key] = JsonSerializer.SerializeToNode(value, options);
        Directory.CreateDirectory(Path.GetDirectoryName(sDataPath));
        File.WriteAllText(sDataPath, d.ToJsonString(options));
    }

    public static T Load<T>(string key)
    {
        JsonObject d = Data();
        if (d.ContainsKey(key) == false)
        {
            throw new KeyNotFoundException("ES2: no value saved for key \"" + key + "\"");
        }
        JsonNode node = d[key];
        if (node == null)
        {
            return default(T);
        }
        return node.Deserialize<T>(options);
    }

    public static bool Exists(string key)
    {
        return Data().ContainsKey(key);
    }

    // The file is read when first needed for the current persistentDataPath (and again after PlayerLoop.Cleared).
    static JsonObject Data()
    {
        string path = Path.GetFullPath(Path.Combine(Application.persistentDataPath, FILE_NAME));
        if (data == null || path != sDataPath)
        {
            sDataPath = path;
            data = File.Exists(sDataPath) ? JsonNode.Parse(File.ReadAllText(sDataPath)).AsObject() : new JsonObject();
        }
        return data;
    }

    // DateTime round-trips exactly (ticks and kind).
    class DateTimeConverter : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return DateTime.Parse(reader.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString("o", CultureInfo.InvariantCulture));
        }
    }

    // A non-primitive type with public static T Parse(string) (the game's T_BigInteger) is stored as its ToString().
    class ParseableConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            if (typeToConvert.IsPrimitive || typeToConvert.IsEnum || typeToConvert.Assembly == typeof(object).Assembly)
            {
                return false;
            }
            return ParseMethod(typeToConvert) != null;
        }

        public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
        {
            Type converter = typeof(ParseableConverter<>).MakeGenericType(typeToConvert);
            return (JsonConverter)Activator.CreateInstance(converter, ParseMethod(typeToConvert));
        }

        static MethodInfo ParseMethod(Type t)
        {
            MethodInfo m = t.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(string) }, null);
            return m != null && m.ReturnType == t ? m : null;
        }
    }

    class ParseableConverter<T> : JsonConverter<T>
    {
        MethodInfo parse;

        public ParseableConverter(MethodInfo parse)
        {
            this.parse = parse;
        }

        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return (T)parse.Invoke(null, new object[] { reader.GetString() });
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString());
        }
    }
}

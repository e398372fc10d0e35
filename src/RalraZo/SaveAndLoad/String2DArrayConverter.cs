using System.Text.Json;
using System.Text.Json.Serialization;

namespace RalraZo.SaveAndLoad;

/// <summary>
///     Custom converter for serializing and deserializing 2D arrays of strings
///     (no other C# converter i know of does this)
/// </summary>
public class String2DArrayConverter : JsonConverter<string[,]>
{
    /// <summary>
    ///     Inherited function to convert serialized JSON string to a C# 2D array.
    /// </summary>
    /// <param name="reader">JSON data in a format (Utf8JsonReader type that we can convert from)</param>
    /// <param name="typeToConvert">The string[,] 2D array that we want to convert to</param>
    /// <param name="options">The JSON serialization options. If we need special options.</param>
    /// <returns></returns>
    public override string[,] Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // JSON has no rectangular array, so the data is read as jagged rows and then copied.
        var jaggedArray = JsonSerializer.Deserialize<string[][]>(ref reader, options);

        // Null or an empty outer array gives a 0x0 array.
        if (jaggedArray is null || jaggedArray.Length == 0)
            return new string[0, 0];

        var rows = jaggedArray.Length;
        // The width comes from the first row, so every row must be at least this long. A shorter
        // row throws on indexing, and extra items in a longer row are dropped.
        var cols = jaggedArray[0].Length;

        var result = new string[rows, cols];
        for (var i = 0; i < rows; i++)
        for (var j = 0; j < cols; j++)
            result[i, j] = jaggedArray[i][j];

        return result;
    }

    /// <summary>
    ///     Writes a C# 2D array into a JSON string.
    /// </summary>
    /// <param name="writer">The JSON writer. Is an overload so we can write strings, Booleans, etc.</param>
    /// <param name="value">The 2D string[,] array we want to write as JSON.</param>
    /// <param name="options">The JSON options. To allow for special writing options.</param>
    public override void Write(Utf8JsonWriter writer, string[,] value, JsonSerializerOptions options)
    {
        // This writes row by row as nested arrays, the same layout that Read expects.
        writer.WriteStartArray();

        for (var i = 0; i < value.GetLength(0); i++)
        {
            writer.WriteStartArray();

            for (var j = 0; j < value.GetLength(1); j++) writer.WriteStringValue(value[i, j]);

            writer.WriteEndArray();
        }

        writer.WriteEndArray();
    }
}

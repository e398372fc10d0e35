/*
 * Reads and writes a JSON array of battles, choosing the concrete subclass for each element from
 * its numeric "Type" property. Reading parses the whole array into a document first. Then it
 * deserializes each element's raw text as AirBattle, SeaBattle, LandBattle or Battle, using the
 * same options. Writing serializes each element by its runtime type, so the subclass fields are
 * kept.
 */
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;
using Century.Library.Implementations;

namespace Century.Library.SaveAndLoad
{
	public class BattleListConverter : JsonConverter<List<Battle>>
	{
		public override List<Battle> Read(
		ref Utf8JsonReader reader,
		Type typeToConvert,
		JsonSerializerOptions options)
		{
			List<Battle> battles = [];

			using var doc = JsonDocument.ParseValue(ref reader);
			var root = doc.RootElement;

			foreach (var item in root.EnumerateArray())
			{
				// proceed battles
				if (!item.TryGetProperty("Type", out var typeProp))
				{
					// An element without "Type" fails the whole list rather than being skipped.
					throw new JsonException("Missing property 'Type'");
				}

				// "Type" is a JSON number, as Battle writes it and BattleConverter reads it.
				var type = (BattleType)typeProp.GetInt32();

				switch (type)
				{
					case BattleType.AirBattle:
						battles.Add(JsonSerializer.Deserialize<AirBattle>(item.GetRawText(), options));
						break;
					case BattleType.SeaBattle:
						battles.Add(JsonSerializer.Deserialize<SeaBattle>(item.GetRawText(), options));
						break;
					case BattleType.LandBattle:
						battles.Add(JsonSerializer.Deserialize<LandBattle>(item.GetRawText(), options));
						break;
					case BattleType.Battle:
						battles.Add(JsonSerializer.Deserialize<Battle>(item.GetRawText(), options));
						break;
					default:
						throw new NotSupportedException($"BattleType '{type}' is not supported");
				}
			}

			return battles;
		}

		public override void Write(
			Utf8JsonWriter writer,
			List<Battle> value,
			JsonSerializerOptions options)
		{
			writer.WriteStartArray();

			foreach (var b in value)
			{
				// Passing b.GetType() rather than Battle makes the serializer write the properties
				// of the element's own subclass.
				JsonSerializer.Serialize(writer, b, b.GetType(), options);
			}

			writer.WriteEndArray();
		}
	}
}

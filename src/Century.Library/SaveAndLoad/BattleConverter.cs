using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;
using Century.Library.Implementations;

namespace Century.Library.SaveAndLoad
{
	/// <summary>
	/// Picks the concrete battle subclass from the "Type" property, which is written as the enum
	/// number, as BattleListConverter reads it.
	/// </summary>
	public class BattleConverter : JsonConverter<Battle>
	{
		public override Battle Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			using var doc = JsonDocument.ParseValue(ref reader);

			var root = doc.RootElement;
			// GetProperty throws if "Type" is absent.
			var type = (BattleType)root.GetProperty("Type").GetInt32();

			Battle? b;

			switch (type)
			{
				case BattleType.AirBattle:
					b = JsonSerializer.Deserialize<AirBattle>(root.GetRawText(), options);
					return b;
				case BattleType.SeaBattle:
					b = JsonSerializer.Deserialize<SeaBattle>(root.GetRawText(), options);
					return b;
				case BattleType.LandBattle:
					b = JsonSerializer.Deserialize<LandBattle>(root.GetRawText(), options);
					return b;
				case BattleType.Battle:
					// Read without this converter, which would otherwise be called again for the
					// same type.
					var baseOptions = new JsonSerializerOptions(options);
					baseOptions.Converters.Remove(this);
					b = JsonSerializer.Deserialize<Battle>(root.GetRawText(), baseOptions);
					return b;
				default:
					throw new NotSupportedException($"BattleType '{type}' is not supported");
			}
		}

		public override void Write(Utf8JsonWriter writer, Battle value, JsonSerializerOptions options)
		{
			// Serializing with the runtime type writes subclass fields that serializing as Battle
			// would drop.
			JsonSerializer.Serialize(writer, value, value.GetType(), options);
		}
	}
}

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

			switch (type)
			{
				case BattleType.AirBattle:
					return JsonSerializer.Deserialize<AirBattle>(root.GetRawText(), options);
				case BattleType.SeaBattle:
					return JsonSerializer.Deserialize<SeaBattle>(root.GetRawText(), options);
				case BattleType.LandBattle:
					return JsonSerializer.Deserialize<LandBattle>(root.GetRawText(), options);
				case BattleType.Battle:
					// Read without this converter, which would otherwise be called again for the
					// same type.
					var baseOptions = new JsonSerializerOptions(options);
					baseOptions.Converters.Remove(this);
					return JsonSerializer.Deserialize<Battle>(root.GetRawText(), baseOptions);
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

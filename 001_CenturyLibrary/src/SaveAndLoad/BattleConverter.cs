using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;
using Century.Library.Implementations;

namespace Century.Library.SaveAndLoad
{
	/// <summary>
	/// Picks the concrete battle subclass from the "Type" property, which this reader expects as
	/// the enum name string.
	/// </summary>
	public class BattleConverter : JsonConverter<Battle>
	{
		public override Battle Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			using var doc = JsonDocument.ParseValue(ref reader);

			var root = doc.RootElement;
			// Enum.Parse throws on an unknown name, and GetProperty throws if "Type" is absent.
			var type = (BattleType)Enum.Parse(typeof(BattleType), root.GetProperty("Type").GetString()!);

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
					b = JsonSerializer.Deserialize<Battle>(root.GetRawText(), options);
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

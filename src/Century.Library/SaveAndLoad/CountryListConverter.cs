/*
 * Reads and writes a list of countries as a JSON array. Each element goes back through the
 * serializer as ICountry, so a registered ICountry converter in the same options, as SaveLoad sets
 * up with CountryConverter, handles every element.
 */
using RalraZo.Countries;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;
using Century.Library.Implementations;

namespace Century.Library.SaveAndLoad
{

	public class CountryListConverter : JsonConverter<List<ICountry>>
	{
		public override List<ICountry> Read(
			ref Utf8JsonReader reader,
			Type typeToConvert,
			JsonSerializerOptions options)
		{
			using var doc = JsonDocument.ParseValue(ref reader);
			var root = doc.RootElement;
			List<ICountry> countries = [];

			foreach (var item in root.EnumerateArray())
			{
				var country = JsonSerializer.Deserialize<ICountry>(item.GetRawText(), options);
				countries.Add(country);
			}

			return countries;
		}

		public override void Write(
			Utf8JsonWriter writer,
			List<ICountry> value,
			JsonSerializerOptions options)
		{
			writer.WriteStartArray();

			foreach (var c in value)
			{
				// The generic argument is inferred as ICountry from c's static type, which selects
				// the ICountry converter instead of the runtime type's default contract.
				JsonSerializer.Serialize(writer, c, options);
			}

			writer.WriteEndArray();
		}
	}
}

/*
 * Maps the ICountry interface to the Country class in JSON. Reading deserializes the element as
 * Country, and writing casts to Country, so an ICountry that is not a Country throws
 * InvalidCastException when saved.
 */
using RalraZo.Countries;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;
using Century.Library.Implementations;

namespace Century.Library.SaveAndLoad
{

	public class CountryConverter : JsonConverter<ICountry>
	{
		public override ICountry Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			using var doc = JsonDocument.ParseValue(ref reader);
			var root = doc.RootElement;
			return JsonSerializer.Deserialize<Country>(root.GetRawText(), options)!;
		}

		public override void Write(Utf8JsonWriter writer, ICountry value, JsonSerializerOptions options)
		{
			JsonSerializer.Serialize(writer, (Country)value, options);
		}
	}
}

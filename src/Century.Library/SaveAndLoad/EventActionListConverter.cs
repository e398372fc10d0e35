/*
 * Reads and writes a JSON array of event actions, choosing the concrete action class for each
 * element from its numeric "ActionType" property. Reading parses the whole array into a document
 * and checks that property on every element. It then deserializes the element's raw text as the
 * matching subclass with the same options. Writing serializes each action by its runtime type, so
 * the subclass properties are written. The "ActionType" numbers in saved data are cast straight to
 * the ActionType enum, so they must stay aligned with its values.
 */
using RalraZo.Actions;
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;
using Century.Library.Actions;
using Century.Library.Implementations;

namespace Century.Library.SaveAndLoad
{
	internal class EventActionListConverter : JsonConverter<List<EventAction>>
	{
		public override List<EventAction> Read(
		ref Utf8JsonReader reader,
		Type typeToConvert,
		JsonSerializerOptions options)
		{
			List<EventAction> eventActions = [];

			using var doc = JsonDocument.ParseValue(ref reader);
			var root = doc.RootElement;

			foreach (var item in root.EnumerateArray())
			{
				// A missing "ActionType" throws JsonException for the whole list; a value that is
				// present but not a 32-bit integer makes GetInt32 throw instead.
				if (!item.TryGetProperty("ActionType", out var typeProp))
				{
					throw new JsonException("Missing property 'ActionType'");
				}

				var type = (ActionType)typeProp.GetInt32();

				switch (type)
				{
					case ActionType.WorldTension:
						eventActions.Add(JsonSerializer.Deserialize<WorldTensionAction>(item.GetRawText(), options));
						break;
					case ActionType.WarLevel:
						eventActions.Add(JsonSerializer.Deserialize<WarLevelAction>(item.GetRawText(), options));
						break;
					case ActionType.Money:
						eventActions.Add(JsonSerializer.Deserialize<MoneyAction>(item.GetRawText(), options));
						break;
					case ActionType.Infamy:
						eventActions.Add(JsonSerializer.Deserialize<InfamyAction>(item.GetRawText(), options));
						break;
					case ActionType.Infrastructure:
						eventActions.Add(JsonSerializer.Deserialize<InfrastructureAction>(item.GetRawText(), options));
						break;
					case ActionType.Healthcare:
						eventActions.Add(JsonSerializer.Deserialize<HealthcareAction>(item.GetRawText(), options));
						break;
					case ActionType.Education:
						eventActions.Add(JsonSerializer.Deserialize<EducationAction>(item.GetRawText(), options));
						break;
					case ActionType.WarDummy:
						eventActions.Add(JsonSerializer.Deserialize<WarDummyAction>(item.GetRawText(), options));
						break;
					// A number with no case here, including one outside the enum, ends the load
					// with NotSupportedException.
					default:
						throw new NotSupportedException($"ActionType '{type}' is not supported");
				}
			}

			return eventActions;
		}

		public override void Write(
		Utf8JsonWriter writer,
		List<EventAction> value,
		JsonSerializerOptions options)
		{
			writer.WriteStartArray();

			foreach (var a in value)
			{
				JsonSerializer.Serialize(writer, a, a.GetType(), options);
			}

			writer.WriteEndArray();
		}
	}
}

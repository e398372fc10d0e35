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
	/// <summary>
	/// Restores each action as its concrete subclass, keyed by the numeric "ActionType" property.
	/// </summary>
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
				if (!item.TryGetProperty("ActionType", out var typeProp))
				{
					throw new JsonException("Missing property 'ActionType'");
				}

				// The integer is cast unchecked; values with no case fall through to the
				// NotSupportedException.
				var type = (ActionType)typeProp.GetInt32();

				EventAction a;

				switch (type)
				{
					case ActionType.WorldTension:
						a = JsonSerializer.Deserialize<WorldTensionAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.WarLevel:
						a = JsonSerializer.Deserialize<WarLevelAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.Money:
						a = JsonSerializer.Deserialize<MoneyAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.Infamy:
						a = JsonSerializer.Deserialize<InfamyAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.Infrastructure:
						a = JsonSerializer.Deserialize<InfrastructureAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.Healthcare:
						a = JsonSerializer.Deserialize<HealthcareAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.Educational:
						a = JsonSerializer.Deserialize<EducationAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
					case ActionType.WarDummy:
						a = JsonSerializer.Deserialize<WarDummyAction>(item.GetRawText(), options);
						eventActions.Add(a);
						break;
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
				// The runtime type keeps subclass-specific fields in the output.
				JsonSerializer.Serialize(writer, a, a.GetType(), options);
			}

			writer.WriteEndArray();
		}
	}
}

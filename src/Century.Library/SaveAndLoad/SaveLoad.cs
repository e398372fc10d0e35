/*
 * Turns a World into a JSON string together with the global war and country id counters. On load
 * it restores both counters before rebuilding the world. One shared options object registers
 * String2DArrayConverter and the country and battle converters, so saving and loading use the same
 * mapping.
 */
using Century.Library.Historical;
using Century.Library.Implementations;
using Century.Library.Wars;
using RalraZo.SaveAndLoad;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Century.Library.SaveAndLoad;

public static class SaveLoad
{
	private static JsonSerializerOptions options = new()
	{
		NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
		Converters =
		{
			new String2DArrayConverter(),
			new CountryConverter(),
			new CountryListConverter(),
			new BattleConverter(), 
			new BattleListConverter()
		}
	};

	public static string SaveWorld(World world)
	{
		var saveData = new { World = (object)world, GlobalWarId = War.GetGlobalWarId(), GlobalCountryId = Country.GetGlobalCountryId() };
		return JsonSerializer.Serialize(saveData, options);
	}

	public static World LoadWorld (string worldString)
	{
		var saveData = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(worldString, options);
		
		var globalWarId = saveData["GlobalWarId"].GetInt32();
		War.SetGlobalWarId(globalWarId);

		var globalCountryId = saveData["GlobalCountryId"].GetInt32();
		Country.SetGlobalCountryId(globalCountryId);

		var worldJson = saveData["World"].ToString();

		var world = JsonSerializer.Deserialize<World>(worldJson, options);

		// The save is first read as World; if its Historical flag is set, the same text is read
		// again as HistoricalWorld.
		if (world.Historical)
		{
			return JsonSerializer.Deserialize<HistoricalWorld>(worldJson, options);
		}
		else
		{
			return world;
		}
	}
}

/*
 * Checks how wars start, run and end, both through daily play and through direct calls. Each test
 * seeds a world, usually picks the two most populous countries at peace, and opens a war with
 * GenerateWar. It then drives the war with AdvanceDay, or by hand through the WarScore setter,
 * JoinWar, LeaveWar and TriggerBattle. TestWorlds.Events collects the game events raised during an
 * action, so declaration and peace messages can be checked. Ended wars stay in world.Wars until
 * the next day removes them.
 */
using Century.Library.Wars;
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.Events;
using RalraZo.Wars;
using Xunit;

namespace Century.Tests;

public class WarTests
{
    [Fact]
    public void ADayOfAnActiveWarFightsABattleThatMovesTheScore()
    {
        var world = TestWorlds.Random(11);
        var (attacker, defender) = TestWorlds.TwoLargeCountriesAtPeace(world);
        var war = world.GenerateWar([attacker], [defender]);

        // The loop stops once the score moves, with a cap of 1,000 days so a war that never fights
        // cannot hang the test.
        for (var day = 0; day < 1000 && war.WarScore == 0; day++)
        {
            world.AdvanceDay();
        }

        Assert.NotEqual(0, war.WarScore);
        Assert.NotEmpty(war.Battles);
        // Every battle the day loop fights must be a sea battle; land and air battles are reached
        // here only through TriggerBattle.
        Assert.All(war.Battles, battle => Assert.Equal(BattleType.Sea, battle.Type));
    }

    [Theory]
    [InlineData(WarGoal.Default)]
    [InlineData(WarGoal.Economic)]
    [InlineData(WarGoal.TotalConquest)]
    public void AWarAtHundredEndsAndItsTermsAreApplied(WarGoal goal)
    {
        var world = TestWorlds.Random(12);
        var (victor, defeated) = TestWorlds.TwoLargeCountriesAtPeace(world);
        var war = world.GenerateWar([victor], [defeated], WarType.Default, goal);
        // Areas, people and money are taken before the war ends, for the term checks below.
        double victorArea = victor.Territory.Area, defeatedArea = defeated.Territory.Area;
        ulong victorPeople = victor.Population.Amount, defeatedPeople = defeated.Population.Amount;
        var victorMoney = victor.Money;

        // Setting 150 through the setter ends the war at once, caps the score at 100 and applies
        // the terms before the next line.
        war.WarScore = 150;

        Assert.False(war.IsActive);
        Assert.Equal(100, war.WarScore);
        Assert.True(victor.Money > victorMoney);
        switch (goal)
        {
            case WarGoal.Default:
                // The default goal moves a tenth of the area, e.g. 500 becomes 450 for the
                // defeated side and adds 50 to the victor, checked to three decimals.
                Assert.Equal(defeatedArea * 0.9, defeated.Territory.Area, 3);
                Assert.Equal(victorArea + defeatedArea * 0.1, victor.Territory.Area, 3);
                Assert.True(defeated.Population.Amount < defeatedPeople && victor.Population.Amount > victorPeople);
                break;
            case WarGoal.Economic:
                // The economic goal leaves both areas untouched; only the money check above shows
                // its effect.
                Assert.Equal(defeatedArea, defeated.Territory.Area);
                Assert.Equal(victorArea, victor.Territory.Area);
                break;
            case WarGoal.TotalConquest:
                // Total conquest removes the defeated country and hands all of its area to the
                // victor.
                Assert.DoesNotContain(defeated, world.Countries);
                Assert.Equal(victorArea + defeatedArea, victor.Territory.Area, 3);
                break;
        }

        // The ended war is dropped, and War_ended is raised, only on the next day.
        var peace = TestWorlds.Events(() => world.AdvanceDay());
        Assert.DoesNotContain(war, world.Wars);
        Assert.Contains(peace, e => e.Type == EventType.War_ended && e.Message.StartsWith(war.Name));
    }

    [Fact]
    public void AWarDeclaredByHandCanBeJoinedLeftAndFoughtOnLandSeaAndAir()
    {
        var world = TestWorlds.Random(13);
        // Long enough for the air force schools and factories to give pilots and fighters.
        for (var day = 0; day < 100; day++)
        {
            world.AdvanceDay();
        }
        var (attacker, defender) = TestWorlds.TwoLargeCountriesAtPeace(world);
        // The ally is a third country at peace, taken in list order.
        var ally = world.Countries.First(c => c != attacker && c != defender && !world.Wars.Any(w => w.IsInWar(c)));

        War war = null;
        // The war is assigned inside the lambda so the declaration events are caught while it is
        // made.
        var declared = TestWorlds.Events(() => war = world.GenerateWar([attacker], [defender]));
        Assert.Contains(war, world.Wars);
        Assert.True(war.IsActive);
        Assert.Contains(declared, e => e.CountryIDs.Contains(attacker.Id) && e.Message.Contains(war.Name));

        var infamy = ally.Infamy;
        war.JoinWar(ally, true);
        // The second join, on the other side, is ignored: the counts stay at two and one, and
        // infamy rises only once, by 10 with a cap of 100, e.g. 95 becomes 100.
        war.JoinWar(ally, false);
        Assert.Equal(2, war.Attackers.Count);
        Assert.Single(war.Defenders);
        Assert.Equal(Math.Min(infamy + 10, 100), ally.Infamy);

        foreach (var type in new[] { BattleType.Land, BattleType.Sea, BattleType.Air })
        {
            war.TriggerBattle(type, world.Date, world.Countries);
        }
        Assert.Equal([BattleType.Land, BattleType.Sea, BattleType.Air], war.Battles.Select(b => b.Type));

        var score = war.WarScore;
        war.LeaveWar(ally);
        // The ally leaving costs its side one point of score, while each side still keeps a
        // member.
        Assert.Equal(score - 1, war.WarScore);
        Assert.True(war.IsActive);
        war.LeaveWar(defender);
        // Once the defender leaves, its side is empty and the war is no longer active.
        Assert.False(war.IsActive);
    }

    [Fact]
    public void AWarWithAnEmptySideIsRemovedWithoutFailing()
    {
        var world = TestWorlds.Random(14);
        // With no attacking country the war is inactive from the start.
        var war = world.GenerateWar([], [world.Countries[0]]);
        Assert.False(war.IsActive);

        // The next day removes the inactive war and still returns true.
        Assert.True(world.AdvanceDay());
        Assert.DoesNotContain(war, world.Wars);
    }

    [Fact]
    public void ACountryOfHighInfamyIsAttackedByTheLeadingCountries()
    {
        var world = TestWorlds.Random(15);
        // The least populous country at peace is the target.
        var target = world.Countries.OrderBy(c => c.Population.Amount).First(c => !world.Wars.Any(w => w.IsInWar(c)));
        target.Infamy = 95;

        var events = TestWorlds.Events(() => world.AdvanceDay());

        var war = Assert.Single(world.Wars, w => w.IsActive && w.Defenders.Any(d => d.CountryId == target.Id));
        // Two to three leading countries join the attack.
        Assert.InRange(war.Attackers.Count, 2, 3);
        // Less 50 for the war it drew, and 10 for being its target.
        Assert.InRange(target.Infamy, 34, 36);
        // The declaration message begins with the infamy of the target by name.
        Assert.Contains(events, e => e.Title == "War declared" && e.Message.StartsWith($"The infamy of {target.Name}"));
    }
}

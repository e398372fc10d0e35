/*
 * Checks how a human country is treated: the AI leaves its investments alone, a world war offers
 * it a side, an independence from it offers peace or war, and peace terms reach it as actions
 * already applied to it. Each test seeds its own random world and collects events through
 * TestWorlds.Events.
 */
using Century.Library.Actions;
using Century.Library.Independence;
using RalraZo.Countries;
using RalraZo.Players;
using RalraZo.Wars;
using Xunit;

namespace Century.Tests;

public class PlayTests
{
    [Fact]
    public void AHumanCountryIsNotRunByTheAi()
    {
        var world = TestWorlds.Random(31);
        var human = world.Countries[0];
        var computer = world.Countries[1];
        human.PlayerType = PlayerType.Human;
        foreach (var country in new[] { human, computer })
        {
            country.Money = 100;
            // Both start with no investment shares; after one day the AI has given the computer
            // country shares summing to 0.4, and the human's stay at 0.
            Array.Clear(country.Investments.InvestmentAmounts);
        }

        world.AdvanceDay();

        Assert.Equal(0, human.Investments.InvestmentAmounts.Sum());
        Assert.Equal(0.4, computer.Investments.InvestmentAmounts.Sum(), 6);
    }

    [Fact]
    public void AWorldWarOffersAHumanCountryOutsideItASide()
    {
        var world = TestWorlds.Random(32);
        var human = world.Countries.OrderBy(c => c.Population.Amount).First();
        human.PlayerType = PlayerType.Human;
        // With zero infamy on the smallest country, tension 101 starts a world war that the human
        // is offered a side in but is not placed in.
        human.Infamy = 0;

        var events = TestWorlds.Events(() => world.TensionLevel = 101);

        var offer = Assert.Single(events, e => e.Options != null);
        Assert.Contains(human.Id, offer.CountryIDs);
        Assert.Equal(["Join attackers", "Join defenders"], offer.Options.Select(o => o.Description));
        var worldWar = world.Wars.Single(w => w.Type == WarType.World);
        Assert.False(worldWar.IsInWar(human));

        // Option 1 is Join defenders.
        offer.Options[1].OptionAction();

        Assert.Contains(worldWar.Defenders, d => d.CountryId == human.Id);
    }

    [Fact]
    public void AnIndependenceFromAHumanCountryOffersPeaceOrWar()
    {
        var world = TestWorlds.Random(33);
        var parent = world.Countries.OrderByDescending(c => c.Population.Amount).First();
        parent.PlayerType = PlayerType.Human;
        parent.WarLevel = 50;
        parent.Infamy = 50;
        var countries = world.Countries.Count;

        var events = TestWorlds.Events(() => IndependenceDeclarations.CreateNewNationByHighWarlevel([]));

        var declaration = Assert.Single(events, e => e.Title == "A new nation rises!");
        Assert.Equal(countries + 1, world.Countries.Count);
        var newCountry = world.Countries[^1];
        Assert.Equal([newCountry.Id, parent.Id], declaration.CountryIDs);
        Assert.Equal(2, declaration.Options.Count);

        // Option 0 lowers the parent's war level and infamy from 50 to 40 each and starts no war;
        // option 1, run afterwards on the same event, then starts an active war between the parent
        // and the new nation.
        declaration.Options[0].OptionAction();
        Assert.Equal(40, parent.WarLevel, 6);
        Assert.Equal(40, parent.Infamy, 6);
        Assert.DoesNotContain(world.Wars, w => w.IsInWar(newCountry));

        declaration.Options[1].OptionAction();
        var war = Assert.Single(world.Wars, w => w.IsInWar(newCountry));
        Assert.True(war.IsActive);
        Assert.True(war.IsInWar(parent));
    }

    [Fact]
    public void PeaceTermsReachAHumanCountryAsActionsThatTakeEffect()
    {
        var world = TestWorlds.Random(34);
        var (victor, human) = TestWorlds.TwoLargeCountriesAtPeace(world);
        var war = world.GenerateWar([victor], [human], WarType.Default, WarGoal.Default);
        human.PlayerType = PlayerType.Human;
        var (money, warLevel) = (human.Money, human.WarLevel);

        // A war score of 100 ends the war against the human, and the terms event names only the
        // human and carries money, infamy and war-level actions in that order.
        var events = TestWorlds.Events(() => war.WarScore = 100);

        var terms = Assert.Single(events, e => e.CountryIDs.SequenceEqual([human.Id]));
        Assert.Equal([typeof(MoneyAction), typeof(InfamyAction), typeof(WarLevelAction)], terms.EventActions.Select(a => a.GetType()));
        // The money action is negative and already applied, and the war level rises by exactly 1.
        Assert.Equal(money + terms.EventActions[0].Amount, human.Money, 6);
        Assert.True(terms.EventActions[0].Amount < 0);
        Assert.Equal(warLevel + 1, human.WarLevel, 6);
    }
}

/*
 * Checks Tier's cost, timing and profit rules and Clickerserv.getError's mapping directly, without
 * booting the game or calling the server.
 */
using Xunit;

public class RulesTests
{
	[Fact]
	public void NextCostRisesFifteenPercentAUnitRoundedUp()
	{
		Tier tier = new Tier(2, "Insect-spy drone", 50, 2f, 50, 0.15f, "", 15000, 500000);
		// The base cost is 50, so exactly 50 points are enough and 49 are not.
		Assert.True(tier.canBuild(50));
		Assert.False(tier.canBuild(49));
		tier.incrementUnits();
		tier.increaseProductionCost();
		// 50 × 1.15 = 57.5 rounds up to 58; the next step works from that rounded value: 58 × 1.15
		// = 66.7, which rounds up to 67.
		Assert.Equal(58, tier.mCurrentCost);
		tier.incrementUnits();
		tier.increaseProductionCost();
		Assert.Equal(67, tier.mCurrentCost);
	}

	[Fact]
	public void ProductionTimeHalvesEveryTwentyUnitsAndTheUpgradeTriplesProfit()
	{
		Tier tier = new Tier(2, "Insect-spy drone", 50, 2f, 50, 0.15f, "", 15000, 500000);
		for (int i = 0; i < 19; i++)
			tier.incrementUnits();
		Assert.Equal(2f, tier.mCurrentProductionTime);
		// Profit is 50 per unit, 19 × 50 = 950, and the time is unchanged until the twentieth
		// unit.
		Assert.Equal(950, tier.GetProfit());
		tier.incrementUnits();
		Assert.Equal(1f, tier.mCurrentProductionTime);
		for (int i = 0; i < 20; i++)
			tier.incrementUnits();
		Assert.Equal(0.5f, tier.mCurrentProductionTime);
		tier.mHasX3Upgrade = true;
		// 40 units × 50 = 2000, tripled by the upgrade to 6000.
		Assert.Equal(6000, tier.GetProfit());
	}

	[Fact]
	public void AnErrorTextMapsToItsError()
	{
		// Null or empty text means no error; otherwise the leading status code picks the error,
		// and a code not listed, such as 405, gives Unknown.
		Assert.Equal(Clickerserv.Error.None, Clickerserv.getError(null));
		Assert.Equal(Clickerserv.Error.None, Clickerserv.getError(""));
		Assert.Equal(Clickerserv.Error.ServerError, Clickerserv.getError("503 Service Unavailable"));
		Assert.Equal(Clickerserv.Error.RequestError, Clickerserv.getError("400 Bad Request"));
		Assert.Equal(Clickerserv.Error.AlreadyExists, Clickerserv.getError("401 Unauthorized"));
		Assert.Equal(Clickerserv.Error.MissingData, Clickerserv.getError("402 Payment Required"));
		Assert.Equal(Clickerserv.Error.WrongPassword, Clickerserv.getError("403 Forbidden"));
		Assert.Equal(Clickerserv.Error.InexistantUser, Clickerserv.getError("404 Not Found"));
		Assert.Equal(Clickerserv.Error.Unknown, Clickerserv.getError("405 Method Not Allowed"));
	}
}

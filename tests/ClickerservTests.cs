using System;
using System.Collections;
using Xunit;

/// <summary>
/// Clickerserv's own calls against the server stand-in.
/// </summary>
public class ClickerservTests : Play
{
	/// <summary>
	/// Steps the routine until MoveNext returns false and ignores what it yields; result stays
	/// Unknown if the callback is never invoked during those steps.
	/// </summary>
	static Clickerserv.Error Run(Func<Clickerserv.WebCallback, IEnumerator> call)
	{
		Clickerserv.Error result = Clickerserv.Error.Unknown;
		IEnumerator routine = call(err => result = err);
		while (routine.MoveNext())
			;
		return result;
	}

	static string Password(string email)
	{
		return mServer.mUsers.Find(u => u.mEmail == email).mPassword;
	}

	[Fact]
	public void CreateRegisterAndAuthWithTheMailedPassword()
	{
		Assert.Equal(Clickerserv.Error.None, Run(Clickerserv.CreateAsync));
		string created = Clickerserv.userToken;
		Assert.Equal(Clickerserv.Error.None, Run(cb => Clickerserv.RegisterAsync("round.trip@mail.example", cb)));
		string registered = Clickerserv.userToken;
		Assert.NotEqual(created, registered);
		Assert.Contains("mail to round.trip@mail.example: your password is " + Password("round.trip@mail.example"), mOut.ToString());

		Assert.Equal(Clickerserv.Error.None, Run(cb => Clickerserv.AuthAsync("round.trip@mail.example", Password("round.trip@mail.example"), cb)));
		Assert.Equal(registered, Clickerserv.userToken);

		Assert.Equal(Clickerserv.Error.AlreadyExists, Run(cb => Clickerserv.RegisterAsync("round.trip@mail.example", cb)));
		Assert.Equal(Clickerserv.Error.WrongPassword, Run(cb => Clickerserv.AuthAsync("round.trip@mail.example", "wrong", cb)));
		Assert.Equal(Clickerserv.Error.InexistantUser, Run(cb => Clickerserv.AuthAsync("nobody@mail.example", "wrong", cb)));
		// Register needs a current token: null gives MissingData, and a token the server does not
		// know gives InexistantUser.
		Clickerserv.userToken = null;
		Assert.Equal(Clickerserv.Error.MissingData, Run(cb => Clickerserv.RegisterAsync("other@mail.example", cb)));
		Clickerserv.userToken = "unknown";
		Assert.Equal(Clickerserv.Error.InexistantUser, Run(cb => Clickerserv.RegisterAsync("other@mail.example", cb)));
	}

	[Fact]
	public void AnActionIsRecordedWithItsValues()
	{
		Run(Clickerserv.CreateAsync);
		Assert.Equal(Clickerserv.Error.None, Run(cb => Clickerserv.ActionAsync("Something", 10.23, cb)));
		Assert.Equal(Clickerserv.userToken, LastAction("Something").user.mToken);
		Assert.Equal("10.23", LastAction("Something").values);
		Clickerserv.userToken = "unknown";
		Assert.Equal(Clickerserv.Error.InexistantUser, Run(cb => Clickerserv.ActionAsync("Something", 1, cb)));
	}

	[Fact]
	public void TheBlockingCallsDoTheSameRoundTrip()
	{
		Clickerserv.Create();
		Clickerserv.Register("blocking@mail.example");
		string registered = Clickerserv.userToken;
		Clickerserv.Auth("blocking@mail.example", Password("blocking@mail.example"));
		Assert.Equal(registered, Clickerserv.userToken);
		Clickerserv.Action("Blocking", 5);
		Assert.Equal("5", LastAction("Blocking").values);
		Assert.Equal(registered, LastAction("Blocking").user.mToken);
		// A failing blocking call throws with the error text as its message, and getError maps
		// that text back to the same error.
		Exception taken = Assert.Throws<Exception>(() => Clickerserv.Register("blocking@mail.example"));
		Assert.Equal(Clickerserv.Error.AlreadyExists, Clickerserv.getError(taken.Message));
	}
}

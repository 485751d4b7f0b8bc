// Stand-in for the game's web service (Clickerserv), not that server: a small HTTP server on 127.0.0.1
// written from its one caller, src/Clickerserv.cs. Its status codes are the ones Clickerserv.getError
// reads: 500 ServerError, 400 RequestError, 401 AlreadyExists, 402 MissingData, 403 WrongPassword,
// 404 InexistantUser. Users are kept in a JSON file; the mail that it would send is printed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

namespace ClickerservStub
{
	public class User
	{
		public string mEmail;
		public string mPassword;
		public string mToken;
	}

	public class Server
	{
		static JsonSerializerOptions mJson = new JsonSerializerOptions { IncludeFields = true };

		public List<User> mUsers;
		public List<(User user, string action, string values)> mActions = new List<(User, string, string)>();
		HttpListener mListener = new HttpListener();
		string mUsersPath;

		public Server(int port, string usersPath)
		{
			mUsersPath = usersPath;
			mUsers = File.Exists(usersPath) ? JsonSerializer.Deserialize<List<User>>(File.ReadAllText(usersPath), mJson) : new List<User>();
			mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			mListener.Start();
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8181;
			Server server = new Server(port, Environment.GetEnvironmentVariable("CLICKERSERV_USERS") ?? "clickerserv-users.json");
			Console.WriteLine("[Clickerserv] listening on http://127.0.0.1:" + port);
			server.Run();
		}

		public void Run()
		{
			while (true)
			{
				HttpListenerContext context = mListener.GetContext();
				string body = "";
				int status;
				try
				{
					status = Answer(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd()), out body);
				}
				catch (Exception e)
				{
					status = 500;
					body = e.Message;
				}
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				context.Response.StatusCode = status;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		int Answer(string path, NameValueCollection form, out string body)
		{
			body = "";
			User user;
			switch (path)
			{
			case "/create":
				user = new User { mToken = NewSecret() };
				mUsers.Add(user);
				break;
			case "/register":
				if (Missing(form, "email", "token"))
					return 402;
				if (mUsers.Exists(u => u.mEmail == form["email"]))
					return 401;
				user = mUsers.Find(u => u.mToken == form["token"]);
				if (user == null)
					return 404;
				user.mEmail = form["email"];
				user.mPassword = NewSecret().Substring(0, 8);
				user.mToken = NewSecret();
				Console.WriteLine("[Clickerserv] mail to " + user.mEmail + ": your password is " + user.mPassword);
				break;
			case "/auth":
				if (Missing(form, "email", "password"))
					return 402;
				user = mUsers.Find(u => u.mEmail == form["email"]);
				if (user == null)
					return 404;
				if (user.mPassword != form["password"])
					return 403;
				body = user.mToken;
				return 200;
			case "/action":
				if (Missing(form, "email", "token", "action", "values"))
					return 402;
				user = mUsers.Find(u => u.mToken == form["token"]);
				if (user == null)
					return 404;
				mActions.Add((user, form["action"], form["values"]));
				Console.WriteLine("[Clickerserv] action of " + (user.mEmail ?? user.mToken) + ": " + form["action"] + " " + form["values"]);
				return 200;
			default:
				return 400;
			}
			File.WriteAllText(mUsersPath, JsonSerializer.Serialize(mUsers, mJson));
			body = user.mToken;
			return 200;
		}

		static bool Missing(NameValueCollection form, params string[] fields)
		{
			return Array.Exists(fields, f => string.IsNullOrEmpty(form[f]));
		}

		static string NewSecret()
		{
			return Guid.NewGuid().ToString("N");
		}
	}
}

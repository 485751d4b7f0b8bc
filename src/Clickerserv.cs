/*
 * Talks to a remote game server over HTTP through Unity's WWW class and keeps the signed-in
 * account in two static fields. Create, Register and Auth each post a request and, on success,
 * store the response body as the session token; Register and every Action send that token back, so
 * Create or Auth must succeed first. Each call has a blocking form that throws on error and a
 * coroutine form that reports through a WebCallback. getError turns the WWW error text into an
 * Error value by reading its first and third characters.
 */
using System;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class Clickerserv
{
	public enum Error
	{
		AlreadyExists, // Email
		WrongPassword,
		ServerError,
		InexistantUser, // Email
		RequestError,
		MissingData,
		Unknown,
		None
	}
	/// <summary>
	/// Called once per async request; Error.None means the request succeeded.
	/// </summary>
	public delegate void WebCallback (Error error);

	#region GENERIC URL
	// The setting CLICKERSERV_URL points the game at a server; the fixed address is used when it is unset.
	public static readonly string url = Environment.GetEnvironmentVariable ("CLICKERSERV_URL") ?? "http://203.0.113.10:8181";
	#endregion

	#region CREATE METHODS
	/// <summary>
	/// Shared by all requests: set to "TEMP" by Create, and to the given email by Register and
	/// Auth.
	/// </summary>
	public static string userEmail;
	/// <summary>
	/// Replaced by the response body after each successful Create, Register or Auth; Register and
	/// Action read it.
	/// </summary>
	public static string userToken;

	public static void Create ()
	{
		string uri = url + "/create";
		// The blocking methods poll isDone in a tight loop, so they hold the calling thread until
		// the response arrives.
		WWW w = new WWW (uri);

		while (!w.isDone);
		if (!string.IsNullOrEmpty (w.error))
			throw new Exception (w.error);

		userEmail = "TEMP";
		userToken = w.text;
	}
	public static IEnumerator CreateAsync (WebCallback callback)
	{
		string uri = url + "/create";
		WWW w = new WWW (uri);

		// Yielding the WWW resumes the coroutine only once the request has finished.
		yield return w;
		if (!string.IsNullOrEmpty (w.error))
			callback (getError (w.error));
		else
		{
			userEmail = "TEMP";
			userToken = w.text;
			callback (Error.None);
		}
	}
	#endregion

	#region REGISTER METHODS
	public static void Register (string email)
	{
		string uri = url + "/register";
		WWWForm form = new WWWForm ();
		form.AddField ("email", email);
		// The token from an earlier Create (or a null token if none ran) identifies the account
		// being registered.
		form.AddField ("token", userToken);

		WWW w = new WWW(uri, form);

		while (!w.isDone);
		if (!string.IsNullOrEmpty (w.error))
			throw new Exception (w.error);

		userEmail = email;
		userToken = w.text;
	}
	public static IEnumerator RegisterAsync (string email, WebCallback callback)
	{
		string uri = url + "/register";
		WWWForm form = new WWWForm ();
		form.AddField ("email", email);
		form.AddField ("token", userToken);

		WWW w = new WWW(uri, form);

		yield return w;
		if (!string.IsNullOrEmpty (w.error))
			callback (getError (w.error));
		else
		{
			userEmail = email;
			userToken = w.text;
			callback (Error.None);
		}
	}
	#endregion

	#region AUTH METHODS
	public static void Auth (string email, string password)
	{
		string uri = url + "/auth";
		WWWForm form = new WWWForm ();
		form.AddField ("email", email);
		form.AddField ("password", password);

		WWW w = new WWW (uri, form);

		while (!w.isDone);
		if (!string.IsNullOrEmpty (w.error))
			throw new Exception (w.error);

		userEmail = email;
		userToken = w.text;
	}
	public static IEnumerator AuthAsync (string email, string password, WebCallback callback)
	{
		string uri = url + "/auth";
		WWWForm form = new WWWForm ();
		form.AddField ("email", email);
		form.AddField ("password", password);

		WWW w = new WWW (uri, form);

		yield return w;
		if (!string.IsNullOrEmpty (w.error))
			callback (getError(w.error));
		else
		{
			userEmail = email;
			userToken = w.text;
			callback (Error.None);
		}
	}
	#endregion

	#region ACTION METHODS
	/// <summary>
	/// actionValues is JSON-encoded into the values field; the action is tied to the stored email
	/// and token.
	/// </summary>
	public static void Action (string actionType, object actionValues)
	{
		string data = MiniJSON.jsonEncode (actionValues);

		string uri = url + "/action";
		WWWForm form = new WWWForm ();
		form.AddField ("email", userEmail);
		form.AddField ("token", userToken);
		form.AddField ("values", data);
		form.AddField ("action", actionType);

		WWW w = new WWW (uri, form);

		while (!w.isDone);
		if (!string.IsNullOrEmpty (w.error))
			throw new Exception (w.error);
	}
	public static IEnumerator ActionAsync (string actionType, object actionValues, WebCallback callback)
	{
		string data = MiniJSON.jsonEncode (actionValues);

		string uri = url + "/action";
		WWWForm form = new WWWForm ();
		form.AddField ("email", userEmail);
		form.AddField ("token", userToken);
		form.AddField ("values", data);
		form.AddField ("action", actionType);

		WWW w = new WWW(uri, form);

		yield return w;
		// Reports Error.None when w.error is empty, so a single callback covers both outcomes.
		callback (getError (w.error));
	}
	#endregion

	public static Error getError (string error)
	{
		// An empty or null error text means no error.
		if (string.IsNullOrEmpty (error) || error.Length < 1)
			return Error.None;
		// Any text starting with '5' is a server error, whatever follows.
		if (error [0] == '5') return Error.ServerError;
		// Otherwise the third character picks the kind: "403 Forbidden" starts with '4', so
		// error[2] is '3' and the result is WrongPassword; a '9' there falls to Unknown.
		switch (error [2])
		{
		case '0':
			return Error.RequestError;
		case '1':
			return Error.AlreadyExists;
		case '2':
			return Error.MissingData;
		case '3':
			return Error.WrongPassword;
		case '4':
			return Error.InexistantUser;
		default:
			return Error.Unknown;
		}
	}
}

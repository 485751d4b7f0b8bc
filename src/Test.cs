/*
 * Runs a chain of server calls at startup (create, register, authenticate, then an action), each
 * started from the previous call's callback.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	void Start()
	{
		Debug.Log ("Creating user");
		// Each next step is started inside the callback, so it runs after the previous request
		// ends, even if that request failed.
		StartCoroutine (Clickerserv.CreateAsync ((Clickerserv.Error err) => {
			if (err != Clickerserv.Error.None) Debug.LogWarning (err);
			else Debug.Log ("Created user! " + Clickerserv.userToken);

			Debug.Log ("Registering");
			StartCoroutine (Clickerserv.RegisterAsync ("new.player@mail.example", (Clickerserv.Error err2) => {
				if (err2 == Clickerserv.Error.AlreadyExists) Debug.LogError ("Already exists, duh!");
				else if (err2 == Clickerserv.Error.None) Debug.Log ("Registered! Check your email for password!");

				// Auth uses a different email, so on success it replaces the stored email and
				// token that the following action sends.
				StartCoroutine (Clickerserv.AuthAsync ("test.player@mail.example", "<PASSWORD>", (Clickerserv.Error err3) => {
					if (err3 == Clickerserv.Error.WrongPassword) Debug.LogError ("Wrong password!");
					else if (err3 == Clickerserv.Error.None) Debug.Log ("Successful!");

					// The number 10.23 is JSON-encoded and sent as the action values.
					StartCoroutine (Clickerserv.ActionAsync ("Something something", 10.23, (Clickerserv.Error err4) => {
						Debug.Log(err4 == Clickerserv.Error.None ? "Awesome!" : err4.ToString());
					}));
				}));
			}));
		}));
	}
	
	void Update()
	{
		
	}
}

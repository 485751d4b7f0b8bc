/*
 * Starts anonymous account creation on the server when the player has not registered and has no
 * saved temporary nickname.
 */
using System;
using UnityEngine;

public class RegistrationHandler : MonoBehaviour
{

	void Start()
	{
	}

	void Update()
	{

	}

	public void check()
	{
		// Treats a missing "registered" value as unregistered; a stored value must read "True" or
		// "False" for Boolean.Parse.
		if (string.IsNullOrEmpty (PlayerPrefs.GetString ("registered")) || !Boolean.Parse(PlayerPrefs.GetString ("registered")))
		{
			if (string.IsNullOrEmpty (PlayerPrefs.GetString ("tempnick")))
			{
				Debug.Log ("Creating user");
				StartCoroutine (Clickerserv.CreateAsync ((Clickerserv.Error err) =>
				{
					if (err != Clickerserv.Error.None)
						Debug.LogWarning (err);
					else
						Debug.Log ("Created user! " + Clickerserv.userToken);
				}));
			}
		}
	}
}

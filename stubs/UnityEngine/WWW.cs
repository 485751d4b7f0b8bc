// Stand-in for Unity's WWW and WWWForm, not Unity: real HTTP through HttpClient, done when the
// constructor returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient mClient = new HttpClient();

		public string text = "";
		public string error;
		public bool isDone;

		public WWW(string url) : this(new HttpRequestMessage(HttpMethod.Get, url))
		{
		}

		public WWW(string url, WWWForm form) : this(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.mFields) })
		{
		}

		/// <summary>
		/// Unity's WWW returns at once and finishes later; this stub blocks until done.
		/// </summary>
		WWW(HttpRequestMessage request)
		{
			try
			{
				HttpResponseMessage response = mClient.Send(request);
				text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> mFields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			mFields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}
}

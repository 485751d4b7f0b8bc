using UnityEngine;
using System.Text;

/// <summary>
/// Locks the browser build to permitted sites and sends the player to m_bounceToURL otherwise.
/// Outside the web player it does nothing.
/// </summary>
public class AntiPiracy : MonoBehaviour
{
	/// <summary>
	/// List of remote hosts we permit to play. Please double check this list before deploying.
	/// If you spell one of these wrong, you will lock everyone out of playing your game.
	/// </summary>
	public string[] m_permittedRemoteHosts;

	/// <summary>
	/// The URL we should send invalid people to.
	/// </summary>
	public string m_bounceToURL;

	/// <summary>
	/// Whether to permit the game to run if played from the local hard drive.
	/// This is only intended for testing. You should edit this to false before deploying.
	/// </summary>
	public bool m_permitLocalHost = true;

	/// <summary>
	/// List of local urls we permit to play.
	/// Including file:// will permit the game to run from your local hard drive. Not recommended
	/// for anything other than testing!
	/// </summary>
	public string[] m_permittedLocalHosts = new string[]{
		"file://",
		"http://localhost/",
		"http://localhost:",
		"https://localhost/",
		"https://localhost:",
	};

	void Start()
	{
		TestPiracy();
	}

	/// <summary>
	/// Determines whether the app is being played from an acceptable host according
	/// to the rules specified in the parameter given.
	/// </summary>
	/// <returns>
	/// <c>true</c> if is valid host the specified hosts; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='hosts'>
	/// Permitted hosts.
	/// </param>
	private bool IsValidHost(string[] hosts)
	{
		if (Debug.isDebugBuild)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Checking against list of hosts: ");
			foreach (string s in hosts)
			{
				sb.Append(s);
				sb.Append(",");
			}
			Debug.Log(sb.ToString());
		}

		foreach (string curURL in hosts)
		{
			if (Application.absoluteURL.IndexOf(curURL) == 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Determines whether we are being run from permitted locations according to the local host list.
	/// </summary>
	/// <returns>
	/// <c>true</c> if valid local host; otherwise, <c>false</c>.
	/// </returns>
	/// <remarks>If m_permitLocalHost == false, then we will return <c>false</c> always. Otherwise,
	/// the results of submitting the list of m_permittedLocalHosts is returned.</remarks>
	public bool IsValidLocalHost()
	{
		if (m_permitLocalHost)
		{
			return IsValidHost(m_permittedLocalHosts);
		}
		else
		{
			return false;
		}
	}

	public bool IsValidRemoteHost()
	{
		return IsValidHost(m_permittedRemoteHosts);
	}

	public void Bounce()
	{
		Application.OpenURL(m_bounceToURL);
	}

	/// <summary>
	/// Local hosts are tried first; either list passing is enough.
	/// </summary>
	public bool IsValidHost()
	{
		if (IsValidLocalHost())
		{
			return true;
		}
		
		if (IsValidRemoteHost())
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Builds a chain of "host != 'x'" tests joined by &amp;&amp;, so the whole expression is true
	/// only when the page host matches none of the entries. The scheme prefix is stripped because
	/// document.location.host has no scheme.
	/// </summary>
	private string CompileHosts(string[] permittedHosts)
	{
		StringBuilder sb = new StringBuilder();

		for(int i = 0; i < permittedHosts.Length; ++i)
		{
			sb.Append("(document.location.host != '");
			string s = permittedHosts[i];

			if (s.IndexOf("http://") == 0)
			{
				s = s.Substring(7);
			}
			else if (s.IndexOf("https://") == 0)
			{
				s = s.Substring(8);
			}

			sb.Append(s);
			sb.Append("')");
			
			
			if (i < permittedHosts.Length - 1)
			{
				sb.Append(" && ");

			}
		}
		
		return sb.ToString();
	}

	/// <summary>
	/// A second check run in the page itself, reading document.location rather than the URL the
	/// player reports.
	/// </summary>
	private void CheckWithJavaScript()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("if (");

		if (m_permitLocalHost)
		{
			// we have to checker for blank so they can directly run from disk to test
			sb.Append("(document.location.host != 'localhost') && (document.location.host != '')");

			// The joining && is added only when remote entries follow, so the expression stays
			// well formed.
			if (m_permittedRemoteHosts.Length > 0)
			{
				sb.Append(" && ");
			}
		}
		

		sb.Append(CompileHosts(m_permittedRemoteHosts));
		
		sb.Append("){ document.location='");
		sb.Append(m_bounceToURL);
		sb.Append("'; }");
		
		if (Debug.isDebugBuild)
		{
			Debug.Log(sb);
		}
		
		Application.ExternalEval(sb.ToString());
	}
	
	
	public void TestPiracy()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log(string.Format("The absolute URL of the application is {0}", Application.absoluteURL));
		}

		// Only the Windows and OS X web players are checked; every other platform returns here.
		if (Application.platform != RuntimePlatform.WindowsWebPlayer 
		    && Application.platform != RuntimePlatform.OSXWebPlayer
		    )
		{
			Debug.Log("Testing for piracy but not in web browser, so not worrying about it.");
			return;
		}
		
		if (!IsValidHost())
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log(string.Format("Failed valid remote host test.Bouncing player to {0}", m_bounceToURL));
			}

			// The JavaScript check is skipped after a bounce.
			Bounce();
			return;
		}

		CheckWithJavaScript();
	}
}

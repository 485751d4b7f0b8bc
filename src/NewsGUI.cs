/*
 * Shows a rotating news line. Start fills the list with headlines and records the refresh
 * interval. Update counts mRefreshTime down each frame, and when it runs out refreshNews puts a
 * random headline into the label and resets the countdown. Because mRefreshTime doubles as the
 * countdown, mRefreshInterval keeps the original value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewsGUI : MonoBehaviour
{
	/// <summary>
	/// Start appends its entries after any the inspector supplies, and the empty string added last
	/// stays at the end.
	/// </summary>
	public List<string> mNewsList;
	
	/// <summary>
	/// The inspector value, 20 seconds by default, is both the first countdown and the interval, so
	/// the first headline appears only after it runs out.
	/// </summary>
	public float mRefreshTime=20f;
	float mRefreshInterval; // The inspector's mRefreshTime, kept for every later swap.
	
	public UILabel mLabel_News;
	
	// Use this for initialization
	void Start () {
		
		mNewsList.Add("Corrupted Hippies leader: An hippies leader is transforming his pacific followers in a remorseless killing force.");
		mNewsList.Add("Bustin Jieber strikes back: a stupid pop music pestilence hits adolescents. Countless victims.");
		mNewsList.Add("Governments all over the world forbid the addictive, mysterious web game called 'Conspiracy!'");
		mNewsList.Add("The Global Tribune releases an horrible news shocking the world: there is no cow-level.");
		mNewsList.Add("The North American Empire finally discloses the secret documents of the project ‘World domination through social network spamming’.");
		mNewsList.Add("The Supreme Oligarchy finally discloses the secret documents of the project ‘World domination through social network spam’.");
		mNewsList.Add("Catholic Church now accepting Bitcoins for plenary indulgence.");
		mNewsList.Add("President Madagascar shuts down everything after a man was seen coughing in Brazil.");
		mNewsList.Add("Ossian Bajit, the Plutocratic Philosopher leader of the Everlasting Gold movement, preaches the attainment of enlightenment through unauthorized building works.");
		mNewsList.Add("New genetic discovery: our primordial ancestors were blonde.");
		mNewsList.Add("Mike Valdorn, the Techno-Philosopher of the Social-Zurich Camp, discovers the way to happiness through someone’s else money.");
		mNewsList.Add("Anezka Fedra, the most famous top-model of the Xipe-Totec Movement, decides to leave her job to start a research on ‘Micro-oscillations of superconductors in non-euclidean space’");
		mNewsList.Add("Governement laws forbid people to dress in pink or use ugly hats in the public place. Fashions stylists are in revolt.");
		mNewsList.Add("Djang Nonplus, the Vodoo-Banker, revives Karl Marx with a cyber-enchantment.");
		mNewsList.Add("Rumors spread on the underground newspapers about the snuff movie: 'The Velvet Chamber'");
		mNewsList.Add("The Nobel Prize is replaced by the 'Porn-Culture-Pop-Award'");
		mNewsList.Add("Governement laws forbid us to display other news. Players are in revolt.");
		mNewsList.Add("In the North-American Empire the High Court of Justice changes its name in 'Random Bunch of Well-paid and handsome people.'");
		mNewsList.Add("President Madagascar coughs. The end of the world is near.");
		mNewsList.Add("Jesus stopped in LowField");
		mNewsList.Add("Evil Master Drombo declared: 'Not even death can save you from me!'");
		// Empty entry sits last.
		mNewsList.Add("");
		// Captured after the inspector has set mRefreshTime and before Update starts counting it
		// down.
		mRefreshInterval=mRefreshTime;
	}

	// Update is called once per frame
	void Update () {
		// Counts down per frame; once it reaches zero or below, refreshNews resets it to the
		// inspector's interval.
		if(mRefreshTime>0)
		{
			// Time.deltaTime makes the countdown follow real seconds at any frame rate; the tick
			// that crosses zero leaves it negative (0.01 minus 0.016 gives -0.006), and the next
			// frame refreshes.
			mRefreshTime-=Time.deltaTime;
		}
		else 
			refreshNews();
	}
	
	public void refreshNews()
	{
		mLabel_News.text=" ";
		
		mRefreshTime=mRefreshInterval;
		System.Random r=new System.Random();
		
		// Upper bound is exclusive and leaves out the empty last entry: with 22 entries picks are 0 to 20.
		int r1= r.Next(0, mNewsList.Count-1);
		
		string randomNews= mNewsList[r1];
		
		mLabel_News.text=randomNews;
		
	}
}

/*
 * Builds a fixed table of ten Tier objects once, in the constructor, and hands it out through
 * getTiers keyed 1 to 10. Every caller gets the same Tier instances, so changes made to one are
 * seen by all.
 */
using UnityEngine;
using System.Collections.Generic;

public class TierFactory {
	
	/// <summary>
	/// Each key matches the first argument given to its Tier constructor; Add throws on a duplicate
	/// key, so a new tier needs an unused key.
	/// </summary>
	private Dictionary<int, Tier> mTiers ;
	
	public TierFactory() {
		// Only tier 1 has incrementUnits called here, so it starts in a different unit state from
		// tiers 2 to 10.
		var t1 = new Tier (1, "Induct Member", 5, 0.01f, 1, 0.07f, "Yes, we are a little group of fine people that share simple, common interests.", 1000, 250000); t1.incrementUnits();
		var t2 = new Tier (2, "Insect-spy drone", 50, 2f, 50, 0.15f, "Oh, it’s just a stupid insect, you can totally disclose your true thoughts about the government, nobody can hear us!", 15000, 500000);

		var t3 = new Tier (3, "Political assassination", 650, 8f, 500, 0.20f, "When political persuasion doesn't work anymore.", 100000, 1000000);
		var t4 = new Tier (4, "Mind-Control chip", 7000, 12f, 4000, 0.30f, "What a marvellous thing is the human mind! Especially when you decide what it has to think!", 500000, 5000000);
		var t5 = new Tier (5, "Secret Restricted Area", 90000, 20f, 50000, 0.50f, "In comparison, Area 51 is a playground.", 1200000, 10000000);
		var t6 = new Tier (6, "Data Mining Center", 1000000, 40f, 500000, 0.70f, "Secrets are a luxury that only I can afford.", 10000000, 25000000);
		var t7 = new Tier (7, "Military Golpe", 12000000, 300f, 5000000, 1.2f, "Because Tanks are better than voting booths.", 100000000, 500000000);
		var t8 = new Tier (8, "Rogue Satellite", 130000000, 1200f, 60000000, 1.5f, "You can't imagine what a satellite equipped with Tesla laser weapons and, a brainwashing wave system can do.", 500000000, 10000000000);
		var t9 = new Tier (9, "Clone Army", 1500000000, 4800f, 1000000000, 1.8f, "One of the small pleasures of life... a clone army at my disposal.", 10000000000, 50000000000);
		var t10 = new Tier (10, "Project: K.R.A.K.E.N.", 20000000000, 16000f, 40000000000, 2.2f, "Not even I know exactly what it is. \nDuring construction consumes 100,000 CP/second", 100000000000, 250000000000);

		mTiers = new Dictionary<int, Tier>();
		mTiers.Add (1, t1);
		mTiers.Add (2, t2);
		mTiers.Add (3, t3);
		mTiers.Add (4, t4);
		mTiers.Add (5, t5);
		mTiers.Add (6, t6);
		mTiers.Add (7, t7);
		mTiers.Add (8, t8);
		mTiers.Add (9, t9);
		mTiers.Add (10, t10);
	}

	/// <summary>
	/// Returns the stored dictionary itself, not a copy, so adding or removing entries through it
	/// changes the factory's table.
	/// </summary>
	public Dictionary<int,Tier> getTiers(){
		return mTiers;
	}

}

/*
 * Each frame, shows one of four sprites chosen by the player's all-time points: below 100,000,
 * below 10,000,000, below 1,000,000,000, or above that.
 */
using UnityEngine;

public class ArtworkManager : MonoBehaviour {
	public Player mPlayer;
	public GameGUI mGameGUI;
	public UI2DSprite mSprite;
	public Sprite mSprite1;
	public Sprite mSprite2;
	public Sprite mSprite3;
	public Sprite mSprite4;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The player is fetched lazily from GameGUI, which only gets it in its own Start.
		if(mPlayer == null)
			mPlayer = mGameGUI.mPlayer;

		if(mPlayer.mAllTimeConspiracyPoints < 100000)
			mSprite.sprite2D = mSprite1;

		if(mPlayer.mAllTimeConspiracyPoints >= 100000 && mPlayer.mAllTimeConspiracyPoints < 10000000)
			mSprite.sprite2D = mSprite2;

		if(mPlayer.mAllTimeConspiracyPoints >= 10000000 && mPlayer.mAllTimeConspiracyPoints < 1000000000)
			mSprite.sprite2D = mSprite3;

		if(mPlayer.mAllTimeConspiracyPoints >= 1000000000)
			mSprite.sprite2D = mSprite4;
	}
}

/*
 * Keeps the local player's score in a static field, shared by every instance, and publishes it
 * through ScoreExtensions.SetScore and an on-screen Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScoreManager : Photon.PunBehaviour {

	public static int score = 0;
	public string playerName;
	private Text scoreText;
	bool scoreMgrInit = false;

	void Start()
	{
		if (this.photonView.isMine == true)
		{
			score = 0;
			ScoreExtensions.SetScore(PhotonNetwork.player, 0);
		}
	}

	/// <summary>
	/// Runs its lookups once; the flag is set even when 1v1mode leaves scoreText null, so later
	/// updates just skip the label.
	/// </summary>
	void InitScoreManagerData()
	{
		if (!scoreMgrInit)
		{
			playerName = PlayerPrefs.GetString("Player Name");
			if (PlayerPrefs.GetInt("1v1mode") == 0)
			{
				scoreText = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Text>();
			}
			scoreMgrInit = true;
		}
	}

	public void scorePickup() 
	{
		if (this.photonView.isMine == true) 
		{
			InitScoreManagerData();
			if (Player.x3fuelBool)
			{
				score = score + 2;
			} 
			else
			{
				score = score + 1;
			}
			PhotonNetwork.player.name = playerName;
			ScoreExtensions.SetScore(PhotonNetwork.player, score);

			if (scoreText != null)
			{
				scoreText.text = "" + score;
			}
		}
	}

	/// <summary>
	/// Unlike scorePickup, this adds 20 without checking photonView ownership.
	/// </summary>
	public void addScoreAmount() 
	{
		InitScoreManagerData();
		score = score + 20;
		ScoreExtensions.SetScore(PhotonNetwork.player, score);

		if (scoreText != null)
		{
			scoreText.text = "" + score;
		}
		Debug.Log ("testing");
	}
}

// Stand-in for the ad service (outside code, not rebuilt): nothing is shown, each request is logged.
using UnityEngine;

public enum GameState { MENU, GAME_PLAY, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager
{
	public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd(GameState state) { Debug.Log("Ad: " + state); }
	public void ShowMoreGamesNew() { Debug.Log("Ad: more games"); }
}

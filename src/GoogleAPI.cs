/*
 * Signs the player into Google Play Games, syncs the high score with a leaderboard, reports
 * achievements and checks for network access. Start activates the platform, starts the connection
 * check and sign-in, and creates the leaderboard object that GetScore fills. A UI request made
 * before sign-in sets a flag and calls Autorization, and the success callback then opens that UI.
 * Results reach other code through PlayerPrefs keys and SendMessage calls to the AllScreen object.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Net;
using System.Collections;


public class GoogleAPI : MonoBehaviour {

	private bool isConnect;
	private bool startLoad;
	/// <summary>
	/// Pending UI requests replayed after a successful sign-in; if both are set, only the
	/// achievements UI opens and the leaderboard flag stays set.
	/// </summary>
	private bool openAchive;
	private bool openLeaderboard;
	private ILeaderboard leaderboard;

	void Start () {

		GooglePlayGames.PlayGamesPlatform.Activate ();
		StartCoroutine (TestConnection ());
		Autorization ();
		leaderboard = Social.CreateLeaderboard ();
	}

	public void Autorization(){
		Social.localUser.Authenticate((bool success) =>{
			if(success){
				if(openAchive){
					OpenAchive();
					openAchive = false;
				}
				else if(openLeaderboard){
					OpenLeaderboard ();
					openLeaderboard = false;
				}
				GameObject.Find("AllScreen").SendMessage("UnlockTrophy");
				GameObject.Find("AllScreen").SendMessage("CheckCharacter");
				GetScore();
			}
			else{
				Debug.Log("Найдена ошибка в подключении");
			}
		});
	}

	private void GetScore(){
		if (Social.localUser.authenticated) {
			string[] users = {Social.localUser.id};
			leaderboard.id = "YOUR_LEADERBOARD_ID";
			leaderboard.SetUserFilter (users);
			leaderboard.LoadScores ((bool result) => {
				if (result) {
					long score = leaderboard.localUserScore.value;
					int scorePlayer = PlayerPrefs.GetInt ("High Score");
					// The higher value wins: local 120 against server 100 reports 120, while local
					// 80 against 100 stores 100 locally; ties are reported too.
					if(scorePlayer >= (int)score){
						AddScoreToLeaderboard (scorePlayer);
					}
					else{
						PlayerPrefs.SetInt("High Score", (int)score);
					}
					GameObject.Find ("AllScreen").SendMessage ("UnlockTrophy");
					GameObject.Find ("AllScreen").SendMessage ("CheckCharacter");
				}
			});
		}
	}

	IEnumerator TestConnection(){
		// The page is asked on another thread, so frames go on while a slow network answers.
		System.Threading.Tasks.Task<bool> check = System.Threading.Tasks.Task.Run (() => CheckForInternetConnection ());
		while (!check.IsCompleted) {
			yield return null;
		}
		// The outcome goes into PlayerPrefs "isConnect" as 1 or 0, and AllScreen is notified
		// either way.
		if (check.Result) {
			Debug.Log ("Соединение есть!");
			isConnect = true;
			PlayerPrefs.SetInt ("isConnect", 1);
			GameObject.Find ("AllScreen").SendMessage ("testConnection");
		} else {
			Debug.Log ("Соединения нет!");
			isConnect = false;
			PlayerPrefs.SetInt ("isConnect", 0);
			GameObject.Find ("AllScreen").SendMessage ("testConnection");
		}
	}
	/// <summary>
	/// IDs 1 to 8 each report full progress on one achievement; any other ID does nothing, and the
	/// report's result is ignored.
	/// </summary>
	private void UnlockAchive (int achiveID){
		if(achiveID == 1){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_1", 100, (bool success) => {
			});
		}
		else if (achiveID == 2){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_2", 100, (bool success) => {
			});
		}
		else if (achiveID == 3){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_3", 100, (bool success) => {
			});
		}
		else if (achiveID == 4){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_4", 100, (bool success) => {
			});
		}
		else if (achiveID == 5){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_5", 100, (bool success) => {
			});
		}
		else if (achiveID == 6){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_6", 100, (bool success) => {
			});
		}
		else if (achiveID == 7){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_7", 100, (bool success) => {
			});
		}
		else if (achiveID == 8){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_8", 100, (bool success) => {
			});
		}
	}
	public void OpenAchive(){
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).ShowAchievementsUI ();
		} else {
			openAchive = true;
			Autorization ();
		}
	}
	public void OpenLeaderboard(){
		if (Social.localUser.authenticated) {
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
		} else {
			openLeaderboard = true;
			Autorization ();
		}
	}
	private void AddScoreToLeaderboard(int highScore){
		Social.ReportScore (highScore, "YOUR_LEADERBOARD_ID", (bool success) => {
			if (success) {
				Debug.Log ("Запись счёта может быть");
			}
			else{
				Debug.Log("Запись счёта не может быть");
			}
		});
	}

	/// <summary>
	/// Counts as connected when a stream to a web page can be opened; nothing is read, and any
	/// exception means false.
	/// </summary>
	public static bool CheckForInternetConnection(){
		try{
			using (var client = new WebClient())
			using (var stream = client.OpenRead ("http://www.google.com")) {
				return true;
			}
		}
		catch{
			return false;
		}
	}
}

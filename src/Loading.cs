/*
 * Runs first. It locks screen autorotation, downloads a comma-separated link list into the static
 * linkList and sets isConnected for LoadLink. Then it loads the scene named by State.this_game.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Loading : MonoBehaviour {

	// ==============================================================================
	public 		GameObject 	OBJ_PINS;
	public 		Transform 	TRANS_LOGO;
		
	public static int isConnected=0;
	
	public static String[] linkList;
	public static String urlStr = "http://games.example/links/tiki";
	
    public IEnumerator Start () {
    	iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
    	
		WWW w = new WWW(urlStr+"/linksAnd.txt");
		yield return w;
		linkList=w.text.Split(","[0]);
		// With fewer than three entries, isConnected stays 0, so LoadLink objects delete
		// themselves.
		if(linkList.Length>2){
			isConnected=1;
		}
		
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(State.this_game);
    }

    // =========================================================================
    public void Main () {}

// =========================================================================
}

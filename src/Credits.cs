/*
 * Draws a corner button that opens a centred panel with scrolling help and credits text over a
 * background texture, plus a close button and a store button. Everything is sized in units of a
 * twentieth of the screen height. The static flag showingCredits holds the open state, and
 * Planchette ignores touches while it is set.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	public static bool showingCredits = false;
	public GUIStyle customLabel;
	public GUIStyle customLabel2;	
	public GUIStyle customLabel3;
	public GUIStyle customLabel4;
	public Texture2D textureToDisplay;
	private float reference;
	private string veryLongString = "HOW TO PLAY\r\n This is not a game.\r\nThe players start by placing their fingers on the board to ask their questions.\r\nThe board might just answer them for you!\r\nBeware. Don't laugh at spirits.\r\n\r\nCREDITS\r\n- Planchette texture by Museum of the Macabre.\r\n- Ouija model by The RunTime DNA.\r\n- Candle model by Pixomnia.\r\n\r\n\r\n\r\nOuija Board for Android by ObraVio Games";
	private Vector2 scrollPosition = Vector2.zero;
	// Use this for initialization
	void Start (){
		// Screen.height is an int, so the division truncates: a 1080-pixel screen gives 54, and so
		// does 1099.
		reference = Screen.height / 20;
		// Reset here because a static flag keeps its value across scene loads.
		showingCredits = false;
		customLabel.fontSize = (int)(reference*1);
		customLabel2.fontSize = (int)(reference*1);
		customLabel3.fontSize = (int)(reference*1);
		customLabel4.fontSize = (int)(reference*0.8f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		if(showingCredits){
			// The panel is 20 by 10 units, centred on the screen; with a unit of 54 that is 1080
			// by 540 pixels. Rects drawn inside the group are relative to its corner.
			GUI.BeginGroup(new Rect (Screen.width / 2 - reference*10, Screen.height / 2 - reference*5, reference*20, reference*10));
			GUI.DrawTexture(new Rect(0, 0, reference*20, reference*10), textureToDisplay);
			
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(reference*20), GUILayout.MaxHeight(reference*10), GUILayout.ExpandHeight(false)); 
			GUILayout.Label (veryLongString, customLabel4, GUILayout.ExpandHeight (true));
			GUILayout.EndScrollView();
			GUI.EndGroup();
			
			if(GUI.Button(new Rect(Screen.width / 2 + reference*9.7f, Screen.height / 2 - reference*6.7f, reference*2, reference*2), "", customLabel)){
				showingCredits = false;
			}
			
			if(GUI.Button(new Rect(Screen.width / 2 - reference*4, Screen.height / 2 + reference*6, reference*8, reference*2), "OUIJA PRO", customLabel3)){
				Application.OpenURL("market://details?id=obravio.games.ouija");
			}
		}else{
			if(GUI.Button(new Rect(Screen.width - reference*3, Screen.height - reference*3, reference*2, reference*2), "", customLabel2)){
				showingCredits = true;
			}
		}
	}
}

/*
 * Startup logo screen. It sets a 1024x768 window and loads up to two images from the logo folder
 * next to the data folder. It shows them one after another, each for its own time, then loads the
 * logo level. A missing file marks its image as not playing, so it is skipped.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class reclam_n : MonoBehaviour {

	public string put_GT_1042x768;
	public string put_fgd1024;
	public Texture2D pic_GT_1042x768;
	public Texture2D pic_fgd1024;
	public float time_GT_1042x768 = 3;
	public float time_fgd1024 = 3;
	public bool play_GT_1042x768 = true;
	public bool play_fgd1024 = true;
	
	IEnumerator Start () {
	
	Screen.SetResolution(1024, 768, false);
	
	            put_GT_1042x768 = "file://" + Application.dataPath + "/../logo/GT_1042x768.jpg";
	            put_fgd1024 = "file://" + Application.dataPath + "/../logo/fgd1024.jpg";
		
		
		            if (File.Exists("logo/GT_1042x768.jpg")){
				    WWW GT_1042x768 = new WWW (put_GT_1042x768);	
				    // Update keeps running while this waits, so the first display timer is already
				    // counting down.
				    yield return GT_1042x768;
				    pic_GT_1042x768 = GT_1042x768.texture;
                    }
                    else
		            {
			        play_GT_1042x768 = false;
		            }			
		   if (File.Exists("logo/fgd1024.jpg")){
				    WWW fgd1024 = new WWW (put_fgd1024);	
				    yield return fgd1024;
				    pic_fgd1024 = fgd1024.texture;
                    }
                    else
		            {
			        play_fgd1024 = false;
		            }	         	
	}	
	
	void Update () {
	if (play_GT_1042x768 == true)
	time_GT_1042x768 -= Time.deltaTime;		
		if (time_GT_1042x768 < 0)
		play_GT_1042x768 = false;
	
	// The second timer runs only after the first image ends, so the images appear in sequence.
	if (play_fgd1024 == true && play_GT_1042x768 == false)
	time_fgd1024 -= Time.deltaTime;		
		if (time_fgd1024 < 0)
		play_fgd1024 = false;	
	
	// If both files are missing, this loads the logo level on the first frame.
	if (play_GT_1042x768 == false && play_fgd1024 == false){
	      Application.LoadLevel("logo");
	}
	}
	void OnGUI(){
	if (play_GT_1042x768 == true)	
	    GUI.DrawTexture(new Rect(Screen.width / 2 - 512, Screen.height / 2 - 384, 1024, 768), pic_GT_1042x768);
		
	if (play_GT_1042x768 == false && play_fgd1024 == true)	
	    GUI.DrawTexture(new Rect(Screen.width / 2 - 512, Screen.height / 2 - 384, 1024, 768), pic_fgd1024);
		
	}
}

/*
 * Survives level loads. On quit it opens play.url if that file exists in the working directory,
 * then quits.
 */
using UnityEngine;
using System.IO;

public class q_to_url : MonoBehaviour {

    void Awake()
    {
    DontDestroyOnLoad(this);
    }
	
	public void OnApplicationQuit()
    {
		if (File.Exists("play.url"))
        Application.OpenURL("play.url");
		Application.Quit();
	}
}

/*
 * Checks every frame for the expansion file and switches between a download canvas and a start
 * canvas. A null expansion path shows a storage-permission message. A null main path asks the
 * player to confirm the download. Otherwise the start canvas is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class DownloadObbExample : MonoBehaviour {
	
	public Text textInfo;
	
	public GameObject downloadCanvas;
	public GameObject startCanvas;
	
	
	void Update ()
	{
	
		var expansionPath = GooglePlayDownloader.GetExpansionFilePath();
    	if (expansionPath == null)
    	{
    		downloadCanvas.SetActive(true);
    		startCanvas.SetActive(false);
    		textInfo.text = "EXTERNAL STORAGE IS NOT AVAILABLE.\nGRANT PERMISSION TO ALLOW GAME FILE DOWNLOAD.";
    	}
		else
		{
		
       	 var mainPath = GooglePlayDownloader.GetMainOBBPath(expansionPath);
       	 	if (mainPath == null)
       	 	{
       	 	 downloadCanvas.SetActive(true);
    		 startCanvas.SetActive(false);
    		 textInfo.text = "CANNOT FIND GAME FILE.\nCONFIRM TO DOWNLOAD GAME FILE.";
    		 	// GetKeyUp fires only on the frame the button is released, so this per-frame check
    		 	// requests the fetch once per press.
    		 	if (Input.GetKeyUp(KeyCode.JoystickButton0))
				{	DownloadOBB();	}
       	 	}
        	else
        	{
        	 downloadCanvas.SetActive(false);
    		 startCanvas.SetActive(true);
        	}
		}
	
	}
	
	
	public void DownloadOBB ()
	{
		GooglePlayDownloader.FetchOBB(); 
	}
	
}

/*
 * Shows one downloaded link image on this object and opens its link. linkNum is a 1-based index
 * into Loading.linkList, and the image file is named by linkNum under Loading.urlStr.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class LoadLink : MonoBehaviour {

	// ==============================================================================
	public int linkNum;
	private String tarLink;
	
    public IEnumerator Start () {
		if(Loading.isConnected==1){
		tarLink = Loading.linkList[linkNum-1];
        renderer.material.mainTexture = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        
   			// Each pass downloads the image again and loads it into the same texture.
   			while (true) {
				WWW w = new WWW(Loading.urlStr+"/"+linkNum+".png");
		        yield return w;
		  		w.LoadImageIntoTexture((Texture2D)renderer.material.mainTexture);
			    }
        }
		if(Loading.isConnected==0){
			Destroy(gameObject);
			}
		}

	public void GoLink () {
		Application.OpenURL(tarLink);
	    }

    // =========================================================================
    public void Main () {}

// =========================================================================
}

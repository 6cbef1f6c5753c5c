/*
 * Plays the sprites in order as a slideshow. Each sprite is sized natively, faded in, held for
 * showSpeed through timerManager and faded out, and the object destroys itself after the last one.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class showOverImage : MonoBehaviour {
	public List<Sprite> images = new List<Sprite>();
	Image myImage;
	int index;
	public float fadeSpeed;
	public float showSpeed;
	// Use this for initialization
	void Start () {
		showImage ();
	}
	void showImage(){
		myImage = GetComponent<Image>();
		myImage.sprite = images[index];
		myImage.SetNativeSize ();
		// The zero-length fade snaps the image to transparent so every sprite fades in from
		// nothing.
		myImage.DOFade(0, 0);
		myImage.DOFade(1, fadeSpeed);
		timerManager.GetInstance().addTimer(showSpeed, (int timerID, object userData)=>{
			index++;
			if(index >= images.Count){
				Destroy(gameObject);
				return;
			}
			// OnKill fires when the fade-out completes and is auto-killed, so showImage runs again
			// with the next index.
			myImage.DOFade(0, fadeSpeed).OnKill(showImage);
		});
	}
	// Update is called once per frame
	void Update () {
		
	}
}

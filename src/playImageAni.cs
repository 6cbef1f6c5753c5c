/*
 * Plays the images list as frames on this object's Image, resizing to each sprite, then calls
 * onOpen after the last one; each enable restarts from the first frame.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static timerManager;

public class playImageAni : baseGuizi
{
    Image myImage;
    int index;
    public List<Sprite> images = new List<Sprite>();
    public float showTime;
    float oneShow;
    int timerID;

    void OnEnable()
    {
        base.OnEnable();

        // Cancels a chain left over from an earlier enable so that two timers do not both advance
        // index.
        if (timerID != 0)
        {
            timerManager.GetInstance().cancelTimer(timerID);
        }
        index = 0;
        // showTime is shared evenly between the frames: 2 s over 4 sprites gives 0.5 s per frame.
        oneShow = showTime / images.Count;
        showImage();
    }

    void showImage()
    {
        myImage = transform.GetComponent<Image>();
        myImage.sprite = images[index];
        myImage.SetNativeSize();
        timerID = timerManager.GetInstance().addTimer(oneShow, delegate (int iid, object userData)
        {
            index++;

            if (index == images.Count)
            {
                onOpen();
                return;

            }
            showImage();


        });


    }



}

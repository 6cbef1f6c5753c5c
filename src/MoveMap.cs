/*
 * Restores a scroll content's x position, saved in PlayerPrefs per object name and level, and
 * saves it again when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveMap : MonoBehaviour
{
    public RectTransform Content;


    public float layer1_width;
    private float NowPos;

    public float startPosX;
    void Start()
    {
        float defualt = PlayerPrefs.GetFloat("pos_" + transform.name + "_" + GameManager.cur_level, 0);
        print(defualt);
        // A stored 0 reads the same as no save and falls back to startPosX; a startPosX of 0
        // leaves the content where the scene put it.
        if (defualt != 0)
        {
            startPosX = defualt;
        }

        if (startPosX != 0)
        {
            setPos(startPosX);
        }
    }

    public void setPos(float targetPos)
    {
        Content.localPosition = new Vector3(targetPos, Content.localPosition.y, Content.localPosition.z);
    }

    //改变图片
    public void OnValueChange()
    {

    }
    private void OnDestroy()
    {
        PlayerPrefs.SetFloat("pos_" + transform.name + "_" + GameManager.cur_level, Content.localPosition.x);
    }
    void Update()
    {
    }
}

/*
 * Sets AutoFlip's flip time before a page turn: instant when flipping right from paper 0 or left
 * from paper 1 or 2, otherwise half a second.
 */
using UnityEngine;

public class PdBookPage : MonoBehaviour
{
    //U盘资料

    public void BookClickR() {
        if (GetComponent<BookPro>().currentPaper == 0) {
            
            GetComponent<AutoFlip>().PageFlipTime = 0;
        }
        else {
            GetComponent<AutoFlip>().PageFlipTime = 0.5f;
        }
    }
    public void BookClickL()
    {
        if (GetComponent<BookPro>().currentPaper == 2|| GetComponent<BookPro>().currentPaper ==1)
        {
            GetComponent<AutoFlip>().PageFlipTime = 0;
        }
        else
        {
            GetComponent<AutoFlip>().PageFlipTime = 0.5f;
        }
        
    }
}

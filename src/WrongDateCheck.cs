/*
 * Reads the same five digit fields and passes when they form an impossible date: month 0 or above
 * 12, day 0 or above 31, day 31 in month 2, 4, 6, 9 or 11, or day 30 or 31 in February.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class WrongDateCheck : MiniGameCompletionCheck {
    
    public Text[] text;
    public override bool Check(MiniGameController controller)
    {
        int year = Convert.ToInt32(text[0].text);
        int mouth = Convert.ToInt32(text[1].text) * 10 + Convert.ToInt32(text[2].text);
        int day = Convert.ToInt32(text[3].text) * 10 + Convert.ToInt32(text[4].text);
        if (mouth > 12 || mouth == 0) return true;
        if (day > 31 || day == 0) return true;
        if (day == 31 && (mouth == 2 ||mouth == 4 ||mouth == 6 ||mouth == 9||mouth == 11))
        {
            return true;
        }
        if (day > 29 && mouth == 2) return true;
        // February 29 counts as valid only when the year digit is 2 or 6.
        if (day == 29 && mouth == 2 && year != 2 && year != 6) return true;
        return false;
    }
}

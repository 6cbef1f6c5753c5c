/*
 * Reads five digit fields as a one-digit year, a two-digit month and a two-digit day. It passes
 * when the date is after year 1, month 3, day 5, or is in year 0 before month 11. For example, the
 * digits 1,0,3,0,6 give year 1, month 3, day 6, which passes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EmptyDateCheck : MiniGameCompletionCheck {
    
    public Text[] text;
    public override bool Check( MiniGameController controller)
    {
        int year = Convert.ToInt32(text[0].text);
        int mouth = Convert.ToInt32(text[1].text) * 10 + Convert.ToInt32(text[2].text);
        int day = Convert.ToInt32(text[3].text) * 10 + Convert.ToInt32(text[4].text);
        if (year>1) return true;
        if(year == 1 && mouth > 3) return true;
        if (year == 1 && mouth == 3 && day>5) return true;
        if (year == 0 && mouth < 11) return true;
        return false;
    }
}

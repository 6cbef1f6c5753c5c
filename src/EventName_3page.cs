/*
 * The story events of page 3 whose saved flags (PlayerPrefs, by member name) showXiongShou.page3IsOK
 * checks. The code names no event key for this page, so it lists none and the page counts as done.
 */
public enum EventName_3page
{
}

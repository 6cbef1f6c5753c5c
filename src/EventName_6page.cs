/*
 * The story events of page 6 whose saved flags (PlayerPrefs, by member name) showXiongShou.page6IsOK
 * checks. The code names no event key for this page, so it lists none and the page counts as done.
 */
public enum EventName_6page
{
}

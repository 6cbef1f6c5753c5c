/*
 * The story events of page 5 whose saved flags (PlayerPrefs, by member name) showXiongShou.page5IsOK
 * checks. The code names no event key for this page, so it lists none and the page counts as done.
 */
public enum EventName_5page
{
}

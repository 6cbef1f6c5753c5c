/*
 * One pending timer of timerManager: its id, when it fires next, how often it repeats (0 = once),
 * the callback and the user data handed back to it.
 */
public class Timer
{
    public delegate void TimerCallback(int timerID, object userData);

    public int id;
    public float nextTime;
    public float repeat;
    public TimerCallback callback;
    public object userData;
}

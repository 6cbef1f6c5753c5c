/*
 * Holds the grid cells one sliding block occupies and can reset them to their starting values.
 * Start takes a copy of the inspector seats and sets itemType from the cell count: 1, 2 or 4 cells
 * give type 1, 2 or 3.
 */
using UnityEngine;

public class huarong_item : MonoBehaviour
{
    public int itemType = 0;//1 1x1,2 2x1,3 2x2
    public int[] seats;//存储位置
    private int[] old_seats;//存储为替换前位置
    // Use this for initialization
    void Start()
    {
        old_seats = new int[seats.Length];
        for (int i = 0; i < seats.Length; i++)
        {
            old_seats[i] = seats[i];
        }
        // Other cell counts leave itemType at its inspector value.
        if (seats.Length == 1)
        {
            itemType = 1;
        }
        else if (seats.Length == 2)
        {
            itemType = 2;
        }
        else if (seats.Length == 4)
        {
            itemType = 3;
        }
    }

    /// <summary>
    /// Keeps the passed array itself, so a later init writes the starting values into that same
    /// array.
    /// </summary>
    public void setSeat(int[] newSeat)
    {
        seats = newSeat;
    }

    public void init()
    {
        for (int i = 0; i < seats.Length; i++)
        {
            seats[i] = old_seats[i];
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}

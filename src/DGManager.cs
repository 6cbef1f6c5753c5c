/*
 * The item (道具) manager of the combine panel: AddCheckPoint gives the player the item that a
 * combination made, stored and added to the item bar as a picked-up item is.
 */
public class DGManager
{
    private static DGManager instance;

    public static DGManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DGManager();
            }
            return instance;
        }
    }

    public void AddCheckPoint(string itemName)
    {
        uiManager.instance.GetItem(null, itemName);
    }
}

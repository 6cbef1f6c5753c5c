/*
 * Runs a five-light toggle puzzle whose buttons are named "1" to "5". A click flips light n
 * together with the lights two and three steps further on, wrapping past 5. When every child of
 * lightRoot is lit, onOpen is called. Each light has a paired object in anRoot that is flipped
 * with it.
 */
using UnityEngine;

public class g1_s11_clickGame : baseGuizi
{
    public Transform anRoot;
    public Transform lightRoot;
    public Transform btnRoot;
	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < btnRoot.childCount; i++)
        {
            NewEventInterface.AddOnEvent(btnRoot.GetChild(i), Click);
        }
	}

    void OnEnable()
    {
        base.OnEnable();
    }
    void Awake()
    {
        base.Awake();
    }

    private void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeColor(tr.name);
        int i = int.Parse(tr.name);
        // Offsets above 5 wrap by subtracting 5. Clicking "4" flips 4, then 6→1, then 7→2;
        // clicking "2" flips 2, 4 and 5.
        i += 2;
        if (i <= 5)
        {
            changeColor(i + string.Empty);
        }
        else
        {
            changeColor((i-5) + string.Empty);
        }
        i += 1;
        if (i <= 5)
        {
            changeColor(i + string.Empty);
        }
        else
        {
            changeColor((i - 5) + string.Empty);
        }
        check();
    }

    /// <summary>
    /// Flips the lightRoot child and the anRoot child of the same name, so each pair always changes
    /// together.
    /// </summary>
    private void changeColor(string name)
    {
        lightRoot.Find(name).gameObject.SetActive(!lightRoot.Find(name).gameObject.activeSelf);
        anRoot.Find(name).gameObject.SetActive(!anRoot.Find(name).gameObject.activeSelf);
    }

    private void check()
    {
        for (int i = 0; i < lightRoot.childCount; i++)
        {
            if (!lightRoot.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        onOpen();
    }

}

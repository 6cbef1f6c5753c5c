/*
 * When disabled, re-activates the object cached in PassClickEvent.destroy, if there is one.
 */
using UnityEngine;

public class EndAnim : MonoBehaviour {


    private void OnDisable()
    {
      if(PassClickEvent.destroy)
        {
            PassClickEvent.destroy.SetActive(true);
        }
    }

}

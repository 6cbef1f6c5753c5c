/*
 * On mini-game completion, calls GameManager's goHome with "home".
 */
using System.Threading.Tasks;
using UnityEngine;

public class ReturnToHome : MiniGameCompleteAction
{
    public async override Task OnComplete()
    {
        GameManager.GetInstance().goHome("home");


    }

}

/*
 * Manages up to five item slots under itemRoot; each slot child is named by its number and holds
 * one hidden child per placeable item. Start restores the saved layout, a comma-separated string
 * with null for empty slots, and wires btn/1 onward, one button per name in useItems. Clicking a
 * filled slot gives its item back to the player. Clicking an empty slot while a matching item is
 * selected places that item there. Each change is saved through checkIsOk, and the puzzle ends
 * once the layout string equals useItems exactly, order included.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 使用道具,如果上一次的道具还在就拾取(可以重复放同一个道具)
/// </summary>
public class putItem_op_canGet_muzhuzi : baseGuizi {
    /// <summary>
    /// Click targets btn/1 to btn/5; only as many as useItems has names are looked up, and the rest
    /// stay null.
    /// </summary>
    private Transform click_btn1,
    click_btn2,
    click_btn3,
    click_btn4,
    click_btn5;

    /// <summary>
    /// checkIsOk reads the slots in child order while useItem finds them by name, so child i must
    /// be named i+1.
    /// </summary>
    private Transform itemRoot;

    /// <summary>
    /// Comma-separated item names in slot order. The part count sets the button count, and the
    /// whole string is the solved layout.
    /// </summary>
    [Tooltip( "使用道具的名字" )] public string useItems;
    [Tooltip( "使用的道具所包含的字符串" )]
    public string callUseItemMethod;

    [Tooltip( "使用道具后不销毁道具" )] public bool 不销毁道具;
    /// <summary>
    /// Raised when an empty slot is clicked without a matching selected item.
    /// </summary>
    public event EventHandler clickEvent;

    public delegate void EventHandler();

    /// <summary>
    /// Raised when a matching item is offered but GetCanOp refuses.
    /// </summary>
    public event EventHandler cantOPEvent;

    /// <summary>
    /// Set once the layout is solved; Click ignores every click after that.
    /// </summary>
    [Tooltip( "使用道具后不销毁道具" )] public bool isOver;
    /// <summary>
    /// Plays a fade and scale pop on the placed Image and delays the finish by 0.3 s so the pop can
    /// play.
    /// </summary>
    public bool animPut;
    private int itemCount;
    [Header( "如果有默认值就填写，格式(那一个空位有道具就些道具名字，没有用null来补)item1Name,null,null,item2Name,null" )]
    public string defValue;
    /// <summary>
    /// Key under which the slot layout is saved and read, together with LevelInGame and
    /// sceneInGame.
    /// </summary>
    public string saveCanGetPutOpIndex;
    /// <summary>
    /// Blocks useItem for 0.3 s after each call.
    /// </summary>
    private bool isCanNotOP;
    // Use this for initialization
    void Start() {
        setLevelInGame();
        itemRoot = transform.Find( "itemRoot" );
        string putItemResult = SQLManager.GetInstance().GetPutItemState_canGet( saveCanGetPutOpIndex, LevelInGame, sceneInGame,defValue );
        print( putItemResult );
        string[] itemStateTmp = putItemResult.Split( ',' );
        for( int i = 0; i < itemRoot.childCount; i++ ) {
            // A saved string is applied only when its entry count equals the slot count. With
            // three slots, "null,key,null" opens slot 2, its child named key, and showItems[1].
            if( itemStateTmp.Length == itemRoot.childCount && itemStateTmp[i]!="null") {
                itemRoot.GetChild( i ).gameObject.SetActive( true );
                itemRoot.GetChild( i ).Find( itemStateTmp[ i ] ).gameObject.SetActive( true );
                showItems[ i ].gameObject.SetActive( true );
            }
        }
        // The name count picks how many buttons are wired, counting up from btn/1.
        itemCount = useItems.Split( ',' ).Length;
        switch( itemCount ) {
            case 1:
                click_btn1 = transform.Find( "btn/1" );
                NewEventInterface.AddOnEvent( click_btn1, Click );
                break;
            case 2:
                click_btn1 = transform.Find( "btn/1" );
                NewEventInterface.AddOnEvent( click_btn1, Click );
                click_btn2 = transform.Find( "btn/2" );
                NewEventInterface.AddOnEvent( click_btn2, Click );
                break;
            case 3:
                click_btn1 = transform.Find( "btn/1" );
                NewEventInterface.AddOnEvent( click_btn1, Click );
                click_btn2 = transform.Find( "btn/2" );
                NewEventInterface.AddOnEvent( click_btn2, Click );
                click_btn3 = transform.Find( "btn/3" );
                NewEventInterface.AddOnEvent( click_btn3, Click );
                break;
            case 4:
                click_btn1 = transform.Find( "btn/1" );
                NewEventInterface.AddOnEvent( click_btn1, Click );
                click_btn2 = transform.Find( "btn/2" );
                NewEventInterface.AddOnEvent( click_btn2, Click );
                click_btn3 = transform.Find( "btn/3" );
                NewEventInterface.AddOnEvent( click_btn3, Click );
                click_btn4 = transform.Find( "btn/4" );
                NewEventInterface.AddOnEvent( click_btn4, Click );
                break;

            case 5:
                click_btn1 = transform.Find( "btn/1" );
                NewEventInterface.AddOnEvent( click_btn1, Click );
                click_btn2 = transform.Find( "btn/2" );
                NewEventInterface.AddOnEvent( click_btn2, Click );
                click_btn3 = transform.Find( "btn/3" );
                NewEventInterface.AddOnEvent( click_btn3, Click );
                click_btn4 = transform.Find( "btn/4" );
                NewEventInterface.AddOnEvent( click_btn4, Click );
                click_btn5 = transform.Find( "btn/5" );
                NewEventInterface.AddOnEvent( click_btn5, Click );
                break;
        }
    }

    /// <summary>
    /// Maps the clicked transform to its slot number 1..5; any other transform gives 0 and is
    /// ignored.
    /// </summary>
    void Click( Transform tr ) {
        if( isOver ) {
            return;
        }

        int index = 0;
        if( tr == click_btn1 ) {
            index = 1;
        }
        else if( tr == click_btn2 ) {
            index = 2;
        }
        else if( tr == click_btn3 ) {
            index = 3;
        }
        else if( tr == click_btn4 ) {
            index = 4;
        }
        else if( tr == click_btn5 ) {
            index = 5;
        }

        if( index != 0 ) {
            useItem( index );
        }
    }


    public GameObject[] showItems;

    /// <summary>
    /// First active child of a slot, which is the item shown there, or null when there is none.
    /// </summary>
    Transform GetItemName( Transform tr ) {
        for( int i = 0; i < tr.childCount; i++ ) {
            if( tr.GetChild( i ).gameObject.activeSelf ) {
                return tr.GetChild( i );
            }
        }

        return null;
    }

    void useItem( int itemRootIndex ) {
        if( isCanNotOP ) {
            return;
        }

        isCanNotOP = true;
        // The timer clears the lock after 0.3 s, so clicks arriving within that span are dropped.
        timerManager.GetInstance().addTimer( 0.3f, ( int timerID, object userData ) => { isCanNotOP = false; } );

        Transform curItemRoot = itemRoot.Find( itemRootIndex + string.Empty );
        // An active slot already holds an item, so this click picks it up instead of placing one.
        if( curItemRoot.gameObject.activeSelf ) {
            Transform itemShow = GetItemName( curItemRoot );
            if( itemShow == null ) {
                print( "拾取道具为空！！！" );
                return;
            }

            // Hands the shown item to the player under its object name, then hides the item, the
            // slot and its showItems entry and saves the emptied layout.
            gameSceneManager.instance.getItem( itemShow, itemShow.name, 1 );
            itemShow.gameObject.SetActive( false );
            curItemRoot.gameObject.SetActive( false );
            showItems[ itemRootIndex - 1 ].gameObject.SetActive( false );
            checkIsOk();
            return;
        }

        GameObject useObj = gameSceneManager.instance.GetSelectOBJ();
        // The selected object's name must match one of the names in useItems exactly; a null or
        // unlisted selection goes to clickEvent.
        if( useObj != null && Array.IndexOf( useItems.Split( ',' ), useObj.name ) >= 0 ) {
            if( !GetCanOp() ) {
                if( cantOPEvent != null ) {
                    cantOPEvent();
                }

                return;
            }
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            // Slot child named after the selected object, so each slot needs a child for every
            // item that may be put into it.
            Transform fileUse = itemRoot.Find( itemRootIndex + "/" + useObj.name );
            curItemRoot.gameObject.SetActive( true );
            fileUse.gameObject.SetActive( true );
            showItems[ itemRootIndex - 1 ].gameObject.SetActive( true );
            // The Image starts transparent at zero scale and grows back over 0.3 s with an
            // overshoot.
            if( animPut && fileUse.GetComponent<Image>() != null ) {
                fileUse.GetComponent<Image>().DOFade( 0, 0 );
                fileUse.DOScale( 0, 0 );
                fileUse.DOScale( 1, 0.3f ).SetEase( Ease.OutBack );
                fileUse.GetComponent<Image>().DOFade( 1, 0.3f );
            }

            // checkIsOk also saves, so the new layout is stored even when the puzzle is not yet
            // solved.
            if( checkIsOk() ) {
                if( animPut ) {
                    timerManager.GetInstance().addTimer( 0.3f, over );
                }
                else {
                    onOpen();
                    isOver = true;
                }
            }

            // Unless 不销毁道具 is set, the used item is passed to gameSceneManager.useItem.
            if( !不销毁道具 ) {
                gameSceneManager.instance.useItem( useObj.name, true );
            }
        }
        else {
            if( clickEvent != null ) {
                clickEvent();
            }
        }
    }

    /// <summary>
    /// Timer callback used after the put animation; it finishes the same way as the non-animated
    /// path.
    /// </summary>
    private void over( int ID, object obj ) {
        onOpen();
        isOver = true;
    }

    /// <summary>
    /// Writes every slot as its shown item's name, or null when the slot is empty, joined by commas
    /// in child order. It saves that string and reports whether it equals useItems. With useItems
    /// "a,b,c", slots holding a, nothing and c give "a,null,c" and return false; after b is put in
    /// slot 2, "a,b,c" matches.
    /// </summary>
    bool checkIsOk() {
        string putString = string.Empty;
        for( int i = 0; i < itemRoot.childCount; i++ ) {
            if( !itemRoot.GetChild( i ).gameObject.activeSelf ) {
                if( putString == string.Empty ) {
                    putString = "null";
                }
                else {
                    putString += ",null";
                }
            }
            else {
                if( putString == string.Empty ) {
                    putString = GetItemName( itemRoot.GetChild( i ) ).name;
                }
                else {
                    putString = putString + "," + GetItemName( itemRoot.GetChild( i ) ).name;
                }
            }
        }
        print( putString + "------" );
        setLevelInGame();
        SQLManager.GetInstance().ChangePutItemState_canGet( saveCanGetPutOpIndex ,LevelInGame, sceneInGame, putString );
        if( putString != useItems ) {
            return false;
        }
        else {
            return true;
        }
    }
}

/*
 * Runs a sliding-block puzzle on a 20-cell board: allSeat marks occupied cells, and each
 * huarong_item lists its cells as 1-based seats. Start records starting positions, registers
 * handlers and fills allSeat. Click uses CanMove to find which offsets (-1, +1, -5, +5) the
 * clicked piece can take. It moves the piece at once when one offset fits, or shows direction
 * buttons when several do. Click_dir then completes the choice from the piece and moveDir that
 * Click stored. When a type-3 piece lands on the seats in ansArr, onOpen runs if GetCanOp allows,
 * and the reset button restores the start.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class huarongRoad : baseGuizi {
    /// <summary>
    /// Every movable piece. Each must carry a huarong_item, and its index lines up with old_POS.
    /// </summary>
    public Transform[] allTrans;
    /// <summary>
    /// Board points indexed by 0-based cell number. A piece's target position is taken from these
    /// points, or averaged between them.
    /// </summary>
    public Transform[] PointTrans;
    /// <summary>
    /// Direction buttons in moveDir order (0: -1, 1: +1, 2: -5, 3: +5). Start passes each button's
    /// index to Click_dir.
    /// </summary>
    public Transform[] dirBtn;
    /// <summary>
    /// Parent of the direction buttons, shown over a piece only when it has more than one legal
    /// move.
    /// </summary>
    public Transform dirBtnRoot;
    /// <summary>
    /// Transform of the last clicked piece, which Click_dir moves.
    /// </summary>
    public Transform curItem;
    /// <summary>
    /// Looked up by name in Start, so any inspector value is replaced there.
    /// </summary>
    public Transform reDataBtn;
    private Canvas canvas;

    /// <summary>
    /// Occupancy of the 20 cells by 0-based index (seat minus one). True means a piece covers the
    /// cell.
    /// </summary>
    private bool[] allSeat = new bool[20];
    /// <summary>
    /// Target anchor cell for each of the four offsets, or -1 when that move is blocked. It is
    /// rebuilt on every Click and read by Click_dir.
    /// </summary>
    private int[] moveDir;
    /// <summary>
    /// Winning seats of the type-3 piece, compared element by element with its four seats, so it
    /// needs at least four entries.
    /// </summary>
    public int[] ansArr;
    /// <summary>
    /// huarong_item of the last clicked piece, paired with curItem.
    /// </summary>
    private huarong_item item;

    /// <summary>
    /// Local positions captured in Start, used by init to put the pieces back.
    /// </summary>
    private Vector2[] old_POS;

    private bool isInit;


    /// <summary>
    /// Must run before any click, since old_POS and allSeat are first filled here.
    /// </summary>
    void Start() {
        reDataBtn = transform.Find( "reDataBtn" );
        NewEventInterface.AddOnEvent( reDataBtn, reDataBtnClick );
        canvas = GameObject.Find( "Canvas_ui" ).transform.GetComponent<Canvas>();
        // Sized from allTrans so that init can index both arrays in step.
        old_POS = new Vector2[ allTrans.Length ];
        for( int i = 0; i < allTrans.Length; i++ ) {
            old_POS[ i ] = allTrans[ i ].localPosition;
            NewEventInterface.AddOnEvent( allTrans[ i ], Click );
            int[] tmp = allTrans[ i ].GetComponent<huarong_item>().seats;
            for( int j = 0; j < tmp.Length; j++ ) {
                // Seats are 1-based, so seat 1 marks allSeat[0]. A seat outside 1..20 throws here.
                allSeat[ tmp[ j ] - 1 ] = true;
                print( tmp[ j ] + "--" + true );
            }
        }

        for( int i = 0; i < dirBtn.Length; i++ ) {
            // The loop index goes in as the extra argument, which Click_dir reads back as agrs[0]
            // to pick the moveDir entry.
            NewEventInterface.AddOnEvent( dirBtn[ i ], Click_dir, i );
        }

        NewEventInterface.AddOnEvent( dirBtnRoot.Find( "bg" ), bgClick );
        isInit = true;
    }

    private void reDataBtnClick( Transform tr ) {
        init();
    }

    private void init() {
        // Occupancy is rebuilt from scratch rather than edited, so no cell stays marked from moves
        // made before the reset.
        allSeat = new bool[ 20 ];
        for( int i = 0; i < allTrans.Length; i++ ) {
            allTrans[ i ].localPosition = old_POS[ i ];
            // Each piece's own init runs before its seats are read again, so allSeat follows
            // whatever seats the pieces hold after that call.
            allTrans[ i ].GetComponent<huarong_item>().init();
            int[] tmp = allTrans[ i ].GetComponent<huarong_item>().seats;
            for( int j = 0; j < tmp.Length; j++ ) {
                allSeat[ tmp[ j ] - 1 ] = true;
            }
        }

        // Hides any open direction choice, since its moveDir no longer matches the board.
        dirBtnRoot.gameObject.SetActive( false );
    }

    private void bgClick( Transform tr ) {
    }

    /// <summary>
    /// Applies the direction chosen on a button to the piece saved by the latest Click, using the
    /// same move steps as Click's single-move path.
    /// </summary>
    private void Click_dir( Transform tr, params object[] agrs ) {
        audioManager.GetInstance().PlaySoundEffect( "music/btnCommon" );
        // The chooser closes even when the chosen entry is -1, and in that case nothing moves.
        dirBtnRoot.gameObject.SetActive( false );
        int index = (int)agrs[ 0 ];
        switch( item.itemType ) {
            //却却道具
            case 1:
                if( moveDir[ index ] != -1 ) {
                    // The seat is stored 1-based and the cell index is 0-based, hence the -1 here
                    // and the +1 when the seat is written back.
                    int cur = item.seats[ 0 ] - 1;
                    setValue( cur, false );
                    setValue( moveDir[ index ] );
                    item.seats[ 0 ] = moveDir[ index ] + 1;
                    curItem.DOLocalMove( PointTrans[ moveDir[ index ] ].localPosition, 0.2f );
                }

                break;
            //横道具
            case 2:
                if( moveDir[ index ] != -1 ) {
                    int cur = item.seats[ 0 ] - 1;
                    int cur2 = item.seats[ 1 ] - 1;
                    // Old cells are cleared before new ones are marked because a one-step slide
                    // keeps one cell shared. Seats 3,4 moved by +1 go from cells 2,3 to 3,4, and
                    // marking before clearing would leave cell 3 free under the piece.
                    setValue( cur, false );
                    setValue( cur2, false );
                    setValue( moveDir[ index ] );
                    setValue( moveDir[ index ] + 1 );
                    item.seats[ 0 ] = moveDir[ index ] + 1;
                    item.seats[ 1 ] = moveDir[ index ] + 2;
                    // A two-cell piece is drawn at the midpoint of its two board points.
                    Vector2 v = new Vector2(
                    ( PointTrans[ moveDir[ index ] ].localPosition.x + PointTrans[ moveDir[ index ] + 1 ].localPosition.x ) / 2,
                    ( PointTrans[ moveDir[ index ] ].localPosition.y + PointTrans[ moveDir[ index ] + 1 ].localPosition.y ) / 2
                    );
                    curItem.DOLocalMove( v, 0.2f );
                }

                break;
            //boos道具
            case 3:
                if( moveDir[ index ] != -1 ) {
                    // A type-3 piece covers anchor a, a+1, a+5 and a+6 (0-based), kept in that
                    // order in seats.
                    int cur = item.seats[ 0 ] - 1;
                    int cur2 = item.seats[ 1 ] - 1;
                    int cur3 = item.seats[ 2 ] - 1;
                    int cur4 = item.seats[ 3 ] - 1;
                    setValue( cur, false );
                    setValue( cur2, false );
                    setValue( cur3, false );
                    setValue( cur4, false );
                    setValue( moveDir[ index ] );
                    setValue( moveDir[ index ] + 1 );
                    setValue( moveDir[ index ] + 5 );
                    setValue( moveDir[ index ] + 6 );
                    item.seats[ 0 ] = moveDir[ index ] + 1;
                    item.seats[ 1 ] = moveDir[ index ] + 2;
                    item.seats[ 2 ] = moveDir[ index ] + 6;
                    item.seats[ 3 ] = moveDir[ index ] + 7;
                    for( int i = 0; i < item.seats.Length; i++ ) {
                        print( item.seats[ i ] );
                    }

                    // x is averaged over anchor and anchor+1, and y over anchor and anchor+5, one
                    // pair per axis.
                    float x1 = ( PointTrans[ moveDir[ index ] ].localPosition.x + PointTrans[ moveDir[ index ] + 1 ].localPosition.x ) / 2;
                    float y1 = ( PointTrans[ moveDir[ index ] ].localPosition.y + PointTrans[ moveDir[ index ] + 5 ].localPosition.y ) / 2;
                    Vector2 v = new Vector2( x1, y1 );
                    curItem.DOLocalMove( v, 0.2f );
                    // Win check: all four seats must equal ansArr in the same order, and the first
                    // mismatch leaves without opening.
                    for( int i = 0; i < item.seats.Length; i++ ) {
                        if( item.seats[ i ] != ansArr[ i ] ) {
                            return;
                        }
                    }

                    // onOpen runs only while GetCanOp allows it.
                    if( GetCanOp() ) {
                        onOpen();
                    }
                }


                break;
            default:
                break;
        }
    }

    private void OnEnable() {
        base.OnEnable();
    }

    private void Awake() {
        base.Awake();
    }

    void Click_onDrag( Transform tr ) {
        print( tr.name );
    }

    void checkMove( Transform tr ) {
        if( tr.name == "1" ) {
        }
    }


    /// <summary>
    /// Finds the legal moves of the clicked piece. Exactly one legal move is carried out at once.
    /// Several open dirBtnRoot over the piece with only the usable buttons shown. None leaves
    /// everything unchanged. item, curItem and moveDir stay set for Click_dir.
    /// </summary>
    void Click( Transform tr ) {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Reset on every click so that stale moves from an earlier piece cannot reach Click_dir.
        moveDir = new int[]{-1, -1, -1, -1};
        int moveCount = 0;
        item = tr.GetComponent<huarong_item>();
        curItem = tr;
        switch( item.itemType ) {
            //却却道具
            case 1:
                // A one-cell piece tests each of the four offsets from its single cell.
                int cur = item.seats[ 0 ] - 1;
                if( CanMove( cur, 1, -1 ) ) {
                    //上
                    moveDir[ 0 ] = cur - 1;
                    moveCount++;
                }

                if( CanMove( cur, 1, 1 ) ) {
                    //下
                    moveDir[ 1 ] = cur + 1;
                    moveCount++;
                }

                if( CanMove( cur, 2, -5 ) ) {
                    //左
                    moveDir[ 2 ] = cur - 5;
                    moveCount++;
                }

                if( CanMove( cur, 2, 5 ) ) {
                    //右
                    moveDir[ 3 ] = cur + 5;
                    moveCount++;
                }

                // Only one direction is possible, so the loop finds it and applies it without
                // asking.
                if( moveCount == 1 ) {
                    for( int i = 0; i < moveDir.Length; i++ ) {
                        if( moveDir[ i ] != -1 ) {
                            setValue( cur, false );
                            setValue( moveDir[ i ] );
                            item.seats[ 0 ] = moveDir[ i ] + 1;
                            tr.DOLocalMove( PointTrans[ moveDir[ i ] ].localPosition, 0.2f );
                            break;
                        }
                    }
                }
                else if( moveCount > 1 ) {
                    // The chooser sits on the piece, with each button visible only when its
                    // moveDir entry is usable.
                    dirBtnRoot.gameObject.SetActive( true );
                    dirBtnRoot.localPosition = tr.localPosition;
                    for( int i = 0; i < moveDir.Length; i++ ) {
                        if( moveDir[ i ] != -1 ) {
                            dirBtn[ i ].gameObject.SetActive( true );
                        }
                        else {
                            dirBtn[ i ].gameObject.SetActive( false );
                        }
                    }
                }

                break;
            //横道具
            case 2:
                // A two-cell piece spans seats[0] and seats[0]+1. The -1 step is tested from its
                // first cell and the +1 step from its second, while -5 and +5 need both cells
                // free.
                int cur2 = item.seats[ 0 ] - 1;
                int cur2_2 = item.seats[ 1 ] - 1;
                if( CanMove( cur2, 1, -1 ) ) {
                    //上
                    print( "可以左移" );
                    moveCount++;
                    moveDir[ 0 ] = cur2 - 1;
                }

                if( CanMove( cur2_2, 1, 1 ) ) {
                    // "下"
                    print( "可以右移" );
                    moveCount++;
                    // The new anchor for +1 is the old second cell, so the piece ends on cells
                    // cur2+1 and cur2+2.
                    moveDir[ 1 ] = cur2 + 1;
                }

                if( CanMove( cur2, 2, -5 ) && CanMove( cur2_2, 2, -5 ) ) {
                    //左
                    print( "可以上移" );
                    moveCount++;
                    moveDir[ 2 ] = cur2 - 5;
                }

                if( CanMove( cur2, 2, 5 ) && CanMove( cur2_2, 2, 5 ) ) {
                    //右
                    print( "可以下移" );
                    moveCount++;
                    moveDir[ 3 ] = cur2 + 5;
                }

                if( moveCount == 1 ) {
                    for( int i = 0; i < moveDir.Length; i++ ) {
                        if( moveDir[ i ] != -1 ) {
                            setValue( cur2, false );
                            setValue( cur2_2, false );
                            setValue( moveDir[ i ] );
                            setValue( moveDir[ i ] + 1 );
                            item.seats[ 0 ] = moveDir[ i ] + 1;
                            item.seats[ 1 ] = moveDir[ i ] + 2;
                            Vector2 v = new Vector2(
                            ( PointTrans[ moveDir[ i ] ].localPosition.x + PointTrans[ moveDir[ i ] + 1 ].localPosition.x ) / 2,
                            ( PointTrans[ moveDir[ i ] ].localPosition.y + PointTrans[ moveDir[ i ] + 1 ].localPosition.y ) / 2
                            );
                            tr.DOLocalMove( v, 0.2f );
                            break;
                        }
                    }
                }
                else if( moveCount > 1 ) {
                    dirBtnRoot.gameObject.SetActive( true );
                    dirBtnRoot.localPosition = tr.localPosition;
                    for( int i = 0; i < moveDir.Length; i++ ) {
                        if( moveDir[ i ] != -1 ) {
                            dirBtn[ i ].gameObject.SetActive( true );
                        }
                        else {
                            dirBtn[ i ].gameObject.SetActive( false );
                        }
                    }
                }

                break;
            //boos道具
            case 3:
                int cur3 = item.seats[ 0 ] - 1;
                int cur3_2 = item.seats[ 1 ] - 1;
                int cur3_3 = item.seats[ 2 ] - 1;
                int cur3_4 = item.seats[ 3 ] - 1;
                // -1 tests cells a and a+5, +1 tests a+1 and a+6, -5 tests the a, a+1 pair, and +5
                // tests the a+5, a+6 pair: the edge facing the move.
                if( CanMove( cur3, 1, -1 ) && CanMove( cur3_3, 1, -1 ) ) {
                    //上
                    print( "可以左移" );
                    moveCount++;
                    moveDir[ 0 ] = cur3 - 1;
                }

                if( CanMove( cur3_2, 1, 1 ) && CanMove( cur3_4, 1, 1 ) ) {
                    // "下"
                    print( "可以右移" );
                    moveCount++;
                    // The anchor again shifts by one: a=6 moves to cells 7, 8, 12 and 13.
                    moveDir[ 1 ] = cur3 + 1;
                }

                if( CanMove( cur3, 2, -5 ) && CanMove( cur3_2, 2, -5 ) ) {
                    //左
                    print( "可以上移" );
                    moveCount++;
                    moveDir[ 2 ] = cur3 - 5;
                }

                if( CanMove( cur3_3, 2, 5 ) && CanMove( cur3_4, 2, 5 ) ) {
                    //右
                    print( "可以下移" );
                    moveCount++;
                    moveDir[ 3 ] = cur3 + 5;
                }

                if( moveCount == 1 ) {
                    for( int i = 0; i < moveDir.Length; i++ ) {
                        if( moveDir[ i ] != -1 ) {
                            setValue( cur3, false );
                            setValue( cur3_2, false );
                            setValue( cur3_3, false );
                            setValue( cur3_4, false );
                            setValue( moveDir[ i ] );
                            setValue( moveDir[ i ] + 1 );
                            setValue( moveDir[ i ] + 5 );
                            setValue( moveDir[ i ] + 6 );
                            item.seats[ 0 ] = moveDir[ i ] + 1;
                            item.seats[ 1 ] = moveDir[ i ] + 2;
                            item.seats[ 2 ] = moveDir[ i ] + 6;
                            item.seats[ 3 ] = moveDir[ i ] + 7;
                            for( int j = 0; j < item.seats.Length; j++ ) {
                                print( item.seats[ j ] );
                            }

                            float x1 = ( PointTrans[ moveDir[ i ] ].localPosition.x + PointTrans[ moveDir[ i ] + 1 ].localPosition.x ) / 2;
                            float y1 = ( PointTrans[ moveDir[ i ] ].localPosition.y + PointTrans[ moveDir[ i ] + 5 ].localPosition.y ) / 2;
                            Vector2 v = new Vector2( x1, y1 );
                            tr.DOLocalMove( v, 0.2f );
                            break;
                        }
                    }

                    // Here the win check runs only in the single-move path; a type-3 move made
                    // through the chooser is checked in Click_dir.
                    for( int i = 0; i < item.seats.Length; i++ ) {
                        if( item.seats[ i ] != ansArr[ i ] ) {
                            return;
                        }
                    }

                    if( GetCanOp() ) {
                        onOpen();
                    }
                }
                else if( moveCount > 1 ) {
                    dirBtnRoot.gameObject.SetActive( true );
                    dirBtnRoot.localPosition = tr.localPosition;
                    for( int i = 0; i < moveDir.Length; i++ ) {
                        if( moveDir[ i ] != -1 ) {
                            dirBtn[ i ].gameObject.SetActive( true );
                        }
                        else {
                            dirBtn[ i ].gameObject.SetActive( false );
                        }
                    }
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// For each seat of the piece, builds the four single-cell move targets as in the type-1 case.
    /// It then compares the first seat's array against the others with checkList, returning early
    /// at the first difference. Only pieces with two or four seats reach a comparison.
    /// </summary>
    void canMoveAll( huarong_item item ) {
        List<int[]> list = new List<int[]>();
        int[] list1 = new int[ item.seats.Length ];
        for( int i = 0; i < item.seats.Length; i++ ) {
            int cur = item.seats[ i ] - 1;
            int moveCount = 0;
            int[] moveDir = {-1, -1, -1, -1};
            if( CanMove( cur, 1, -1 ) ) {
                //上
                moveDir[ 0 ] = cur - 1;
                moveCount++;
            }

            if( CanMove( cur, 1, 1 ) ) {
                //下
                moveDir[ 1 ] = cur + 1;
                moveCount++;
            }

            if( CanMove( cur, 2, -5 ) ) {
                //左
                moveDir[ 2 ] = cur - 5;
                moveCount++;
            }

            if( CanMove( cur, 2, 5 ) ) {
                //右
                moveDir[ 3 ] = cur + 5;
                moveCount++;
            }

            list.Add( moveDir );
        }

        if( list.Count == 2 ) {
            if( !checkList( list[ 0 ], list[ 1 ] ) ) {
                return;
            }
        }
        else if( list.Count == 4 ) {
            if( !checkList( list[ 0 ], list[ 1 ] ) ) {
                return;
            }

            if( !checkList( list[ 0 ], list[ 2 ] ) ) {
                return;
            }

            if( !checkList( list[ 0 ], list[ 3 ] ) ) {
                return;
            }
        }
    }

    /// <summary>
    /// True only when both arrays have the same length and equal entries at every index.
    /// </summary>
    bool checkList( int[] list1, int[] list2 ) {
        if( list1.Length != list2.Length ) {
            return false;
        }

        for( int i = 0; i < list1.Length; i++ ) {
            if( list1[ i ] != list2[ i ] ) {
                return false;
            }
        }

        return true;
    }


    void Click_onBeginDrag( Transform tr ) {}


    /// <summary>
    /// Tells whether the cell at offset dir from info exists and is free. Type 1 allows only moves
    /// that stay in the same group of five (index / 5); type 2 allows only moves that keep index %
    /// 5. For example, info 4 with dir +1 gives 5, whose group is 1 instead of 0, so the result is
    /// false. Info 7 with dir -5 gives 2, with remainder 2 on both sides, so the result is
    /// !allSeat[2].
    /// </summary>
    private bool CanMove( int info, int type, int dir ) {
        // Offsets leaving 0..19 are rejected before allSeat is indexed.
        if( info + dir < 0 ) {
            return false;
        }

        if( info + dir >= 20 ) {
            return false;
        }

        int far = 0;
        int x1 = info % 5;
        // Group number of the start cell, compared by type 1 so that a ±1 step cannot wrap into
        // the next group.
        int y1 = ( info - x1 ) / 5;
        if( type == 2 ) {
            far = info + dir;
            int x2 = far % 5;
            int y2 = ( far - x2 ) / 5;
            if( x1 != x2 ) {
                return false;
            }
        }

        if( type == 1 ) {
            far = info + dir;
            int x2 = far % 5;
            int y2 = ( far - x2 ) / 5;
            if( y1 != y2 ) {
                return false;
            }
        }

        return !allSeat[ far ];
    }

    /// <summary>
    /// Marks a 0-based cell occupied by default, or frees it when value is false.
    /// </summary>
    void setValue( int index, bool value = true ) {
        allSeat[ index ] = value;
    }
}

/*
 * Moves the player one grid unit for each arrow key press or each call to MoveUp, MoveDown,
 * MoveLeft or MoveRight. Before stepping, MoveCheck casts rays ahead, rejects the step if
 * something blocks it, and first pushes any chain of up to four BBlock-tagged objects one unit.
 * Each successful step turns the player to face the move and increments the three PlayerMgr move
 * counters. IsMove gates all movement. Touching an Enemy trigger calls Enemy.Instance.WinAnim and
 * GameOvers, which clears IsMove. GameReset sets IsMove again and zeroes PlayerData score and
 * fever gauge.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    private static PlayerMove _instance = null;

    bool UpScheck;
    bool DownScheck;
    bool LiftScheck;
    bool RightScheck;
    int falseCount;

    public Animator _anim;

    public GameObject Tile;
    Vector3 vPos;
    public bool IsMove;
    public bool GameOver;

    /// <summary>
    /// Holds the last requested direction, and is set even when MoveCheck rejects the step.
    /// </summary>
    Global_Define.moveState status;
    /// <summary>
    /// These hold the hits of the successive rays in MoveCheck, from the player outward, so the
    /// push can move each hit block afterwards.
    /// </summary>
    RaycastHit hitinfo;
    RaycastHit hitinfo1;
    RaycastHit hitinfo2;
    RaycastHit hitinfo3;
    RaycastHit hitinfo4;

    private Rigidbody rigdbody;

    /// <summary>
    /// Unlike PlayerMgr, this only searches the scene; if nothing is found it logs an error and
    /// returns null.
    /// </summary>
    public static PlayerMove Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(PlayerMove)) as PlayerMove;
                if (_instance == null)
                {
                    Debug.LogError("PlayerMove SingleTon Error");
                }
            }

            return _instance;
        }
    }

    private void Awake()
    {
        GameOver = false;
        IsMove = true;
        vPos = transform.position;
        rigdbody = GetComponent<Rigidbody>();
        _anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Keys are polled only while IsMove is true, so presses are ignored after GameOvers until
        // GameReset.
        if (IsMove) Move();
    }

    void Move()
    {
        // Only one direction is handled per frame, and GetKeyDown fires once per press, so holding
        // a key moves one cell. Up is +x facing yaw 90, Down is -x at yaw -90, Right is -z at yaw
        // -180, and Left is +z at yaw 0.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            status = Global_Define.moveState.up;
            // MoveCheck must run before the position change because it may push blocks out of the
            // cell ahead; the player moves only if it returns true.
            if (MoveCheck(new Vector3(1, 0, 0))) 
            {
                transform.position += new Vector3(1, 0, 0);
                transform.rotation = Quaternion.Euler(0, 90, 0);

                // All three counters advance together on a successful step; a rejected step
                // changes none of them.
                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
                
                
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            status = Global_Define.moveState.down;
            if (MoveCheck(new Vector3(-1, 0, 0))) 
            { 
                transform.position += new Vector3(-1, 0, 0);
                transform.rotation = Quaternion.Euler(0, -90, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            status = Global_Define.moveState.right;
            if (MoveCheck(new Vector3(0, 0, -1))) 
            { 
                transform.position += new Vector3(0, 0, -1);
                transform.rotation = Quaternion.Euler(0, -180, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            status = Global_Define.moveState.left;
            if (MoveCheck(new Vector3(0, 0, 1))) 
            { 
                transform.position += new Vector3(0, 0, 1);
                transform.rotation = Quaternion.Euler(0, 0, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
    }

    /// <summary>
    /// Casts a one-unit ray from the player along nblockmove. A Wall, EBlock or Enemy in reach
    /// blocks the move. A BBlock causes the same ray to be cast from that block's position, up to
    /// five rays in all. A chain of one to four BBlocks is pushed one unit and the move is allowed,
    /// unless the cell past the last block holds a blocker or a fifth BBlock. For example, with the
    /// player at x=0, BBlocks at x=1 and x=2 and nothing at x=3, pressing Up hits x=1 and then x=2,
    /// and the third ray finds nothing. Both blocks shift to x=2 and x=3, and the method returns
    /// true.
    /// </summary>
    public bool MoveCheck(Vector3 nblockmove)
    {
        Debug.DrawLine(transform.position, transform.position + nblockmove, Color.red,5f);
        Vector3 cubelocation = transform.position;

        if (Physics.Raycast(cubelocation, nblockmove, out hitinfo, 1f)) 
        {
            if (hitinfo.collider.tag == "Wall") { return false; }
            if (hitinfo.collider.tag == "EBlock") { return false; }
            if (hitinfo.collider.tag == "Enemy") { return false; }
            // A BBlock can be pushed; whether it can move is decided by the next ray, cast from
            // its own centre.
            if (hitinfo.collider.tag == "BBlock")
            {
                Vector3 E1location = hitinfo.collider.transform.position;

                if (Physics.Raycast(E1location, nblockmove, out hitinfo1, 1f))
                {
                    if (hitinfo1.collider.tag == "Wall") { return false; }
                    if (hitinfo1.collider.tag == "EBlock") { return false; }
                    if (hitinfo1.collider.tag == "Enemy") { return false; }
                    if (hitinfo1.collider.tag == "BBlock") 
                    {
                        Vector3 E2location = hitinfo1.collider.transform.position;

                        if (Physics.Raycast(E2location, nblockmove, out hitinfo2, 1f))
                        {
                            if (hitinfo2.collider.tag == "Wall") { return false; }
                            if (hitinfo2.collider.tag == "EBlock") { return false; }
                            if (hitinfo2.collider.tag == "Enemy") { return false; }
                            if (hitinfo2.collider.tag == "BBlock") 
                            {
                                Vector3 E3location = hitinfo2.collider.transform.position;

                                if (Physics.Raycast(E3location, nblockmove, out hitinfo3, 1f))
                                {
                                    if (hitinfo3.collider.tag == "Wall") { return false; }
                                    if (hitinfo3.collider.tag == "EBlock") { return false; }
                                    if (hitinfo3.collider.tag == "Enemy") { return false; }
                                    if (hitinfo3.collider.tag == "BBlock")
                                    {
                                        Vector3 E4location = hitinfo3.collider.transform.position;

                                        if (Physics.Raycast(E4location, nblockmove, out hitinfo4, 1f))
                                        {
                                            if (hitinfo4.collider.tag == "Wall") { return false; }
                                            if (hitinfo4.collider.tag == "EBlock") { return false; }
                                            if (hitinfo4.collider.tag == "Enemy") { return false; }
                                            if (hitinfo4.collider.tag == "BBlock") { return false; }
                                        }
                                        {
                                            hitinfo.collider.transform.position += nblockmove;
                                            hitinfo1.collider.transform.position += nblockmove;
                                            hitinfo2.collider.transform.position += nblockmove;
                                            hitinfo3.collider.transform.position += nblockmove;

                                            return true;
                                        }
                                    }
                                }
                                {
                                    hitinfo.collider.transform.position += nblockmove;
                                    hitinfo1.collider.transform.position += nblockmove;
                                    hitinfo2.collider.transform.position += nblockmove;

                                    return true;
                                }
                            }
                        }
                        {
                            hitinfo.collider.transform.position += nblockmove;
                            hitinfo1.collider.transform.position += nblockmove;

                            return true;
                        }
                    }
                }
                {
                    // Reached when the ray past the first block missed or hit another tag, so only
                    // that block shifts.
                    hitinfo.collider.transform.position += nblockmove;
                    return true;
                }
            }
        }
        
        // Reached when the first ray hits nothing or a collider with none of the four tags, so the
        // player may step there.
        return true;
    }

    /// <summary>
    /// These mirror the arrow-key branches for calls from other code, so each checks IsMove itself
    /// rather than relying on Update.
    /// </summary>
    public void MoveUp()
    {
        if (IsMove)
        {
            status = Global_Define.moveState.up;
            if (MoveCheck(new Vector3(1, 0, 0)))
            {
                transform.position += new Vector3(1, 0, 0);
                transform.rotation = Quaternion.Euler(0, 90, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
    }

    public void MoveDown()
    {
        if (IsMove)
        {
            status = Global_Define.moveState.down;
            if (MoveCheck(new Vector3(-1, 0, 0)))
            {
                transform.position += new Vector3(-1, 0, 0);
                transform.rotation = Quaternion.Euler(0, -90, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
    }

    public void MoveLeft()
    {
        if (IsMove)
        {
            status = Global_Define.moveState.left;
            if (MoveCheck(new Vector3(0, 0, 1)))
            {
                transform.position += new Vector3(0, 0, 1);
                transform.rotation = Quaternion.Euler(0, 0, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
    }

    public void MoveRight()
    {
        if (IsMove)
        {
            status = Global_Define.moveState.right;
            if (MoveCheck(new Vector3(0, 0, -1)))
            {
                transform.position += new Vector3(0, 0, -1);
                transform.rotation = Quaternion.Euler(0, -180, 0);

                PlayerMgr.PlayerMoveNum++;
                PlayerMgr.PlayerMoveNumEBlock++;
                PlayerMgr.PlayerMoveNumEnemy++;
            }
        }
    }

    /// <summary>
    /// Only an Enemy-tagged collider ends the game here; contacts with other tags are ignored.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            Enemy.Instance.WinAnim(other.gameObject);
            this.GameOvers(); 
        }
    }

    /// <summary>
    /// Only the flags change; the position and the PlayerMgr counters stay as they are.
    /// </summary>
    public void GameOvers()
    {
        IsMove = false;
        GameOver = true;
    }

    /// <summary>
    /// Does not move the player or clear the PlayerMgr counters; it restores the flags and zeroes
    /// two PlayerData values.
    /// </summary>
    public void GameReset()
    {
        IsMove = true;
        GameOver = false;
        PlayerData.Score = 0;
        PlayerData.FeverGauge = 0;
    }
}

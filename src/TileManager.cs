/*
 * Runs the board rules for the tiles in TileCubeList, which the code indexes 0 to 24 as five
 * groups of five consecutive indices. Board contents are not stored: the check methods cast a
 * one-unit line up from a tile and act on the tag of the first collider they hit. Each frame
 * Update first clears full lines of BBlocks and Enemies, turning them into SBlocks. It then spawns
 * new pieces, either through GameStageSet when PlayerMgr's move counters reach stage-dependent
 * thresholds or, in fever, as an SBlock after three moves. The checks also leave the last seen
 * kind in Uptile, which LineCheckHeight reads right after each UperBblockCheck call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Global_Define;

public class TileManager : MonoBehaviour
{
    /// <summary>
    /// Cached by Instance after the first successful scene search.
    /// </summary>
    private static TileManager _instance;
    /// <summary>
    /// Last index drawn by SpawnBBlock or SpawnFeverSBlock; both reuse this field.
    /// </summary>
    private int BlockRandomNum;
    private int EnemyRandomNum;
    private int EnemyBlockRandomNum;
    /// <summary>
    /// Set by the check methods only when their line hits one of the tags they handle. On a miss it
    /// keeps the previous value, so it is meaningful only right after a call that returned true.
    /// </summary>
    private eUpper Uptile;
    //타일 큐브 목록
    public List<GameObject> TileCubeList;
    //파괴블럭
    public GameObject BBlocks;
    public GameObject Tile;
    /// <summary>
    /// Hit results for bblockDestory, one per five-tile group; each is overwritten by the next
    /// Linecast of its group.
    /// </summary>
    private RaycastHit HeightCheck;
    private RaycastHit HeightCheck1;
    private RaycastHit HeightCheck2;
    private RaycastHit HeightCheck3;
    private RaycastHit HeightCheck4;
    /// <summary>
    /// Filled by UperBblockCheck and overwritten on each call.
    /// </summary>
    private RaycastHit UpCheck;
    /// <summary>
    /// While true, Update skips GameStageSet and uses the move counter to spawn SBlocks instead.
    /// </summary>
    public bool fever = false;
    /// <summary>
    /// Each WidthHit field belongs to one widthcheck variant, so the five casts of a width line
    /// keep separate results.
    /// </summary>
    private RaycastHit WidthHit;
    private RaycastHit WidthHit1;
    private RaycastHit WidthHit2;
    private RaycastHit WidthHit3;
    private RaycastHit WidthHit4;

    /// <summary>
    /// Searches the scene for a TileManager on first access and caches it. If none exists it logs
    /// an error and returns null, and it searches again on the next access.
    /// </summary>
    public static TileManager Instance
    {
        get
        {
            if (_instance == null)
            {
                //인스턴스가 비었으면 TileManager 오브젝트를 찾는다
                _instance = FindObjectOfType(typeof(TileManager)) as TileManager;

                //그래도 비었으면 에러
                if (_instance == null)
                {
                    Debug.LogError("TileManager SingleTon Error");
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// Line clearing runs before spawning, so a line completed by the last move is cleared in the
    /// same frame before new pieces are placed.
    /// </summary>
    private void Update()
    {
        
        bblockDestory();
        if (!fever)
        {
            GameStageSet();
        }
        else
        {
            if (PlayerMgr.PlayerMoveNum >= 3)
            {
                SpawnFeverSBlock();
                // All three counters restart in fever, so the EBlock and enemy thresholds count
                // from zero again after fever ends.
                PlayerMgr.PlayerMoveNum = 0;
                PlayerMgr.PlayerMoveNumEnemy = 0;
                PlayerMgr.PlayerMoveNumEBlock = 0;
            }

        }

    }
    /// <summary>
    /// Strips BBlocks, EBlocks and Enemies off the tiles through PrefebMgr, leaving Player, SBlocks
    /// and other tags in place.
    /// </summary>
    public void FeverSkill()
    {
        for (int i = 0; i < TileCubeList.Capacity; i++)
        {
            // Unlike the one-unit Linecast checks, this ray has no length limit, so it acts on the
            // first collider found anywhere straight above the tile.
            Ray ray = new Ray(TileCubeList[i].transform.position, new Vector3(0, 1, 0));
            RaycastHit raycastHit;
            if (Physics.Raycast(ray, out raycastHit))
            {
                
                // Each hit has a single tag, so the order of these tests does not change the
                // result; AdsSkill tests the same three tags in another order.
                if (raycastHit.collider.tag == "EBlock")
                {
                    PrefebMgr.Ins.RemoveEnemyBlock(raycastHit.transform.gameObject);
                }
                else if (raycastHit.collider.tag == "Enemy")
                {
                    PrefebMgr.Ins.RemoveEnemy(raycastHit.transform.gameObject);
                }
                else if(raycastHit.collider.tag == "BBlock")
                {
                    PrefebMgr.Ins.RemoveBblock(raycastHit.transform.gameObject);

                }
            }
        }
    }
    //게임 실행중 보상형광고를 능력
    public void AdsSkill()
    {
        // Same removal as FeverSkill: one upward ray per tile and removal of the first hit if it
        // is a BBlock, EBlock or Enemy.
        for (int i = 0; i < TileCubeList.Capacity; i++)
        {
            Ray ray = new Ray(TileCubeList[i].transform.position, new Vector3(0, 1, 0));
            RaycastHit raycastHit;
            if (Physics.Raycast(ray, out raycastHit))
            {
                if (raycastHit.collider.tag == "BBlock")
                {
                    PrefebMgr.Ins.RemoveBblock(raycastHit.transform.gameObject);
                }
                else if (raycastHit.collider.tag == "EBlock")
                {
                    PrefebMgr.Ins.RemoveEnemyBlock(raycastHit.transform.gameObject);
                }
                else if (raycastHit.collider.tag == "Enemy")
                {
                    PrefebMgr.Ins.RemoveEnemy(raycastHit.transform.gameObject);
                }
            }
        }
    }
    // True when at least one tile passes the check, so a spawner's random draw can end.
    bool AnyTile(System.Func<int, bool> check)
    {
        for (int i = 0; i < TileCubeList.Capacity; i++)
            if (check(i)) return true;
        return false;
    }
    //s블록을 생성해주는 함수(피버 중 3번 이동하면)
    void SpawnFeverSBlock()
    {
        // Draws tiles until FeverUperCheck passes; Random.Range with int bounds excludes the upper
        // bound. With no free top on the board nothing spawns, so the draw always ends.
        if (!AnyTile(FeverUperCheck)) return;
        do
        {
            BlockRandomNum = Random.Range(0, TileCubeList.Capacity);
        } while (!(FeverUperCheck(BlockRandomNum)));
        // The piece goes one unit above the tile, the same point where the check line ends.
        Vector3 SpawnBlocksPositions = TileCubeList[BlockRandomNum].transform.position + new Vector3(0, 1f, 0);
        PrefebMgr.Ins.AddSBlock(SpawnBlocksPositions);
    }
    /// <summary>
    /// Picks a random tile that passes UperCheck and hands its index and position to
    /// PrefebMgr.AddBblock. If no tile passes, it returns without spawning.
    /// </summary>
    void SpawnBBlock()
    {
        if (!AnyTile(UperCheck)) return;
        do
        {
            BlockRandomNum = Random.Range(0, TileCubeList.Capacity);
        } while (!(UperCheck(BlockRandomNum)));
        Vector3 SpawnBlocksPositions = TileCubeList[BlockRandomNum].transform.position + new Vector3(0, 1f, 0);
        PrefebMgr.Ins.AddBblock(BlockRandomNum, SpawnBlocksPositions);
    }

    /// <summary>
    /// Same draw as SpawnBBlock with its own index field; the new EBlock can land on any tile
    /// UperCheck accepts.
    /// </summary>
    void SpawnEBlock()
    {
        if (!AnyTile(UperCheck)) return;
        do
        {
            EnemyBlockRandomNum = Random.Range(0, TileCubeList.Capacity);
        } while (!(UperCheck(EnemyBlockRandomNum)));
        Vector3 SpawnEnemyBlocksPositions = TileCubeList[EnemyBlockRandomNum].transform.position + new Vector3(0, 1f, 0);
        PrefebMgr.Ins.AddEnemyBlock(EnemyBlockRandomNum, SpawnEnemyBlocksPositions );
    }

    /// <summary>
    /// Places an enemy on the first tile, in index order 0 to 24, that has an EBlock above it. For
    /// example, with EBlocks over tiles 7 and 3 it spawns on tile 3. With no EBlock on the board
    /// nothing spawns and the counter still resets.
    /// </summary>
    void SpawnEnemy()
    {
        for (int i = 0; i < 25; i++)
        {
            if (UperCheckEnemy(i))
            {
                // Enemies sit half a unit above the tile, lower than the one-unit offset used for
                // blocks.
                Vector3 SpawnEnemyPositions = TileCubeList[i].transform.position + new Vector3(0, 0.5f, 0);
                PrefebMgr.Ins.AddEnemy(i, SpawnEnemyPositions);

                break;
            }
        }
    }

    /// <summary>
    /// True only when the first collider on the one-unit line above the tile is tagged EBlock.
    /// Every other tag, or no hit, returns false.
    /// </summary>
    bool UperCheckEnemy(int index)
    {

        Vector3 start = TileCubeList[index].transform.position;
        Vector3 end = start + new Vector3(0, 1, 0);

        RaycastHit colliInfo;

        if (Physics.Linecast(start, end, out colliInfo))
        {
            if (colliInfo.collider.tag == "Player")
            {
                Uptile = eUpper.player;
                return false;
            }
            else if (colliInfo.collider.tag == "EBlock")
            {
                Uptile = eUpper.eblock;
                return true;
            }
            else if (colliInfo.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return false;
            }
            else if (colliInfo.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return false;
            }
            else if (colliInfo.collider.tag == "SBlock")
            {
                Uptile = eUpper.sblock;
                return false;
            }
            else
            {
                Uptile = eUpper.none;
                return false;
            }
        }
        else
        {
            // No hit: Uptile is left as it was.
            return false;
        }
    }
    //s블록 소환에 대한 위 비우기(fever)
    bool UperCheck(int index)
    {

        // A tile counts as free when the unit above it is empty, holds an SBlock or holds a
        // collider of any unlisted tag. Player, EBlock, BBlock and enemy block it. The block and egg
        // spawners use this check, so a new block or egg can appear on an SBlock's tile.
        Vector3 start = TileCubeList[index].transform.position;
        Vector3 end = start + new Vector3(0, 1, 0);

        RaycastHit colliInfo;

        if (Physics.Linecast(start, end, out colliInfo))
        {
            if (colliInfo.collider.tag == "Player")
            {
                Uptile = eUpper.player;
                return false;
            }
            else if (colliInfo.collider.tag == "EBlock")
            {
                Uptile = eUpper.eblock;
                return false;
            }
            else if (colliInfo.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return false;
            }
            else if (colliInfo.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return false;
            }
            else if (colliInfo.collider.tag == "SBlock")
            {
                Uptile = eUpper.sblock;
                return true;
            }
            else
            {
                Uptile = eUpper.none;
                return true;
            }
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Same test as UperCheck except that an SBlock above the tile also rejects it, so fever
    /// SBlocks never stack on one another. True only for an empty tile or an unlisted tag.
    /// </summary>
    bool FeverUperCheck(int index)
    {

        Vector3 start = TileCubeList[index].transform.position;
        Vector3 end = start + new Vector3(0, 1, 0);

        RaycastHit colliInfo;

        if (Physics.Linecast(start, end, out colliInfo))
        {
            if (colliInfo.collider.tag == "Player")
            {
                Uptile = eUpper.player;
                return false;
            }
            else if (colliInfo.collider.tag == "EBlock")
            {
                Uptile = eUpper.eblock;
                return false;
            }
            else if (colliInfo.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return false;
            }
            else if (colliInfo.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return false;
            }
            else if (colliInfo.collider.tag == "SBlock")
            {
                Uptile = eUpper.sblock;
                return false;
            }
            else
            {
                Uptile = eUpper.none;
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// True when a BBlock or an Enemy sits directly above the tile, with the hit kept in UpCheck
    /// and its kind in Uptile. Anything else returns false and leaves Uptile unchanged.
    /// </summary>
    bool UperBblockCheck(int index)
    {

        Vector3 start = TileCubeList[index].transform.position;
        Vector3 end = start + new Vector3(0, 1, 0);

        

        if (Physics.Linecast(start, end, out UpCheck))
        {
            if (UpCheck.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return true;
            }
            else if (UpCheck.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return true;
            }
        }
            return false;
    }
    /// <summary>
    /// Counts tiles in the inclusive range that hold a BBlock or an Enemy. For example, with range
    /// 5–9, BBlocks on 5, 6, 8 and 9 and an Enemy on 7, the count runs 1 to 5 and the method
    /// returns true at i = 9. If tile 8 were empty the count stops at 4 and it returns false.
    /// </summary>
    bool LineCheckHeight(int start, int end)
    {
        int count = 0;
        for (int i = start; i <= end; i++)
        {
            if (UperBblockCheck(i))
            {
                if(Uptile == eUpper.bblock)
                {
                    count++;
                }
                else if (Uptile == eUpper.enemy)
                {
                    count++;
                }
                else
                {
                    continue;
                }
            }
            // The test runs after each tile. With the five-index ranges bblockDestory passes, it
            // can only succeed on the last tile, once all five are filled.
            if (count == 5)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Clears a line of five tiles given by index only when each of them holds a BBlock or an
    /// Enemy; one empty tile stops the nested checks.
    /// </summary>
    void LineCheckWidth(int nnum,int nnum1, int nnum2 , int nnum3 , int nnum4)
    {
        // Unity's GameObject converts to false when the reference is null or the object is
        // destroyed, so each condition means "a BBlock or Enemy is here".
        if (widthcheck(nnum))
        {
            if (widthcheck1(nnum1))
            {
                if (widthcheck2(nnum2))
                {
                    if (widthcheck3(nnum3))
                    {
                        if (widthcheck4(nnum4))
                        {
                            // Each tile is cast again through widthcheck rather than reusing the
                            // variant's result, so the object passed on is whatever sits there
                            // now.
                            tagCheck(widthcheck(nnum), widthcheck(nnum).transform.position);
                            tagCheck(widthcheck(nnum1), widthcheck(nnum1).transform.position);
                            tagCheck(widthcheck(nnum2), widthcheck(nnum2).transform.position);
                            tagCheck(widthcheck(nnum3), widthcheck(nnum3).transform.position);
                            tagCheck(widthcheck(nnum4), widthcheck(nnum4).transform.position);
                        }
                    }
                }
            }
        }
    }



    //파괴블럭의 체인지지점
    void bblockDestory()
    {
        // Checks the five consecutive-index groups 0–4, 5–9, 10–14, 15–19 and 20–24. Then it
        // checks the five stride-5 lines, so a cross of both kinds can clear in one frame.
        if (LineCheckHeight(0,4))
        {
            for (int i = 0; i <= 4; i++)
            {
                Vector3 start = TileCubeList[i].transform.position;
                Vector3 end = start + new Vector3(0, 1, 0);
                

                if (Physics.Linecast(start, end, out HeightCheck))
                {
                    if (HeightCheck.collider.tag == "BBlock")
                    {                
                        // The SBlock is created at the BBlock's position before the BBlock is
                        // handed to RemoveBblock.
                        PrefebMgr.Ins.AddSBlock(HeightCheck.transform.position);
                        PrefebMgr.Ins.RemoveBblock(HeightCheck.transform.gameObject);
                    }
                    else if (HeightCheck.collider.tag == "Enemy")
                    { 
                        Enemy.Instance.DieAnim(HeightCheck.transform.gameObject);
                        // Disabling the SphereCollider hides the dying enemy from the Linecasts.
                        // Later frames then do not count it again and start a second DieAnim and
                        // coroutine for it, and its tile reads as empty to the spawn checks until
                        // EnemyDeleteOpen turns the collider back on.
                        HeightCheck.collider.GetComponent<SphereCollider>().enabled = false;
                        // Position and object are passed by value at this point, so later
                        // Linecasts that overwrite HeightCheck do not change which enemy the
                        // coroutine finishes.
                        StartCoroutine(EnemyDeleteOpen(HeightCheck.transform.position, HeightCheck.transform.gameObject));


                    }
                }
            }
        }
        if (LineCheckHeight(5, 9))
        {
            for (int i = 5; i <= 9; i++)
            {
                Vector3 start = TileCubeList[i].transform.position;
                Vector3 end = start + new Vector3(0, 1, 0);

               

                if (Physics.Linecast(start, end, out HeightCheck1))
                {
                    if (HeightCheck1.collider.tag == "BBlock")
                    {    
                        PrefebMgr.Ins.AddSBlock(HeightCheck1.transform.position);
                        PrefebMgr.Ins.RemoveBblock(HeightCheck1.transform.gameObject);
                    }
                    else if (HeightCheck1.collider.tag == "Enemy")
                    {                                
                        Enemy.Instance.DieAnim(HeightCheck1.transform.gameObject);
                        HeightCheck1.collider.GetComponent<SphereCollider>().enabled = false;
                        StartCoroutine(EnemyDeleteOpen(HeightCheck1.transform.position, HeightCheck1.transform.gameObject));


                    }
                }
            }
        }
        if (LineCheckHeight(10, 14))
        {
            for (int i = 10; i <= 14; i++)
            {
                Vector3 start = TileCubeList[i].transform.position;
                Vector3 end = start + new Vector3(0, 1, 0);

               

                if (Physics.Linecast(start, end, out HeightCheck2))
                {
                    if (HeightCheck2.collider.tag == "BBlock")
                    {                
                        PrefebMgr.Ins.AddSBlock(HeightCheck2.transform.position);
                        PrefebMgr.Ins.RemoveBblock(HeightCheck2.transform.gameObject);
                    }
                    else if (HeightCheck2.collider.tag == "Enemy")
                    {                       
                            Enemy.Instance.DieAnim(HeightCheck2.transform.gameObject);
                            HeightCheck2.collider.GetComponent<SphereCollider>().enabled = false;
                            StartCoroutine(EnemyDeleteOpen(HeightCheck2.transform.position, HeightCheck2.transform.gameObject));
                    }
                }
            }
        }
        if (LineCheckHeight(15, 19))
        {
            for (int i = 15; i <= 19; i++)
            {
                Vector3 start = TileCubeList[i].transform.position;
                Vector3 end = start + new Vector3(0, 1, 0);

               

                if (Physics.Linecast(start, end, out HeightCheck3))
                {
                    if (HeightCheck3.collider.tag == "BBlock")
                    {                           
                        PrefebMgr.Ins.AddSBlock(HeightCheck3.transform.position);
                        PrefebMgr.Ins.RemoveBblock(HeightCheck3.transform.gameObject);
                    }
                    else if (HeightCheck3.collider.tag == "Enemy")
                    {                        
                            Enemy.Instance.DieAnim(HeightCheck3.transform.gameObject);
                            HeightCheck3.collider.GetComponent<SphereCollider>().enabled = false;
                            StartCoroutine(EnemyDeleteOpen(HeightCheck3.transform.position, HeightCheck3.transform.gameObject));

                    }
                }
            }
        }
        if (LineCheckHeight(20, 24))
        {
            for (int i = 20; i <= 24; i++)
            {
                Vector3 start = TileCubeList[i].transform.position;
                Vector3 end = start + new Vector3(0, 1, 0);

               

                if (Physics.Linecast(start, end, out HeightCheck4))
                {
                    if (HeightCheck4.collider.tag == "BBlock")
                    {                      
                        PrefebMgr.Ins.AddSBlock(HeightCheck4.transform.position);
                        PrefebMgr.Ins.RemoveBblock(HeightCheck4.transform.gameObject);
                    }
                    else if (HeightCheck4.collider.tag == "Enemy")
                    {                        
                            Enemy.Instance.DieAnim(HeightCheck4.transform.gameObject);
                            HeightCheck4.collider.GetComponent<SphereCollider>().enabled = false;
                            StartCoroutine(EnemyDeleteOpen(HeightCheck4.transform.position, HeightCheck4.transform.gameObject));
                    }
                }
            }
        }
        // Each call takes indices i, i+5, i+10, i+15 and i+20, the same position in each of the
        // five groups. It runs after the group clears, so enemies disabled above are already
        // invisible to these casts.
        LineCheckWidth(0,5,10,15,20);
        LineCheckWidth(1,6,11,16,21);
        LineCheckWidth(2,7,12,17,22);
        LineCheckWidth(3,8,13,18,23);
        LineCheckWidth(4,9,14,19,24);
    }
    /// <summary>
    /// Returns the object directly above the tile if it is tagged BBlock or Enemy, otherwise null.
    /// widthcheck1 to widthcheck4 repeat this body with their own hit field.
    /// </summary>
    GameObject widthcheck(int inum)
    {
        Vector3 Wstart = TileCubeList[inum].transform.position;
        Vector3 Wend = Wstart + new Vector3(0, 1, 0);
        if (Physics.Linecast(Wstart, Wend, out WidthHit))
        {
            if (WidthHit.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return WidthHit.transform.gameObject;
            }
            else if(WidthHit.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return WidthHit.transform.gameObject;

            }
        }
        return null;
    }
    GameObject widthcheck1(int inum)
    {
        Vector3 Wstart = TileCubeList[inum].transform.position;
        Vector3 Wend = Wstart + new Vector3(0, 1, 0);
        if (Physics.Linecast(Wstart, Wend, out WidthHit1))
        {
           if (WidthHit1.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return WidthHit1.transform.gameObject;
            }
            else if (WidthHit1.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return WidthHit1.transform.gameObject;

            }
        }
        return null;
    }
    GameObject widthcheck2(int inum)
    {
        Vector3 Wstart = TileCubeList[inum].transform.position;
        Vector3 Wend = Wstart + new Vector3(0, 1, 0);
        if (Physics.Linecast(Wstart, Wend, out WidthHit2))
        {
            if (WidthHit2.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return WidthHit2.transform.gameObject;
            }
            else if (WidthHit2.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return WidthHit2.transform.gameObject;

            }
        }
        return null;
    }   
    GameObject widthcheck3(int inum)
    {
        Vector3 Wstart = TileCubeList[inum].transform.position;
        Vector3 Wend = Wstart + new Vector3(0, 1, 0);
        if (Physics.Linecast(Wstart, Wend, out WidthHit3))
        {
            if (WidthHit3.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return WidthHit3.transform.gameObject;
            }
            else if (WidthHit3.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return WidthHit3.transform.gameObject;

            }
        }
        return null;
    }
    GameObject widthcheck4(int inum)
    {
        Vector3 Wstart = TileCubeList[inum].transform.position;
        Vector3 Wend = Wstart + new Vector3(0, 1, 0);
        if (Physics.Linecast(Wstart, Wend, out WidthHit4))
        {
            if (WidthHit4.collider.tag == "BBlock")
            {
                Uptile = eUpper.bblock;
                return WidthHit4.transform.gameObject;
            }
            else if (WidthHit4.collider.tag == "Enemy")
            {
                Uptile = eUpper.enemy;
                return WidthHit4.transform.gameObject;

            }
        }
        return null;
    }

    /// <summary>
    /// The collider is switched back on before RemoveEnemy gets the object, so the object is
    /// handed over with the collider state it had before the line cleared.
    /// </summary>
    IEnumerator EnemyDeleteOpen(Vector3 blockloc,GameObject block)
    {
        // The enemy stays on the board with its collider off for 1.5 seconds before the SBlock
        // takes its place.
        yield return new WaitForSeconds(1.5f);
        block.GetComponent<SphereCollider>().enabled = true;
        PrefebMgr.Ins.AddSBlock(blockloc);
        PrefebMgr.Ins.RemoveEnemy(block);
    }

    /// <summary>
    /// Spawns pieces from PlayerMgr's move counters. A BBlock comes after three moves at every
    /// stage, while the EBlock and enemy thresholds drop as PlayerData.GameStage rises: 28/30 at
    /// stage 0, 20/22 at 1–2, 15/17 at 3–4 and 10/12 otherwise.
    /// </summary>
    void GameStageSet()
    {
        if (PlayerData.GameStage == 0)
        {
            if (PlayerMgr.PlayerMoveNum >= 3)
            {
                SpawnBBlock();
                PlayerMgr.PlayerMoveNum = 0;
            }
            if (PlayerMgr.PlayerMoveNumEBlock >= 28)
            {
                SpawnEBlock();
                // Resetting to -2 makes later EBlock gaps match the enemy threshold. In stage 0
                // the counter needs 30 steps from -2 to reach 28, the same as the enemy counter
                // needs from 0 to 30.
                PlayerMgr.PlayerMoveNumEBlock = -2;
            }
            if (PlayerMgr.PlayerMoveNumEnemy >= 30)
            {
                SpawnEnemy();
                PlayerMgr.PlayerMoveNumEnemy = 0;
            }
        }
        else if(PlayerData.GameStage >= 1 && PlayerData.GameStage <= 2)
        {
          
                if (PlayerMgr.PlayerMoveNum >= 3)
                {
                    SpawnBBlock();
                    PlayerMgr.PlayerMoveNum = 0;
                }
                if (PlayerMgr.PlayerMoveNumEBlock >= 20)
                {
                    SpawnEBlock();
                    PlayerMgr.PlayerMoveNumEBlock = -2;
                }
                if (PlayerMgr.PlayerMoveNumEnemy >= 22)
                {
                    SpawnEnemy();
                    PlayerMgr.PlayerMoveNumEnemy = 0;
                }
            
        }
        else if(PlayerData.GameStage >= 3 && PlayerData.GameStage <= 4)
        {
            if (PlayerMgr.PlayerMoveNum >= 3)
            {
                SpawnBBlock();
                PlayerMgr.PlayerMoveNum = 0;
            }
            if (PlayerMgr.PlayerMoveNumEBlock >= 15)
            {
                SpawnEBlock();
                PlayerMgr.PlayerMoveNumEBlock = -2;
            }
            if (PlayerMgr.PlayerMoveNumEnemy >= 17)
            {
                SpawnEnemy();
                PlayerMgr.PlayerMoveNumEnemy = 0;
            }
        }
        else
        {
            // Covers stages above 4 and any value not matched above, including negatives.
            if (PlayerMgr.PlayerMoveNum >= 3)
            {
                SpawnBBlock();
                PlayerMgr.PlayerMoveNum = 0;
            }
            if (PlayerMgr.PlayerMoveNumEBlock >= 10)
            {
                SpawnEBlock();
                PlayerMgr.PlayerMoveNumEBlock = -2;
            }
            if (PlayerMgr.PlayerMoveNumEnemy >= 12)
            {
                SpawnEnemy();
                PlayerMgr.PlayerMoveNumEnemy = 0;
            }
        }
    }

    /// <summary>
    /// Applies the line-clear result to one object: a BBlock becomes an SBlock at the given
    /// position, and an Enemy plays its death animation and is replaced by EnemyDeleteOpen. Other
    /// tags are ignored.
    /// </summary>
    void tagCheck(GameObject tagblock ,Vector3 tagblockpos)
    {
        if (tagblock.tag == "BBlock")
        {
            PrefebMgr.Ins.AddSBlock(tagblockpos);
            PrefebMgr.Ins.RemoveBblock(tagblock);
        }
        else if (tagblock.tag == "Enemy")
        {
            Enemy.Instance.DieAnim(tagblock);
            tagblock.GetComponent<SphereCollider>().enabled = false;
            StartCoroutine(EnemyDeleteOpen(tagblockpos, tagblock));

        }
    }
}

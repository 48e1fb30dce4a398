/*
 * Holds the character table of names, prices, player objects and bought flags. It also moves the
 * selected character one unit per button press. Awake fills the table, which must already hold 16
 * CharacterData entries from the inspector; GameSaveMgr.Start later overwrites the bought flags
 * from saved data. Each Move method asks PlayerMove.MoveCheck before moving GameMgr.SelectChar's
 * object and counting the step in PlayerMgr.
 */
using System.Collections.Generic;
using UnityEngine;
using Global_Define;
public class PlayerCharList : MonoBehaviour
{
    private Global_Define.moveState status;
    private static PlayerCharList _instance;
    /// <summary>
    /// Logs an error and returns null when no PlayerCharList exists in the scene.
    /// </summary>
    public static PlayerCharList Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(PlayerCharList)) as PlayerCharList;

                if (_instance == null)
                    Debug.LogError("PlayerCharList SingleTon Error");
            }

            return _instance;
        }
    }
    public List<CharacterData> chaList = new List<CharacterData>();
    public GameObject Cat;
    public GameObject Cow;
    public GameObject Elephant;
    public GameObject Orangutan;
    public GameObject Turtle;
    public GameObject Sloth;
    public GameObject Koala;
    public GameObject Goat;
    public GameObject Monkey;
    public GameObject Panda;
    public GameObject Rabbit;
    public GameObject Sheep;
    public GameObject Pig;
    public GameObject RedFox;
    public GameObject Raccoon;
    public GameObject Dog;
    void Awake()
    {
        // Writing fields through the list indexer compiles only because CharacterData is a class;
        // with a struct these assignments would be rejected.
        chaList[0].szName = "Cat";
        chaList[0].Price = 0;
        chaList[0].PlayerObject = Cat;
        // Cat is free and marked bought by default, so the shop starts with one selectable
        // character.
        chaList[0].BuyCheck = 1;

        chaList[1].szName = "Cow";
        // Prices rise in tiers: 500 for indices 1 to 4, 2000 for 5 to 8, 5000 for 9 to 12, 10000
        // for 13 and 14, and 20000 for index 15.
        chaList[1].Price = 500;
        chaList[1].PlayerObject = Cow;
        chaList[1].BuyCheck = 0;

        chaList[2].szName = "Elephant";
        chaList[2].Price = 500;
        chaList[2].PlayerObject = Elephant;
        chaList[2].BuyCheck = 0;

        chaList[3].szName = "Orangutan";
        chaList[3].Price = 500;
        chaList[3].PlayerObject = Orangutan;
        chaList[3].BuyCheck = 0;

        chaList[4].szName = "Turtle";
        chaList[4].Price = 500;
        chaList[4].PlayerObject = Turtle;
        chaList[4].BuyCheck = 0;

        chaList[5].szName = "Sloth";
        chaList[5].Price = 2000;
        chaList[5].PlayerObject = Sloth;
        chaList[5].BuyCheck = 0;

        chaList[6].szName = "Koala";
        chaList[6].Price = 2000;
        chaList[6].PlayerObject = Koala;
        chaList[6].BuyCheck = 0;

        chaList[7].szName = "Goat";
        chaList[7].Price = 2000;
        chaList[7].PlayerObject = Goat;
        chaList[7].BuyCheck = 0;

        chaList[8].szName = "Monkey";
        chaList[8].Price = 2000;
        chaList[8].PlayerObject = Monkey;
        chaList[8].BuyCheck = 0;

        chaList[9].szName = "Panda";
        chaList[9].Price = 5000;
        chaList[9].PlayerObject = Panda;
        chaList[9].BuyCheck = 0;

        chaList[10].szName = "Rabbit";
        chaList[10].Price = 5000;
        chaList[10].PlayerObject = Rabbit;
        chaList[10].BuyCheck = 0;

        chaList[11].szName = "Sheep";
        chaList[11].Price = 5000;
        chaList[11].PlayerObject = Sheep;
        chaList[11].BuyCheck = 0;

        chaList[12].szName = "Pig";
        chaList[12].Price = 5000;
        chaList[12].PlayerObject = Pig;
        chaList[12].BuyCheck = 0;

        chaList[13].szName = "RedFox";
        chaList[13].Price = 10000;
        chaList[13].PlayerObject = RedFox;
        chaList[13].BuyCheck = 0;

        chaList[14].szName = "Raccoon";
        chaList[14].Price = 10000;
        chaList[14].PlayerObject = Raccoon;
        chaList[14].BuyCheck = 0;

        chaList[15].szName = "Dog";
        chaList[15].Price = 20000;
        chaList[15].PlayerObject = Dog;
        chaList[15].BuyCheck = 0;
    }
    /// <summary>
    /// Up moves one unit along +x and turns the model to 90 degrees about y. Down, Left and Right
    /// use -x, +z and -z.
    /// </summary>
    public void MoveUp()
    {
        if (PlayerMove.Instance.IsMove)
        { 
        // status records the requested direction even when MoveCheck refuses the move.
        status = Global_Define.moveState.up;

        // The offset checked here is the same one applied below, so the check and the move agree.
        if(PlayerMove.Instance.MoveCheck(new Vector3(1f,0f,0f)))
        { 
            chaList[GameMgr.SelectChar].PlayerObject.transform.position += new Vector3(1f, 0f, 0f);
            chaList[GameMgr.SelectChar].PlayerObject.transform.rotation = Quaternion.Euler(0, 90, 0f);
            // All three counters rise together; GameMgr zeroes only the EBlock and Enemy ones on
            // each stage change.
            PlayerMgr.PlayerMoveNum++;
            PlayerMgr.PlayerMoveNumEBlock++;
            PlayerMgr.PlayerMoveNumEnemy++;
        }
        }
    }
    public void MoveDown()
    {
        if (PlayerMove.Instance.IsMove)
        { 
        status = Global_Define.moveState.down;

        if(PlayerMove.Instance.MoveCheck(new Vector3(-1f,0f,0f)))
        { 
            chaList[GameMgr.SelectChar].PlayerObject.transform.position += new Vector3(-1f, 0f, 0f);
            // A -90 degree turn about y points the model's forward axis along -x.
            chaList[GameMgr.SelectChar].PlayerObject.transform.rotation = Quaternion.Euler(0, -90, 0f);
            PlayerMgr.PlayerMoveNum++;
            PlayerMgr.PlayerMoveNumEBlock++;
            PlayerMgr.PlayerMoveNumEnemy++;
        }
        }
    }

    public void MoveLeft()
    {
        if (PlayerMove.Instance.IsMove)
        { 
        status = Global_Define.moveState.left;
        if(PlayerMove.Instance.MoveCheck(new Vector3(0f,0f,1f)))
        { 

            chaList[GameMgr.SelectChar].PlayerObject.transform.position += new Vector3(0f, 0f, 1f);
            // Rotations 0 and -180 point the forward axis along +z and -z, matching the Left and
            // Right offsets.
            chaList[GameMgr.SelectChar].PlayerObject.transform.rotation = Quaternion.Euler(0, 0, 0f);
            PlayerMgr.PlayerMoveNum++;
            PlayerMgr.PlayerMoveNumEBlock++;
            PlayerMgr.PlayerMoveNumEnemy++;
        }
        }
    }

    public void MoveRight()
    {
        if (PlayerMove.Instance.IsMove)
        { 
        status = Global_Define.moveState.right;
        if(PlayerMove.Instance.MoveCheck(new Vector3(0f,0f,-1f)))
        { 
            chaList[GameMgr.SelectChar].PlayerObject.transform.position += new Vector3(0f, 0f, -1f);
            chaList[GameMgr.SelectChar].PlayerObject.transform.rotation = Quaternion.Euler(0, -180, 0f);
            PlayerMgr.PlayerMoveNum++;
            PlayerMgr.PlayerMoveNumEBlock++;
            PlayerMgr.PlayerMoveNumEnemy++;
        }
        }
    }
}

/*
 * Keeps the game's move counters as static fields shared across scripts. PlayerMove increments all
 * three on every successful step, and TextUpdate reads PlayerMoveNumEnemy. The Instance getter
 * returns the PlayerMgr in the scene, or adds one to a new GameObject if none exists.
 */
using UnityEngine;

public class PlayerMgr : MonoBehaviour
{
    static public int PlayerMoveNum;
    static public int BlockRemoveCheck;
    static public int PlayerMoveNumEBlock;
    static public int PlayerMoveNumEnemy;

    private static PlayerMgr _instance = null;

    public static PlayerMgr Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(PlayerMgr)) as PlayerMgr;

                if (!_instance)
                {
                    GameObject container = new GameObject();
                    container.name = "PlayerMgrContainer";

                    _instance =
                    container.AddComponent(typeof(PlayerMgr)) as PlayerMgr;
                }
            }

            return _instance;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The counters are zeroed only when a PlayerMgr component starts; static fields otherwise
        // keep their values.
        PlayerMoveNum = 0;
        BlockRemoveCheck = 0;
        PlayerMoveNumEBlock = 0;
        PlayerMoveNumEnemy = 0;
    }
}

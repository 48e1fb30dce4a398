/*
 * A lazily resolved singleton plays enemy animations. Instance finds an existing Enemy, or else
 * creates an EnemyContainer object to host one. DieAnim and WinAnim set Animator bools on whatever
 * object is passed in.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private static Enemy _instance;
    public static Enemy Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(Enemy)) as Enemy;

                if (!_instance)
                {
                    var container = new GameObject();
                    container.name = "EnemyContainer";
                    _instance = container.AddComponent(typeof(Enemy)) as Enemy;
                }
            }

            return _instance;
        }
    }

    void Awake()
    {

    }

    void Update()
    {
       
    }


    public void DieAnim(GameObject enemys)
    {
        // The passed object needs an Animator, or GetComponent returns null and this call throws.
        enemys.GetComponent<Animator>().SetBool("die", true);
    }
    public void WinAnim(GameObject enemys)
    {
        enemys.GetComponent<Animator>().SetBool("jump2", true);
    }


}

/*
 * Removes this block through PrefebMgr as soon as a collider tagged Enemy enters its trigger.
 */
using UnityEngine;

public class EBlock : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy")
        {
            PrefebMgr.Ins.RemoveEnemyBlock(this.gameObject);
        }
    }
}

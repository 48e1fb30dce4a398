/*
 * A spinning pickup that returns itself to the PrefebMgr pool when a Player, BBlock or Enemy
 * enters its trigger. The player gets full score and acorns, a pushed block earns a quarter of the
 * score, and an enemy earns nothing.
 */
using UnityEngine;

public class ScoreCube : MonoBehaviour
{
    public int ScoreSet;
    public int AcornSet;

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Rotate(new Vector3(0,100 * Time.deltaTime, 0));
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            SoundManeger.SoundUp = true;
            PrefebMgr.Ins.RemoveSBlock(gameObject);
            PlayerData.Acorn += AcornSet;
            PlayerData.Score += ScoreSet;
        }

        if (other.tag == "BBlock")
        {
            PrefebMgr.Ins.RemoveSBlock(gameObject);
            
            // This is integer division, so a ScoreSet of 10 adds 2.
            PlayerData.Score += ScoreSet/4;
        }

        if (other.tag == "Enemy")
        {
            PrefebMgr.Ins.RemoveSBlock(gameObject);
        }
    }
}

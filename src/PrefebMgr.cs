/*
 * Pools black cubes, score cubes, enemies and enemy blocks as pairs of lists. Add methods take the
 * first free object from a NotUsing list, place and activate it, and move it to the matching Using
 * list. Remove methods reverse this and deactivate the object. Adding or removing a black cube
 * also spawns a particle effect from Resources, which is destroyed after one second. Ins returns
 * the scene instance or creates one named prefabMng.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrefebMgr : MonoBehaviour
{
    /// <summary>
    /// These lists are hidden in the inspector but public. Each Add needs an entry already in the
    /// matching NotUsing list.
    /// </summary>
    [HideInInspector]
    public List<GameObject> NotUsingBlackCubeLi;
    [HideInInspector]
    public List<GameObject> UsingBlackCubeLi;

    [HideInInspector]
    public List<GameObject> NotUsingScoreCubeLi;
    [HideInInspector]
    public List<GameObject> UsingScoreCubeLi;

    [HideInInspector]
    public List<GameObject> NotUsingEnemyLi;
    [HideInInspector]
    public List<GameObject> UsingEnemyLi;

    [HideInInspector]
    public List<GameObject> NotUsingEnemyBlockLi;
    [HideInInspector]
    public List<GameObject> UsingEnemyBlockLi;

    static PrefebMgr _instance = null;
    public GameObject Particles;
    public GameObject BlackBucket;
    public static PrefebMgr Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(PrefebMgr)) as PrefebMgr;
                if (_instance == null) _instance = new GameObject("prefabMng"
                    , typeof(PrefebMgr)).GetComponent<PrefebMgr>();

            }
            return _instance;
        }
    }
                  
    public void AddBblock(int num, Vector3 BBlockloc)
    {
        // Index 0 is taken each time. An empty free list throws ArgumentOutOfRangeException, so
        // the pool size limits how many black cubes can be active.
        GameObject obj = NotUsingBlackCubeLi[0];
        obj.transform.position = BBlockloc;
        obj.SetActive(true);
        UsingBlackCubeLi.Add(obj);
        NotUsingBlackCubeLi.Remove(obj);
        StartCoroutine(StartParticles(obj.transform.position));
    }

    public void RemoveBblock(GameObject currentBlackCube)
    {
        // The cube is appended with no membership check, so each call adds one entry to the free
        // list.
        NotUsingBlackCubeLi.Add(currentBlackCube);
        UsingBlackCubeLi.Remove(currentBlackCube);
        currentBlackCube.SetActive(false);
        // The smoke effect appears where the cube was when it was deactivated.
        StartCoroutine(EndParticles(currentBlackCube.transform.position));
    }

    public void AddSBlock(Vector3 SBlockloc)
    {
        GameObject obj = NotUsingScoreCubeLi[0];
        obj.transform.position = SBlockloc;
        obj.SetActive(true);
        UsingScoreCubeLi.Add(obj);
        NotUsingScoreCubeLi.Remove(obj);
    }

    public void RemoveSBlock(GameObject currentScoreCube)
    {
        NotUsingScoreCubeLi.Add(currentScoreCube);
        UsingScoreCubeLi.Remove(currentScoreCube);
        currentScoreCube.SetActive(false);
    }

    public void AddEnemy(int num, Vector3 Enemyloc)
    {
        GameObject obj = NotUsingEnemyLi[0];
        obj.transform.position = Enemyloc;
        obj.SetActive(true);

        UsingEnemyLi.Add(obj);
        NotUsingEnemyLi.Remove(obj);
        
    }

    public void RemoveEnemy(GameObject currentEnemy)
    {
        // Looks for a free-list entry with the same name. If one exists, the enemy is only taken
        // off the Using list and deactivated, so the free list gets no second entry with that
        // name. Names are compared rather than references, so distinct enemies that share a name
        // count as one.
        for (int count = 0; count < NotUsingEnemyLi.Count; count++)
        {
            if (NotUsingEnemyLi[count].name == currentEnemy.name)
            {
                UsingEnemyLi.Remove(currentEnemy);
                // Both paths add 10 to the fever gauge unless TileManager reports fever, so
                // removing the same enemy again adds another 10.
                if (!TileManager.Instance.fever) PlayerData.FeverGauge += 10;
                currentEnemy.SetActive(false);
                return;
            }
        }
        NotUsingEnemyLi.Add(currentEnemy);
        UsingEnemyLi.Remove(currentEnemy);
        if (!TileManager.Instance.fever) PlayerData.FeverGauge += 10;
        currentEnemy.SetActive(false);
    }

    public void AddEnemyBlock(int num, Vector3 EBlockloc)
    {
        GameObject obj = NotUsingEnemyBlockLi[0];
        obj.transform.position = EBlockloc;
        obj.SetActive(true);
        UsingEnemyBlockLi.Add(obj);
        NotUsingEnemyBlockLi.Remove(obj);
    }

    public void RemoveEnemyBlock(GameObject currentEnemyBlock)
    {
        NotUsingEnemyBlockLi.Add(currentEnemyBlock);
        UsingEnemyBlockLi.Remove(currentEnemyBlock);
        currentEnemyBlock.SetActive(false);
    }

    IEnumerator StartParticles(Vector3 cubePos)
    {
        // Resources.Load looks inside a Resources folder. Requesting typeof(Transform) makes the
        // cast valid, and a missing asset passes null to Instantiate, which throws.
        Transform particleObj = (Transform)Instantiate(Resources.Load("Prefab/CFX_MagicPoof", typeof(Transform)), cubePos, Quaternion.identity);
        ParticleSystem particles = particleObj.GetComponent<ParticleSystem>();
        // WaitForSeconds counts scaled time, so a paused time scale delays the Destroy.
        yield return new WaitForSeconds(1);
        Destroy(particles.gameObject);
    }

    IEnumerator EndParticles(Vector3 cubePos)
    {
        Transform particleObj = (Transform)Instantiate(Resources.Load("Prefab/CFX3_Hit_SmokePuff", typeof(Transform)), cubePos, Quaternion.identity);
        ParticleSystem particles = particleObj.GetComponent<ParticleSystem>();
        yield return new WaitForSeconds(1);
        Destroy(particles.gameObject);

    }

    IEnumerator WaitBlockDestory(GameObject BBlocks)
    {
        yield return new WaitForSeconds(1.5f);
    }

}

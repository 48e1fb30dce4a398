using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class BoardTests
{
    static PrefebMgr Pools => PrefebMgr.Ins;

    [Fact]
    public void EatingACubePlaysTheEatSoundAndMuteSilencesAll()
    {
        Play.Game();
        // Top(17) is (3, 1, 2), the tile the first Up steps onto.
        Pools.AddSBlock(Play.Top(17));
        Play.Key(KeyCode.UpArrow);
        Assert.Contains("[sound] Eat (volume 1)", Play.Output);
        SoundManeger sound = Play.Find<SoundManeger>();
        sound.MuteToggle();
        Assert.Equal(0, AudioListener.volume);
        sound.MuteToggle();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void AMoveStepsTurnsAndCountsWhileAWallOrEggStopsIt()
    {
        Play.Game();
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(new Vector3(3, 1, 2), Play.Player);
        Assert.True(PlayerMove.Instance.transform.rotation == Quaternion.Euler(0, 90, 0));
        Play.Key(KeyCode.UpArrow);
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(new Vector3(4, 1, 2), Play.Player);
        Pools.AddEnemyBlock(0, Play.Top(23));
        Play.Find<PlayerCharList>().MoveLeft();
        Assert.Equal(new Vector3(4, 1, 2), Play.Player);
        // Only the two steps that moved count: the third Up hit the wall at x = 5, and MoveLeft
        // hit the egg at Top(23) = (4, 1, 3).
        Assert.Equal(2, PlayerMgr.PlayerMoveNum);
        Play.Find<PlayerCharList>().MoveRight();
        Assert.Equal(new Vector3(4, 1, 1), Play.Player);
        Assert.True(PlayerMove.Instance.transform.rotation == Quaternion.Euler(0, -180, 0));
    }

    [Fact]
    public void APushMovesTheRowOfBlocksUnlessAWallIsBehind()
    {
        Play.Game();
        Play.Key(KeyCode.DownArrow);
        Play.Key(KeyCode.DownArrow);
        // From (0, 1, 2), the blocks stand at x = 1, 2 and 3 in the player's row.
        foreach (int i in new[] { 7, 12, 17 }) Pools.AddBblock(0, Play.Top(i));
        Play.Key(KeyCode.UpArrow);
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(new Vector3(1, 1, 2), Play.Player);
        // Take(3) because the third move also spawns a block after these three.
        Assert.Equal(new[] { 2f, 3f, 4f }, Pools.UsingBlackCubeLi.Take(3).Select(b => b.transform.position.x));
        // Two Downs and one push count; the second Up is stopped by the wall at x = 5 behind the
        // row.
        Assert.Equal(3, PlayerMgr.PlayerMoveNumEnemy);
    }

    [Fact]
    public void AFifthBlockStopsAPush()
    {
        Play.Game();
        Play.Key(KeyCode.DownArrow);
        Play.Key(KeyCode.DownArrow);
        Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>()
            .First(c => c.tag == "Wall" && c.transform.position == new Vector3(5, 1, 2)).gameObject.SetActive(false);
        for (int x = 1; x <= 5; x++) Pools.AddBblock(0, new Vector3(x, 1, 2));
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(new Vector3(0, 1, 2), Play.Player);
        Assert.Equal(5f, Pools.UsingBlackCubeLi[4].transform.position.x);
    }

    [Fact]
    public void EveryThirdMoveABlockAppearsAndAnEnemyHatchesFromAnEgg()
    {
        Play.Game();
        Play.Key(KeyCode.DownArrow);
        Play.Key(KeyCode.UpArrow);
        Assert.Empty(Pools.UsingBlackCubeLi);
        Play.Key(KeyCode.DownArrow);
        Assert.NotEqual(Play.Player, Assert.Single(Pools.UsingBlackCubeLi).transform.position);
        PlayerMgr.PlayerMoveNumEBlock = 27;
        Play.Frames();
        Assert.Empty(Pools.UsingEnemyBlockLi);
        PlayerMgr.PlayerMoveNumEBlock = 28;
        Play.Frames();
        Vector3 egg = Assert.Single(Pools.UsingEnemyBlockLi).transform.position;
        PlayerMgr.PlayerMoveNumEnemy = 30;
        Play.Frames();
        // Enemies stand 0.5 below a tile top, so the hatched enemy is the egg's place lowered by
        // 0.5.
        Assert.Equal(egg - new Vector3(0, 0.5f, 0), Assert.Single(Pools.UsingEnemyLi).transform.position);
        Assert.Empty(Pools.UsingEnemyBlockLi);
        // A board with no free top: the spawners give up instead of drawing tiles for ever.
        Play.Game();
        foreach (int i in new[] { 0, 6, 18, 24 }) Pools.AddEnemyBlock(0, Play.Top(i));
        // Blocks go on every tile except 0, 6, 12, 18 and 24, which makes 20. The eggs and the
        // player on 12 take the rest, so no top is free. The diagonal leaves one non-block in each
        // row and column, so no line clears.
        for (int i = 1; i < 24; i++)
            if (i % 6 != 0) Pools.AddBblock(0, Play.Top(i));
        PlayerMgr.PlayerMoveNum = 3;
        PlayerMgr.PlayerMoveNumEBlock = 28;
        // The 5 s wait fails the test if the spawners loop for ever.
        Assert.True(Task.Run(() => Play.Frames(1)).Wait(5000));
        Assert.Equal(20, Pools.UsingBlackCubeLi.Count);
        Assert.Equal(4, Pools.UsingEnemyBlockLi.Count);
    }

    [Fact]
    public void AFullRowAndAFullColumnTurnIntoScoreCubes()
    {
        foreach (int step in new[] { 1, 5 })
        {
            Play.Game();
            // Step 1 fills tiles 0 to 4 (x = 0, z 0..4); step 5 fills 0, 5, 10, 15 and 20 (z = 0,
            // x 0..4).
            for (int k = 0; k < 5; k++) Pools.AddBblock(0, Play.Top(k * step));
            Play.Frames();
            Assert.Empty(Pools.UsingBlackCubeLi);
            Assert.Equal(5, Pools.UsingScoreCubeLi.Count);
        }
    }

    [Fact]
    public void AnEnemyInAFullLineDiesAndBecomesACubeLaterFillingTheGauge()
    {
        Play.Game();
        for (int i = 0; i < 4; i++) Pools.AddBblock(0, Play.Top(i));
        // The enemy is lowered 0.5 so that it stands on tile 4 and completes the row.
        Pools.AddEnemy(0, Play.Top(4) - new Vector3(0, 0.5f, 0));
        GameObject enemy = Pools.UsingEnemyLi[0];
        Play.Frames();
        Assert.True(enemy.GetComponent<Animator>().GetBool("die"));
        Engine.Run(1.4f);
        // The blocks' cubes come first: four by 1.4 s, and the enemy's fifth by 1.6 s.
        Assert.Equal(4, Pools.UsingScoreCubeLi.Count);
        Engine.Run(0.2f);
        Assert.Equal(5, Pools.UsingScoreCubeLi.Count);
        Assert.False(enemy.activeSelf);
        Assert.Equal(10, PlayerData.FeverGauge);
    }

    [Fact]
    public void WalkingOntoACubeScoresItAndAPushedBlockScoresAQuarter()
    {
        Play.Game();
        Pools.AddSBlock(Play.Top(17));
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(100, PlayerData.Score);
        Assert.Equal(10, PlayerData.Acorn);
        Pools.AddBblock(0, Play.Top(16));
        Pools.AddSBlock(Play.Top(15));
        // Right from (3, 1, 2) pushes the block at Top(16) onto the cube at Top(15). That scores
        // 25, a quarter of 100, and gives no acorns.
        Play.Key(KeyCode.RightArrow);
        Assert.Equal(125, PlayerData.Score);
        Assert.Equal(10, PlayerData.Acorn);
        Assert.Empty(Pools.UsingScoreCubeLi);
    }

    [Fact]
    public void AFullGaugeClearsTheBoardAndFeverBringsCubesForFiveSeconds()
    {
        Play.Game();
        Pools.AddBblock(0, Play.Top(0));
        Pools.AddEnemyBlock(0, Play.Top(24));
        PlayerData.Score = 10;
        PlayerData.FeverGauge = 100;
        Play.Frames();
        FeverTime fever = Play.Find<FeverTime>();
        Assert.True(fever.FeverText.activeSelf);
        Assert.Equal(100, fever.FeverBar.value);
        Assert.Empty(Pools.UsingBlackCubeLi);
        Assert.Empty(Pools.UsingEnemyBlockLi);
        Play.Key(KeyCode.DownArrow);
        Play.Key(KeyCode.UpArrow);
        Play.Key(KeyCode.DownArrow);
        // During fever the third move brings a score cube instead of a black block.
        Assert.Single(Pools.UsingScoreCubeLi);
        Assert.Empty(Pools.UsingBlackCubeLi);
        Engine.Run(5f);
        Assert.False(TileManager.Instance.fever);
        Assert.False(fever.FeverText.activeSelf);
    }

    static string[] Puffs() => Object.FindObjectsOfType(typeof(ParticleSystem)).Select(p => p.name).ToArray();

    [Fact]
    public void ABlockAppearingOrVanishingMakesItsPuff()
    {
        Play.Game();
        Pools.AddBblock(0, Play.Top(0));
        Assert.Equal(new[] { "CFX_MagicPoof(Clone)" }, Puffs());
        // A puff is gone within 1.1 s.
        Engine.Run(1.1f);
        Assert.Empty(Puffs());
        Pools.RemoveBblock(Pools.UsingBlackCubeLi[0]);
        Assert.Equal(new[] { "CFX3_Hit_SmokePuff(Clone)" }, Puffs());
        Engine.Run(1.1f);
        Assert.Empty(Puffs());
    }

    [Fact]
    public void AFeverCubeNeverLandsOnAnotherCube()
    {
        Play.Game();
        TileManager.Instance.fever = true;
        // Cubes go on every top except 0 and the player's 12, so a fever cube has only tile 0 to
        // land on.
        for (int i = 1; i < 25; i++)
            if (i != 12) Pools.AddSBlock(Play.Top(i));
        for (int round = 0; round < 5; round++)
        {
            // 3 moves is the spawn count, so the next frame spawns.
            PlayerMgr.PlayerMoveNum = 3;
            Play.Frames(1);
            GameObject cube = Pools.UsingScoreCubeLi.Last();
            Assert.Equal(Play.Top(0), cube.transform.position);
            Pools.RemoveSBlock(cube);
        }
        Pools.AddSBlock(Play.Top(0));
        PlayerMgr.PlayerMoveNum = 3;
        Assert.True(Task.Run(() => Play.Frames(1)).Wait(5000));
        // 23 placed plus the one on tile 0: no cube was added.
        Assert.Equal(24, Pools.UsingScoreCubeLi.Count);
    }
}

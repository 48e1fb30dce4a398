/*
 * Shared enums live here. Define nests the screen, shop, color and block types. The Global_Define
 * namespace holds player state, move direction and what sits on a tile.
 */
using UnityEngine;

public class Define : MonoBehaviour
{
    public enum screen_state
    {
        None = 0,
        Vertical,
        Horizontal
    }

    public enum ShopButton
    {
        Character = 0,
    }

    public enum Color
    {
        /// <summary>
        /// Implicit numbering continues from None = 0, so Yellow is 1 and Yellowgreen is 12.
        /// </summary>
        None = 0,
        Yellow,
        Yelloworange,
        Orange,
        Redorange,
        Red,
        Redpurple,
        Purple,
        Bluepurple,
        Bluetile,
        Bluegreen,
        Green,
        Yellowgreen
    }

    public enum BlockType
    {
        TypeOne = 0,
        TypeTwo,
        TypeThree
    }
}

namespace Global_Define
{
    public enum ePlayerState
    {
        STAND = 0,
        ATTACK = 1,
        HITTED = 2,
        DEAD = 3,
        READY = 4,
        SLIDE = 5,
        START = 6,
        MOVE = 7,
    };

    public enum moveState
    {
        /// <summary>
        /// none is 0, so a default moveState value is none.
        /// </summary>
        none,
        up,
        down,
        right,
        left
    }

    /// <summary>
    /// What TileManager's probes find on top of a tile.
    /// </summary>
    public enum eUpper
    {
        none,
        player,
        eblock,
        bblock,
        enemy,
        sblock
    }
}

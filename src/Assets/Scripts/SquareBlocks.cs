/*
 * Plain holder pairing two SquareTypes values, a block and an obstacle.
 */
using UnityEngine;

public class SquareBlocks
{
    public SquareTypes block;
    public SquareTypes obstacle;
}

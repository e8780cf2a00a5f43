// Connect: what a square of the board holds (SquareBlocks.block, .obstacle); src/ names no value, the player's
// board stand-in (TablaConnect) uses BLOCK and SOLIDBLOCK.
public enum SquareTypes
{
	NONE,
	BLOCK,
	SOLIDBLOCK
}

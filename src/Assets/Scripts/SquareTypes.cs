// Connect: what a square of the board holds (SquareBlocks.block, .obstacle); src/ names no value.
public enum SquareTypes
{
	NONE
}

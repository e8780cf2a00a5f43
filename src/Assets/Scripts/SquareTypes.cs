//Connect: sta drzi polje table (SquareBlocks.block, .obstacle); skripte ne imenuju vrednost, BLOCK i SOLIDBLOCK koristi tabla igraca (TablaConnect)
public enum SquareTypes
{
	NONE,
	BLOCK,
	SOLIDBLOCK
}

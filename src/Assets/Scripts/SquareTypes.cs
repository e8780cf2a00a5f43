//Connect: sta drzi polje table (SquareBlocks.block, .obstacle); skripte ne imenuju nijednu vrednost
public enum SquareTypes
{
	NONE
}

// The kinds of item a quest gives (Talk_4; the other Talk files use the numbers).
public enum SlotItemKind
{
	USE_ITEM = 1,
	WEAPON_KING = 10,
	STEAM_KING = 11,
}

// A kind of monster drop (infomation_pc.DropItemList).
[System.Serializable]
public class DropIteminfoData
{
	public int Iconid;
	public int Type;			// 1 Hp, 2 gold, 3 money, 4 quest item
}

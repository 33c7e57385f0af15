// A weapon: a catalog entry (playerInventoryList.WeaponItemInfo) or the weapon in an inventory slot (PlayerWeaponItemInfo).
[System.Serializable]
public class WeaponinfoData
{
	public string Name;
	public int IconIndex;		// 1 Steam, 2 Dinger, 3 M120, 4 Benelli, 5 Spy, 6 Remington
	public int Level;
	public int CombinLev;
	public int Damage;
	public float ReLoad;
	public float BulletSpeed;
	public float BulletLifeTime;
	public float BulletDist;
	public int BulletCount;
	public int Money;
	public int CashMoney;
	public int SellMoney;
}

// What an equipped crystal adds (playerInventoryList.Crystalinfo).
[System.Serializable]
public class CrystalinfoData
{
	public float HealthUp;
	public float ManaUp;
	public int DropItemRateUp;
	public int CombinRateUp;
	public int RareDropRateUp;
}

/// <summary>
/// Groups numeric settings tagged with an integer Level; the Serializable attribute lets these
/// public fields be stored and loaded as data.
/// </summary>
[System.Serializable]
public class CoinDengeonHelLevData
{
    public int Level;
    public float Health;
    public float DamageValue;
    public float TargetDistanceMin;
    public float TargetDistanceMax;
    public float MovSpeed;
    public float TurnSpeed;
    public float Frequency;
    public float BulletObj;
    public float Scale;
}

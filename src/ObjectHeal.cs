/// <summary>
/// Serializable container for the amount a heal pickup restores.
/// </summary>
[System.Serializable]
public class ObjectHeal
{
    public int healPoint;
}

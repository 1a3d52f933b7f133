/// <summary>
/// 性别，与 PlayerData.PlayerXingBie 的值相同：1女 2男，0 为未选择时存储的默认值
/// </summary>
public static class Xingbie
{
    public const int Neutral = 0;
    public const int Famale = 1;
    public const int Male = 2;
}

/// <summary>
/// Plain container of ten public long counters, with no methods or logic.
/// </summary>
public class MoKuTongJiClass
{
    public long MuCai;
    public long KuangShi;
    public long SuiPian;
    public long BaoShi;
    public long SiLiao;
    public long JinHuaShi;
    public long ChongWu;
    public long MoShi;
    public long ZuanShi;
    public long MoWuSuiPian;
}

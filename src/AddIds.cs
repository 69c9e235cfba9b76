/// <summary>
/// Google's published test ad units.
/// </summary>
public static class AddIds
{
    public const string AdmobBannerId = "ca-app-pub-3940256099942544/6300978111";
    public const string AdmobInterstitialId = "ca-app-pub-3940256099942544/1033173712";
}

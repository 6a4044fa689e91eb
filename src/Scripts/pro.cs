/// <summary>
/// Global tally that all scripts share: Pure adds a Perfect, Great adds a Good, and each raises
/// Combo.
/// </summary>
public static class pro
{
    public static int Perfect = 0;
    public static int Good = 0;
    public static int Miss = 0;
    public static int Combo = 0;
    public static bool AutoPlay = false;

    public static void Pure()
    {
        Perfect++;
        Combo++;
    }

    public static void Great()
    {
        Good++;
        Combo++;
    }
}

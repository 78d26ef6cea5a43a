/// <summary>
/// Pairs a stage number with its locked, open or cleared state.
/// </summary>
public class StageData
{
    public enum StageState
    {
        Lock,
        Open,
        Clear,
    }

    public int number;
    public StageState state;
}

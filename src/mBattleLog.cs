/// <summary>
/// Empty class; it has only a parameterless constructor and holds nothing.
/// </summary>
public class mBattleLog {    

    public mBattleLog() {
    }
}

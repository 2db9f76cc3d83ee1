/// <summary>
/// Adds no members to mCMSItem; only its distinct type matters.
/// </summary>
public class mDiamondsItem:mCMSItem
{


    public mDiamondsItem()
    {


    }
}

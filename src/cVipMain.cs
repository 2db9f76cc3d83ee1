/// <summary>
/// Forwards opening and closing of the VIP main screen to the cVipMainView singleton.
/// </summary>
public class cVipMain : Singleton<cVipMain>
{
        protected cVipMain ()
        {
        }

        public void Open ()
        {
            Singleton<cVipMainView>.Instance.Open();
        }

        public void Close ()
        {
            Singleton<cVipMainView>.Instance.Close();
        }
}

/*
 * Routes close, buy and hero taps on the item pack screen to the shared cItemPack singleton,
 * keeping no state.
 */
using UnityEngine;
public class eItemPackView : MonoBehaviour 
{
	public void CloseButtonTapped()
	{
		Singleton<cItemPack>.Instance.Close();
	}
	
	public void BuyButtonTapped()
	{
		Singleton<cItemPack>.Instance.BuyItemPack();
	}
	
	public void HeroTapped()
	{
		Singleton<cItemPack>.Instance.OpenHeroInfo();
	}
}

/*
 * Click handlers for gift prefabs. Each one reads the gift data from the rGiftItem or rGiftOpened
 * component on its own GameObject and passes it to cGifts.
 */
using UnityEngine;

public class eGiftItem : MonoBehaviour
{
		void Start()
		{
		}

		public void OnClick()
		{
        rGiftItem giftRef = gameObject.GetComponent<rGiftItem>();
        Singleton<cGifts>.Instance.OpenGift(giftRef.giftData);
		}

		public void sendBack()
		{
        rGiftOpened supplyOpenRef = gameObject.GetComponent<rGiftOpened>();
        Singleton<cGifts>.Instance.SendBackGift(supplyOpenRef.giftData);
		}

		public void closeGiftOpened()
		{
				Singleton<cGifts>.Instance.CloseGiftOpened();
		}
}

public class eGifts : MonoBehaviour
{
		void Start()
		{
		}

		public void CloseClicked()
		{
				Singleton<cGifts>.Instance.CloseGiftShop();
		}
}

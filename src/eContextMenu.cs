using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// To detect each user event after and before opening context menu.
/// </summary>
public class eContextMenu : MonoBehaviour
{
   public static UnityEvent onSendGiftButtonClicked = new UnityEvent();

   /// <summary>
   /// Context menu script reference.
   /// </summary>
   public ChatContextMenu contextMenu;

   /// <summary>
   /// To detect mouse down event while it is inside context menu.
   /// </summary>
   private bool _pointerIsInside;

   /// <summary>
   /// Called on any button down.
   /// </summary>
   /// <param name="eventData">Data associated with event.</param>
   public void OnButtonDown(BaseEventData eventData)
   {
      Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
   }

   /// <summary>
   /// Called on scout button clicked in context menu.
   /// </summary>
   public void OnScoutButtonClicked()
   {
      Singleton<cChat>.Instance.OnScoutButtonClicked();
      this.contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called on message button clicked in context menu.
   /// </summary>
   public void OnMessageButtonClicked()
   {
      Singleton<cChat>.Instance.OnMessageButtonClicked();
      this.contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called on send gift button clicked in context menu.
   /// </summary>
   public void OnSendGiftButtonClicked()
   {
      // Listeners run before cChat handles the gift.
      onSendGiftButtonClicked.Invoke();
      Singleton<cChat>.Instance.OnSendGiftButtonClicked();
      this.contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called on supply button clicked in context menu.
   /// </summary>
   public void OnSupplyButtonClicked()
   {
      Singleton<cChat>.Instance.OnSupplyButtonClicked();
      this.contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called on ignore button clicked in context menu.
   /// </summary>
   public void OnIgnoreButtonClicked()
   {
      Singleton<cChat>.Instance.OnIgnoreButtonClicked();
      this.contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called on report button clicked in context menu.
   /// </summary>
   public void OnReportButtonClicked()
   {
      Singleton<cChat>.Instance.OnReportButtonClicked();
      this.contextMenu.gameObject.SetActive(false);
   }

   /// <summary>
   /// To detect if player mouse/finger click happens on context menu bounds.
   /// </summary>
   /// <param name="eventData">Data associated with event.</param>
   public void OnPointerUp(BaseEventData eventData)
   {
      // Set by a pointer-up inside the menu; Update runs later in the same frame and reads it.
      this._pointerIsInside = true;
   }

   /// <summary>
   /// Called once per frame.
   /// </summary>
   private void Update()
   {
      // A release outside the menu closes it; the flag is then cleared for the next click.
      if (Input.GetMouseButtonUp(0))
      {
         if (!this._pointerIsInside)
         {
            gameObject.SetActive(false);
         }

         this._pointerIsInside = false;
      }
   }
}

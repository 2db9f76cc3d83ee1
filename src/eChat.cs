using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// To detect each player event in chat UI.
/// </summary>
public class eChat : MonoBehaviour
{
   public class SingleEnumEvent : UnityEvent<SNS.ChatType>
   {
   }

   /// <summary>
   /// Event handler for chat tabs.
   /// </summary>
   public static SingleEnumEvent OnChatTabClicked;

   /// <summary>
   /// Reference for chat view script.
   /// </summary>
   public rChat chatRef;

   /// <summary>
   /// Transparent collider covering message input field.
   /// </summary>
   public RectTransform submitCollider;

   /// <summary>
   /// To detect player mouse or finger click on submit collider.
   /// </summary>
   private bool _isColliderClicked;

   /// <summary>
   /// To detect the event when player tap on input field to change it.
   /// </summary>
   private bool _inputFieldJustFocused = true;

   /// <summary>
   /// Unity's API. get Called when this script is enabled first time.
   /// </summary>
   private void Awake()
   {
      // The static event is created again each Awake, which drops any listeners added to an
      // earlier instance.
      OnChatTabClicked = new SingleEnumEvent();
   }

   /// <summary>
   /// Called on any button down.
   /// </summary>
   /// <param name="eventData">Data associated with event.</param>
   public void OnButtonDown(BaseEventData eventData)
   {
      Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
   }

   /// <summary>
   /// Open/close chat panel.
   /// </summary>
   public void OnSliderButtonClicked()
   {
      // Any state other than Open leads to OpenChatPanel.
      if (Singleton<cChat>.Instance.chatPanelState == SNS.ChatPanelState.Open)
      {
         Singleton<cChat>.Instance.CloseChatPanel();
      }
      else
      {
         Singleton<cChat>.Instance.OpenChatPanel();
      }
   }

   /// <summary>
   /// Called on send button of chat input field clicked.
   /// </summary>
   public void OnSendButtonClicked()
   {
      Singleton<cChat>.Instance.SendChatMessage(this.chatRef.messageInputField.text);
      // The input is cleared right after sending, whatever SendChatMessage did.
      this.chatRef.messageInputField.text = string.Empty;
   }

   /// <summary>
   /// To display alliance chat.
   /// </summary>
   public void OnAllianceButtonClicked()
   {
      OnChatTabClicked.Invoke(SNS.ChatType.Alliance);
   }

   /// <summary>
   /// To display global chat.
   /// </summary>
   public void OnGlobalButtonClicked()
   {
      OnChatTabClicked.Invoke(SNS.ChatType.Global);
   }

   /// <summary>
   /// Activate transparent collider when input field got focus.
   /// </summary>
   public void OnMessageInputFieldFocused()
   {
      this.submitCollider.gameObject.SetActive(true);
   }

   /// <summary>
   /// To submit player's message.
   /// </summary>
   public void OnSubmitMessage(string message)
   {
      // Waits one frame so a tap on the submit collider in the same frame can mark the submit as
      // cancelled.
      this.StartCoroutine(this.OnSubmitMessageCoroutine());
   }

   /// <summary>
   /// To detect player mouse or finger click event on transparent collider.
   /// </summary>
   public void OnSubmitColliderClicked(BaseEventData eventData)
   {
      this._isColliderClicked = true;
      this.submitCollider.gameObject.SetActive(false);
   }

   /// <summary>
   /// Called when alliance building tapped.
   /// </summary>
   public void AllianceBuildingClicked()
   {
      Singleton<cAllianceManager>.Instance.Open();
   }

   /// <summary>
   /// Called once per frame.
   /// </summary>
   private void Update()
   {
      // Fires once per focus; the flag is set again only after a submit finishes.
      if (this.chatRef.messageInputField.isFocused && this._inputFieldJustFocused)
      {
         this._inputFieldJustFocused = false;
         this.OnMessageInputFieldFocused();
      }
   }

   /// <summary>
   /// To submit message and reset activation of collider.
   /// </summary>
   /// <returns>IEnumerator.</returns>
   private IEnumerator OnSubmitMessageCoroutine()
   {
      yield return null;
      // If the player tapped outside the field, the end-edit was caused by losing focus, so
      // nothing is sent.
      if (!this._isColliderClicked)
      {
         this.OnSendButtonClicked();
      }

      this._isColliderClicked = false;
      this._inputFieldJustFocused = true;
      this.submitCollider.gameObject.SetActive(false);
   }
}

/*
 * Base for popup cells that show a message with optional yes and no button labels, with visibility
 * driven by an Animator bool named "ShowCell" through IsOpen. The object deactivates itself in
 * Awake. Show activates it, opens it and stores the callback; Hide closes it and drops the
 * callback.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.Events;

public abstract class InfoCellController : MonoBehaviour
{
	protected Animator               Anim          { get; set; }
	protected InfoCellData           Cell          { get; set; }
	private   int                    showCellHash  { get;         set; }

	public    bool                   IsOpen        { get { return Anim.GetBool( showCellHash ); } set { Anim.SetBool( showCellHash, value ); } }

	protected UnityAction            sl;

	protected void Awake ()
	{
		this.Cell = GetComponent<InfoCellData>();
		this.Anim = GetComponent<Animator>();

		showCellHash = Animator.StringToHash( "ShowCell" );

		gameObject.SetActive( false );
	}

	public virtual void Show( string message, string noText = null, string yesText = null, UnityAction callback = null )
	{
		gameObject.SetActive( true );

		IsOpen = true;

		Cell.Init( message, noText, yesText );

		sl = callback;
	}

	public virtual void Edit( string message )
	{
		Cell.Init( message );
	}

	public virtual void Hide ()
	{
		// Hide only clears the animator flag; the GameObject stays active.
		IsOpen = false;

		sl = null;
	}

}

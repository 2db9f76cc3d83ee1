/*
 * Holds the widgets of one ignored-user cell. cIgnoredUserList sets cellNumber to the cell's index
 * while it fills the list.
 */
using UnityEngine;

public class rIgnoredName : MonoBehaviour 
{
	public UILabel 	nameLbl;
	public UISprite	nameBtn;
	public UISprite checkMark;
	public int		cellNumber;
}

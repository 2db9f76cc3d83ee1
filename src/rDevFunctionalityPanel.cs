/*
 * Holds the three labels that cDevFunctionalityPanel writes.
 */
using UnityEngine;

public class rDevFunctionalityPanel : MonoBehaviour
{
		public UILabel battleToggleLbl;
		public UILabel battleAttackPlayerLbl;
		public UILabel isoEditorLbl;
}

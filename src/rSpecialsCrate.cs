/*
 * Inspector-set references for one crate cell: name, buy and cost labels, image, the crate data,
 * and a drag-scroll view on its button.
 */
using UnityEngine;

public class rSpecialsCrate : MonoBehaviour {
    public UILabel crateNameLbl;
    public UILabel buyLbl;
    public UILabel crateCostLbl;
    public UITexture crateImage;
    public mCrate crate;
    public UIDragScrollView buttonDragScrollView;
}

/*
 * Click handlers for the ten card frames, five per side, that each pass a matching
 * cFramesView.FrameID to cFramesView.FrameClicked so that one method handles every frame. The
 * handlers differ only in the enum value they pass.
 */
using UnityEngine;

public class eFrame : MonoBehaviour {

	/// <summary>
	/// Wire each frame's button to the method with the same slot name; the method name and the
	/// FrameID it sends must stay paired.
	/// </summary>
	public void AttackerLGuard() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.AttackerLGuard);
	}

	public void AttackerLHand() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.AttackerLHand);
	}

	public void AttackerLeader() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.AttackerLeader);
	}
	
	public void AttackerRHand() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.AttackerRHand);
	}

	public void AttackerRGuard() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.AttackerRGuard);
	}

	public void DefenderLGuard() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.DefenderLGuard);
	}

	public void DefenderLHand() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.DefenderLHand);
	}

	public void DefenderLeader() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.DefenderLeader);
	}
	
	public void DefenderRHand() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.DefenderRHand);
	}

	public void DefenderRGuard() {
		Singleton<cFramesView>.Instance.FrameClicked(cFramesView.FrameID.DefenderRGuard);
	}
}

using UnityEngine;

/// <summary>
/// The avatar choice a player without a gender makes before the quests open. The taps come through
/// eAvatarSelection; cAvatarSelectionView animates the two portraits.
/// </summary>
public class cAvatarSelection : Singleton<cAvatarSelection>
{
	public enum Avatar
	{
		None,
		Male,
		Female
	}

	/// <summary>
	/// None until a portrait is tapped. The view reads it before it changes, to shrink the portrait
	/// chosen before.
	/// </summary>
	public Avatar selectedAvatar;

	protected cAvatarSelection()
	{
	}

	public void Open()
	{
		selectedAvatar = Avatar.None;
		Singleton<cAvatarSelectionView>.Instance.Open();
	}

	public void MaleAvatarSelect()
	{
		Singleton<cAvatarSelectionView>.Instance.MaleAvatarSelect();
		selectedAvatar = Avatar.Male;
	}

	public void FemaleAvatarSelect()
	{
		Singleton<cAvatarSelectionView>.Instance.FemaleAvatarSelect();
		selectedAvatar = Avatar.Female;
	}

	/// <summary>
	/// OK does nothing until a portrait is chosen. The gender takes the kServer GSV_GENDER_ value of
	/// the choice, and the quests the player was heading for open.
	/// </summary>
	public void AvatarSelected()
	{
		if (selectedAvatar == Avatar.None)
		{
			return;
		}

		Singleton<cData>.Instance.PlayerData.Gender = selectedAvatar == Avatar.Male ? kServer.GSV_GENDER_MALE : kServer.GSV_GENDER_FEMALE;
		Singleton<cAvatarSelectionView>.Instance.Close();
		Singleton<cIso>.Instance.ResetModes();
		Singleton<cHUD>.Instance.JobsClicked();
	}
}

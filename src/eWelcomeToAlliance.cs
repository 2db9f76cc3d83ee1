/*
 * The OK button closes the welcome popup through cWelcomeToAlliance.
 */
using UnityEngine;

public class eWelcomeToAlliance : MonoBehaviour {
	public void Ok(){
		Singleton<cWelcomeToAlliance>.Instance.Close();
	}
}

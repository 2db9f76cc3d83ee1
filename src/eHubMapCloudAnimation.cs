/*
 * Scrolls a row of cloud sprites leftward and moves each cloud that passes the left anchor to the
 * right end of the row, so the row loops without a gap.
 */
using System.Collections.Generic;
using UnityEngine;

public class eHubMapCloudAnimation : MonoBehaviour
{
    public float speedMultiplier = 15f;

    public List<UISprite> cloudsList;
    public GameObject leftAnchor;

    UISprite previouslyModifiedCloud;

	void Start ()
    {
        // The last cloud in the list is treated as the rightmost one at the start, so the list
        // order sets where the first wrapped cloud lands.
        previouslyModifiedCloud = cloudsList[cloudsList.Count-1];
	}
	
	void Update ()
    {
        for (int i = 0; i < cloudsList.Count; i++)
        {
            UISprite temporaryCloud = cloudsList[i];
            // Clouds move speedMultiplier units per second. At 15 and 60 frames per second, that
            // is 0.25 units per frame.
            temporaryCloud.transform.localPosition = new Vector3(temporaryCloud.transform.localPosition.x - (Time.deltaTime * speedMultiplier), temporaryCloud.transform.localPosition.y, temporaryCloud.transform.localPosition.z);
            float temporaryEdge = temporaryCloud.transform.localPosition.x + temporaryCloud.width;
            if (temporaryEdge <= leftAnchor.transform.localPosition.x) // If it is time to move the cloud to the right
            {
                // The wrapped cloud is placed at the x of the last moved cloud plus that cloud's
                // width, so it joins the end of the row.
                temporaryCloud.transform.localPosition = new Vector3(previouslyModifiedCloud.transform.localPosition.x + previouslyModifiedCloud.width, temporaryCloud.transform.localPosition.y, temporaryCloud.transform.localPosition.z);
                previouslyModifiedCloud = temporaryCloud;// Set the value so that we know which cloud was most recently moved
            }          
        }
    }
}

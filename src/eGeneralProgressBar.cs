/*
 * Fills a sprite bar from 0 to 1 over a set number of seconds, then reports the object to cIsoUI
 * and destroys its own GameObject; Initialize supplies the duration.
 */
using UnityEngine;

public class eGeneralProgressBar : MonoBehaviour
{
    public UILabel caption;
    public UIWidget barWidget;
    public UIWidget barBgWidget;

    private float elapsedTime = 0.0f;
    private float endTime = 0.0f;
    private UISprite fillBar;
    private mIsoObjectExt isoObject;

    private void Start()
    {
        fillBar = barWidget.gameObject.GetComponent<UISprite>();
        fillBar.fillAmount = 0.0f;
    }

    public void Initialize(float endTime, string caption, mIsoObjectExt isoObject)
    {
        this.endTime = endTime;
        this.caption.text = caption;
        this.isoObject = isoObject;
    }

    // Update is called once per frame
    private void Update()
    {
        elapsedTime += Time.deltaTime;

        // A zero duration, including Initialize not having run before the first Update, destroys
        // the bar at once and avoids dividing by zero.
        if (endTime == 0)
        {
            DestroyMe();
            return;
        }

        // Calculate percentage complete.
        float percentageComplete = elapsedTime / endTime;

        // Fill bar.
        fillBar.fillAmount = percentageComplete;

        // Processing completion of the item.
        if (percentageComplete > 1.0f)
        {
            // Process the finished item's state into the game.
            Singleton<cIsoUI>.Instance.GeneralProgressBarComplete(isoObject);

            // Destroying right after the callback means completion fires once; with endTime 4 it
            // fires on the first frame past 4 seconds.
            DestroyMe();
        }
    }

    private void DestroyMe()
    {
        Destroy(this.gameObject);
    }
}

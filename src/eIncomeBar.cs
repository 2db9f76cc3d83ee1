/*
 * Drives a fill bar and an hh:mm:ss label that count down to a maturity moment on the game timer.
 * Initialize stores the start and duration and draws once; Update redraws every frame. When
 * destroyOnComplete is set, the object destroys itself once no time remains.
 */
using UnityEngine;

public class eIncomeBar : MonoBehaviour
{
    public  UISprite    barSprite;
    public  UILabel     timeLbl;

    private int         maturityTime;
    private int         startTime;
    private bool        destroyOnComplete;

	public	UIWidget	barWidget;
	public	UIWidget	barBgWidget;
	public	UIWidget	barLblWidget;
	public	UIWidget	barIconWidget;

    public void Initialize(int maturityTime, int startTime, bool destroyOnComplete = false)
    {
        this.maturityTime       = maturityTime;
        this.startTime          = startTime;
        this.destroyOnComplete  = destroyOnComplete;
        this.UpdateTimer();
    }

    private void Update()
    {
        this.UpdateTimer();
    }

    private void UpdateTimer()
    {
        // Remaining time is clamped to 0..maturityTime. For example, start 100, maturity 60 and
        // timer 130 give 30 remaining and a fill of 0.5.
        var	timeRemaining	= Mathf.Max(startTime + maturityTime - Singleton<cData>.Instance.GameData.GameTimer, 0 );

		timeRemaining		= Mathf.Min(timeRemaining, maturityTime);

		float factor		= (float)( maturityTime - timeRemaining ) / (float) maturityTime;

        barSprite.fillAmount = factor;
        if (factor > 1)
        {
            barSprite.fillAmount = 1;
        }
			

        // TimeSpan.Hours leaves out whole days, so durations of a day or more show only the part
        // beyond the whole days.
        var timeSpan = new System.TimeSpan(0, 0, timeRemaining);
        timeLbl.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);

        if (timeRemaining == 0 && destroyOnComplete)
        {
            Destroy(gameObject);
        }
    }

}
